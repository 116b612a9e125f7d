/*
 * Entity for a vehicle under tracking, with its tracking number, access key, interval and distance
 * settings and state flags.
 */
using System;
using www.ralrador.com.MoDel.Entities;

namespace MoDel.DataLayer.Entities.Geolocation
{
	public class ActiveVehicle : IEntityBase
	{
		public long Id { get; set; }
		public long VehicleId { get; set; }
		public string TrackingNr { get; set; }
		public string AccessKey { get; set; }
		public int SendingInterval { get; set; }
		public DateTime ModifiedDate { get; set; }
		/// <summary>
		/// These flags are independent booleans; nothing here keeps them mutually exclusive.
		/// </summary>
		public bool Completed { get; set; }
		public bool Removed { get; set; }
		public bool Cancelled { get; set; }
		public bool IsBroken { get; set; }
		public int MinimumDistance { get; set; }
		public bool Paused { get; set; }
	}
}
