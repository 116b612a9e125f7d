/*
 * Carries one pushed job: vehicle registration, make and model, collection and delivery postcodes
 * and town, required date, vehicle type, job profile and linking Guids, each tagged with an
 * explicit data-member name and order from 0 to 16.
 */
using MoDel.DataLayer.Data;
using MoDel.Shared.Security;
using System;
using System.ComponentModel.DataAnnotations.Schema;
using System.Runtime.Serialization;
using www.ralrador.com.MoDel.Entities;
using VehicleType = MoDel.DataLayer.Data.VehicleType;

namespace MoDel.DataLayer.Entities
{
    /// <summary>
    /// Implements IPrivateEntity but not IEntityBase, and its Id is a Guid rather than a long.
    /// </summary>
    public class PushedJob : IPrivateEntity
    {
        #region Member variables

        /// <summary>
        /// Every member's Name repeats its property name, so renaming a property does not change
        /// the serialized name.
        /// </summary>
        [DataMember(Name = "RequestGuid", Order = 0)]
        public virtual Guid RequestGuid { get; set; }

        /// <summary>
        /// RequestGuid and Id are non-nullable Guids and read Guid.Empty when not set.
        /// </summary>
        [DataMember(Name = "Id", Order = 1)]
        public virtual Guid Id { get; set; }

        [DataMember(Name = "RegNo", Order = 2)]
        public virtual string? RegNo { get; set; }

        [DataMember(Name = "CollectionPostcode", Order = 3)]
        public virtual string? CollectionPostcode { get; set; }

        [DataMember(Name = "DeliveryPostcode", Order = 4)]
        public virtual string? DeliveryPostcode { get; set; }

        /// <summary>
        /// RequiredDate is nullable, so a job may have no required date.
        /// </summary>
        [DataMember(Name = "RequiredDate", Order = 5)]
        public virtual DateTime? RequiredDate { get; set; }

        [DataMember(Name = "Make", Order = 6)]
        public virtual string? Make { get; set; }

        [DataMember(Name = "Model", Order = 7)]
        public virtual string? Model { get; set; }

        [DataMember(Name = "Specification", Order = 8)]
        public virtual string? Specification { get; set; }

        [DataMember(Name = "DeliveryTown", Order = 9)]
        public virtual string? DeliveryTown { get; set; }

        /// <summary>
        /// VehicleType resolves to MoDel.DataLayer.Data.VehicleType through the using alias, not to
        /// a type of the same name in another imported namespace.
        /// </summary>
        [DataMember(Name = "VehicleType", Order = 10)]
        public virtual VehicleType VehicleType { get; set; }

        /// <summary>
        /// UserGuid is not virtual, unlike most members, so subclasses cannot override it.
        /// </summary>
        [DataMember(Name = "UserGuid", Order = 11)]
        public Guid? UserGuid { get; set; }

        /// <summary>
        /// IsReturnVehicle is a plain bool that defaults to false.
        /// </summary>
        [DataMember(Name = "IsReturnVehicle", Order = 12)]
        public virtual bool IsReturnVehicle { get; set; }

        /// <summary>
        /// BaseGuid and LinkedVehicleGuid are nullable, so either link may be absent.
        /// </summary>
        [DataMember(Name = "BaseGuid", Order = 13)]
        public virtual Guid? BaseGuid { get; set; }

        [DataMember(Name = "LinkedVehicleGuid", Order = 14)]
        public virtual Guid? LinkedVehicleGuid { get; set; }

        /// <summary>
        /// DeliveryTimeOrder is nullable and, with JobProfile, not virtual.
        /// </summary>
        [DataMember(Name = "DeliveryTimeOrder", Order = 15)]
        public int? DeliveryTimeOrder { get; set; }

        /// <summary>
        /// JobProfile is a non-nullable JobProfileType, so an unset job takes that type's default
        /// value.
        /// </summary>
        [DataMember(Name = "JobProfile", Order = 16)]
        public JobProfileType JobProfile { get; set; }

        #endregion
    }
}
