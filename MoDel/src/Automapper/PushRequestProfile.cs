/*
 * Defines AutoMapper maps that turn a device push request into a pushed job, and that copy a
 * request. The job map reads most fields from the request's attachment. Only RequestGuid and
 * UserGuid come from the request itself. The copy map sets UserGuid and VehicleGuid explicitly and
 * matches every other member by name.
 */
using System;

using AutoMapper;
using AutoMapper.Configuration;

using Newtonsoft.Json.Linq;

using MoDel.DataLayer.Entities;
using MoDel.DataLayer.Data;
using MoDel.Security;
using MoDel.Server.Entities.MobileMembership;
using www.ralrador.com.MoDel.Entities;


namespace MoDel.Automapper
{
    /// <summary>
    /// Holds only map configuration. The maps take effect once this profile is added to an
    /// AutoMapper configuration and a mapper is built from it.
    /// </summary>
    public class PushRequestProfile : Profile
    {
        /// <summary>
        /// A job keeps two separate identifiers. Id is the attachment's Guid, while RequestGuid is
        /// the Guid of the request that carried it. Code that looks up jobs must not confuse the
        /// two. In the copy map, VehicleGuid is derived from Attachment.Guid, so the copy's vehicle
        /// always matches its attachment. The source's own VehicleGuid is ignored. Neither map adds
        /// rules for other members, so renaming a member on either side silently changes what is
        /// copied.
        /// </summary>
        public PushRequestProfile()
        {
            // Every job field is read by casting Attachment to PushRequestJobAttachment, so any
            // other attachment type throws an invalid cast during mapping.
            CreateMap<DevicePushRequestInfo, PushedJob>()
                .ForMember(d => d.RegNo, o => o.MapFrom(s => ((PushRequestJobAttachment)s.Attachment).RegNo))
                .ForMember(d => d.RequiredDate, o => o.MapFrom(s => ((PushRequestJobAttachment)s.Attachment).RequiredDate))
                .ForMember(d => d.CollectionPostcode, o => o.MapFrom(s => ((PushRequestJobAttachment)s.Attachment).CollectionPostcode))
                .ForMember(d => d.DeliveryPostcode, o => o.MapFrom(s => ((PushRequestJobAttachment)s.Attachment).DeliveryPostcode))
                .ForMember(d => d.DeliveryTown, o => o.MapFrom(s => ((PushRequestJobAttachment)s.Attachment).DeliveryTown))
                .ForMember(d => d.Make, o => o.MapFrom(s => ((PushRequestJobAttachment)s.Attachment).Make))
                .ForMember(d => d.Model, o => o.MapFrom(s => ((PushRequestJobAttachment)s.Attachment).Model))
                .ForMember(d => d.Specification, o => o.MapFrom(s => ((PushRequestJobAttachment)s.Attachment).Specification))
                .ForMember(d => d.VehicleType, o => o.MapFrom(s => ((PushRequestJobAttachment)s.Attachment).VehicleType))
                .ForMember(d => d.Id, o => o.MapFrom(s => ((PushRequestJobAttachment)s.Attachment).Guid))
                .ForMember(d => d.RequestGuid, o => o.MapFrom(s => s.Guid))
                .ForMember(d => d.IsReturnVehicle, o => o.MapFrom(s => ((PushRequestJobAttachment)s.Attachment).IsReturnVehicle))
                .ForMember(d => d.BaseGuid, o => o.MapFrom(s => ((PushRequestJobAttachment)s.Attachment).BaseGuid))
                .ForMember(d => d.LinkedVehicleGuid, o => o.MapFrom(s => ((PushRequestJobAttachment)s.Attachment).LinkedVehicleGuid))
                .ForMember(d => d.DeliveryTimeOrder, o => o.MapFrom(s => ((PushRequestJobAttachment)s.Attachment).DeliveryTimeOrder))
                .ForMember(d => d.UserGuid, o => o.MapFrom(s => s.UserGuid))
                .ForMember(d => d.JobProfile, o => o.MapFrom(s => ((PushRequestJobAttachment)s.Attachment).JobProfile))
                ;

            // Copying a request stamps it with the current identity's Guid, so App.CurrentIdentity
            // must be set before this map runs.
            CreateMap<DevicePushRequestInfo, DevicePushRequestInfo>()
                .ForMember(d => d.UserGuid, o => o.MapFrom(s => App.CurrentIdentity.Guid))
                .ForMember(d => d.VehicleGuid, o => o.MapFrom(s => s.Attachment.Guid))
                ;
        }
    }
}
