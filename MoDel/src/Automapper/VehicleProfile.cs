/*
 * Registers AutoMapper maps that turn vehicle records and pushed jobs into the summary and detail
 * models shown to the user, and feed those summaries into popup, message and stopover models. It
 * also maps Vehicle2 to itself and converts between Vehicle2 and EncryptedVehicle in both
 * directions. Title strings and several dates and contacts are built inline, and address lines are
 * joined by GetAddress. All maps are declared in the constructor, so they exist once the profile
 * is added to a mapper configuration.
 */
using System;
using System.Linq;
using System.Text;
using AutoMapper;
using MoDel.DataLayer.Data;
using MoDel.DataLayer.Entities;
using MoDel.Extensions;
using MoDel.Models;
using MoDel.ViewModels;
using www.ralrador.com.MoDel.Entities;
using EncryptedVehicle = MoDel.DataLayer.Entities.EncryptedVehicle;
using VehicleType = www.ralrador.com.MoDel.Entities.VehicleType;

namespace MoDel.Automapper
{
    public class VehicleProfile : Profile
    {
        public VehicleProfile()
        {
            // Summary card for a stored vehicle. Status is always empty here, and ignored members
            // stay at their defaults and are not reported as unmapped by configuration validation.
            CreateMap<Vehicle2, VehicleDetailsShort>()
                .ForMember(d => d.RegNo, o => o.MapFrom(s => s.Code))
                .ForMember(d => d.RequiredDate, o => o.MapFrom(s => s.GetDateRequiredShort()))
                .ForMember(d => d.RequiredDateValue, o => o.MapFrom(s => s.VehicleSource == VehicleSource.Incubator ? (DateTime?)s.DateRequired : s.DeliveryTransactionDate))
                .ForMember(d => d.Status, o => o.MapFrom(s => ""))
                .ForMember(d => d.Title, o => o.MapFrom(s => s.Make + " " + s.Model + " " + s.Specification))
                .ForMember(d => d.RequiredDateLabel, o => { o.Ignore(); })
                .ForMember(d => d.VehicleType, o => o.MapFrom(s => s.VehicleType))
                .ForMember(d => d.VehicleTypeImageWhite, o => { o.Ignore(); })
                .ForMember(d => d.VehicleTypeImage, o => { o.Ignore(); })
                .ForMember(d => d.LinkedVehicleGuid, o => o.MapFrom(s => s.LinkedVehicleGuid))
                .ForMember(d => d.AvailableDate, opt => opt.MapFrom(a => a.GetDateAvailableShort()))
                .ForMember(d => d.CollectionTown, o => o.MapFrom(s => s.CollectionTown))
                .ForMember(d => d.DeliveryTransactionTown, o => o.MapFrom(s => s.DeliveryTransactionTown))
                .ForMember(d => d.CollectionPostcode, o => o.MapFrom(s => s.CollectionPostcode))
                .ForMember(d => d.DeliveryPostcode, o => o.MapFrom(s => s.DeliveryTransactionPostCode))
                .ForMember(d => d.VehicleOptions, o => o.MapFrom(s => s.VehicleOptions));

            // Summary card for a job that has been pushed but not yet loaded. IsNotLoaded is
            // forced to true for every job mapped this way.
            CreateMap<PushedJob, VehicleDetailsShort>()
                .ForMember(d => d.IsNotLoaded, o => o.MapFrom(s => true))
                .ForMember(d => d.RegNo, o => o.MapFrom(s => s.RegNo))
                .ForMember(d => d.RequiredDate, o => o.MapFrom(s => s.GetDateRequiredShort()))
                .ForMember(d => d.RequiredDateValue, o => o.MapFrom(s => s.RequiredDate))
                .ForMember(d => d.Status, o => o.MapFrom(s => ""))
                .ForMember(d => d.Title, o => o.MapFrom(s => s.Make + " " + s.Model + " " + s.Specification))
                .ForMember(d => d.RequiredDateLabel, o => { o.Ignore(); })
                .ForMember(d => d.VehicleType, o => o.MapFrom(s => (VehicleType)s.VehicleType))
                .ForMember(d => d.VehicleTypeImageWhite, o => { o.Ignore(); })
                .ForMember(d => d.Id, o => { o.Ignore(); })
                .ForMember(d => d.UniqueId, o => o.MapFrom(s => s.Id))
                .ForMember(d => d.VehicleTypeImage, o => { o.Ignore(); })
                .ForMember(d => d.CollectionTown, o => { o.Ignore(); })
                .ForMember(d => d.DeliveryTransactionTown, o => o.MapFrom(s => s.DeliveryTown))
                .ForMember(d => d.CollectionPostcode, o => o.MapFrom(s => s.CollectionPostcode))
                .ForMember(d => d.DeliveryPostcode, o => o.MapFrom(s => s.DeliveryPostcode))
                .ForMember(d => d.IsReturnVehicle, o => o.MapFrom(s => s.IsReturnVehicle))
                .ForMember(d => d.BaseUniqueId, o => o.MapFrom(s => s.BaseGuid))
                .ForMember(d => d.LinkedVehicleGuid, o => o.MapFrom(s => s.LinkedVehicleGuid))
                .ForMember(d => d.DeliveryTimeOrder, o => o.MapFrom(s => s.DeliveryTimeOrder))
                .ForMember(d => d.AvailableDate, o => o.Ignore());

            // Detail view for a stored vehicle. Several members depend on VehicleSource, so
            // incubator and imported vehicles fill the same fields from different columns.
            CreateMap<Vehicle2, VehicleDetails>()
                .ForMember(d => d.RegNo, o => o.MapFrom(s => s.Code))
                .ForMember(d => d.RequiredDate, o => o.MapFrom(s => s.GetDateRequiredShort()))
                .ForMember(d => d.RequiredDateValue, o => o.MapFrom(s => s.VehicleSource == VehicleSource.Incubator ? (DateTime?)s.DateRequired : s.DeliveryTransactionDate))
                .ForMember(d => d.Notes, o => o.MapFrom(s => s.IncubatorVehicleNotes))
                .ForMember(d => d.ImportedJobNotes, o => o.MapFrom(s => s.Notes))
                .ForMember(d => d.DeliveryContact, o => o.MapFrom(s =>  s.VehicleSource == VehicleSource.Incubator ? s.DriverFullName : s.DeliveryFullName))
                .ForMember(d => d.SpecialNotes, o => o.MapFrom(s => s.VehicleSource == VehicleSource.Incubator ? s.SpecialNotes : null))
                .ForMember(d => d.CollectionAddress, o =>
                {
                    // Parts are joined in line, town and county order, and empty parts are
                    // dropped, so "A", null, "C", "" gives "A, C".
                    o.MapFrom(s =>
                        GetAddress(s.CollectionAddress, s.CollectionAddress2, s.CollectionTown,
                            s.CollectionCounty));
                })
                .ForMember(d => d.DeliveryAddress, o =>
                {
                    o.MapFrom(s =>
                        GetAddress(s.DeliveryTransactionAddressLine1, s.DeliveryTransactionAddressLine2, s.DeliveryTransactionTown,
                            s.DeliveryTransactionCounty));
                })
                .ForMember(d => d.StatusIcon, o => o.MapFrom(s => VehicleCardStatusIcon.Locked))
                .ForMember(d => d.Status, o => o.MapFrom(s => ""))
                .ForMember(d => d.DeliveryDriverName, o => o.MapFrom(s => s.DeliveryDriverFirstName))
                .ForMember(d => d.Title, o => o.MapFrom(s => s.Make + " " + s.Model + " " + s.Specification))
                .ForMember(d => d.RequiredDateLabel, o => { o.Ignore(); })
                .ForMember(d => d.VehicleType, o => o.MapFrom(s => s.VehicleType))
                .ForMember(d => d.VehicleTypeImageWhite, o => { o.Ignore(); })
                .ForMember(d => d.VehicleTypeImage, o => { o.Ignore(); })
                .ForMember(d => d.AvailableDate, o => o.MapFrom(s => s.AvailableDate))
                .ForMember(d => d.VehicleOptions, o => o.MapFrom(s => s.VehicleOptions));

            // Same-type map, so Map can copy a Vehicle2 member by member.
            CreateMap<Vehicle2, Vehicle2>();

            // VehicleOptions becomes a list on the encrypted form and goes back to an array in the
            // reverse map below.
            CreateMap<Vehicle2, EncryptedVehicle>()
                .ForMember(
                    e => e.VehicleOptions,
                    o => o.MapFrom(v => v.VehicleOptions.ToList()));

            // MemberList.Source makes validation check that every EncryptedVehicle member is used,
            // rather than every Vehicle2 member being filled.
            CreateMap<EncryptedVehicle, Vehicle2>(MemberList.Source)
                .ForMember(v => v.VehicleOptions,
                    o => o.MapFrom(e => e.VehicleOptions.ToArray()));

            // The popup takes the typed RequiredDateValue instead of the display string, and
            // UniqueId as its Guid.
            CreateMap<VehicleDetailsShort, Views.Popup.PushJobDownloadPopupPage.DataModel>()
                .ForMember(d => d.RequiredDate, o => o.MapFrom(s => s.RequiredDateValue))
                .ForMember(d => d.Guid, o => o.MapFrom(s => s.UniqueId))
                .ForMember(d => d.Derivative, o => o.MapFrom(s => s.Specification));

            CreateMap<PushRequestJobAttachment, Views.Popup.PushJobDownloadPopupPage.DataModel>()
                .ForMember(d => d.Derivative, o => o.MapFrom(s => s.Specification));

            CreateMap<VehicleDetailsShort, Views.Popup.PushJobDownloadAllPopupPage.DataModel>()
                .ForMember(d => d.Guid, o => o.MapFrom(s => s.UniqueId));


            // Every member here is matched by name alone.
            CreateMap<VehicleDetailsShort, MessagesViewModel.MessageDetails>();


            // Stopover addresses use only town and postcode, so town "T" with no postcode gives
            // "T".
            CreateMap<VehicleDetailsShort, CompoundStopoverViewModel.CompoundStopoverDetails>()
                .ForMember(d => d.CollectionAddress, o =>
                {
                    o.MapFrom(s =>
                        GetAddress(s.CollectionTown, s.CollectionPostcode));
                })
                .ForMember(d => d.DeliveryAddress, o =>
                {
                    o.MapFrom(s =>
                        GetAddress(s.DeliveryTransactionTown, s.DeliveryPostcode));
                });
        }

        /// <summary>
        /// Joins the given parts with ", " in argument order. Null or empty parts are skipped, so
        /// no comma leads, trails or doubles, and all-empty input gives an empty string.
        /// Whitespace-only parts are kept.
        /// </summary>
        string GetAddress(params string[] addressParts)
        {
            var address = new StringBuilder();
            foreach (var addressPart in addressParts)
            {
                if (string.IsNullOrEmpty(addressPart))
                    continue;
                // The separator is written only once something is already in the builder, which
                // keeps it between kept parts.
                if (address.Length > 0)
                    address.Append(", ");
                address.Append(addressPart);
            }

            return address.ToString();
        }


    }



}
