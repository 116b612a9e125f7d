/*
 * Entity recording one check-in or check-out action for a vehicle, keyed by VehicleGuid, with its
 * time, location, mileage, signature text, signature time and data status.
 */
using System;
using www.ralrador.com.MoDel.Entities;

namespace MoDel.DataLayer.Entities
{
	public class CheckInOut : IEntityBase
	{
		public long Id { get; set; }
		public Guid VehicleGuid { get; set; }
		public CheckInOutAction Action { get; set; }
		public DateTime ActionDateTime { get; set; }
		public string Location { get; set; }
		public int Mileage { get; set; }
		public string EncodedSignature { get; set; }
		public DateTime SignatureTime { get; set; }
		public DataStatus Status { get; set; }
	}
}
