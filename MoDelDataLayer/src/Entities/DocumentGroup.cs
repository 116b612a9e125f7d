/*
 * Entity grouping document Guids under one vehicle Id, with flags for vehicle completion and
 * submission and an optional user Guid.
 */
using System;
using www.ralrador.com.MoDel.Entities;
using MoDel.Shared.Security;

namespace MoDel.DataLayer.Entities
{
	public class DocumentGroup : IEntityBase, IPrivateEntity
	{
		public long Id { get; set; }

		public long VehicleId { get; set; }

		public bool IsVehicleFinished { get; set; }

		public bool IsSubmitted { get; set; }

		public Guid[] DocumentGuids { get; set; }

		public Guid? UserGuid { get; set; }
	}
}
