/*
 * Entity for one tracking event: its ActivityType, position, time, device number, and activity and
 * encrypted data held as strings.
 */
using System;
using www.ralrador.com.MoDel.Entities;

namespace MoDel.DataLayer.Entities.Geolocation
{
	public class TrackingActivity : IEntityBase
	{
		public long Id { get; set; }
		public ActivityType ActivityType { get; set; }
		/// <summary>
		/// Mapped to a column named TrackingNo through JsonProperty in TrackingActivityMapping.
		/// </summary>
		public string[] TrackingNr { get; set; }
		public double Latitude { get; set; }
		public double Longitude { get; set; }
		public DateTime Time { get; set; }
		public long TimeZone { get; set; }
		public string DeviceNo { get; set; }
		public string ActivityData { get; set; }
		public string EncryptedData { get; set; }
	}
}
