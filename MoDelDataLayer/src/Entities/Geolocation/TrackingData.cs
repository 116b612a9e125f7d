/*
 * Entity linking an ActiveVehicle, a TrackingActivity and a LocationData record by their long Ids,
 * with a retry count, activity type and status.
 */
using MoDel.DataLayer.Entities.Mappings;
using MoDel.DataLayer.Extensions;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using MoDel.DataLayer.Data;
using System;
using www.ralrador.com.MoDel.Entities;

namespace MoDel.DataLayer.Entities.Geolocation
{
	public class TrackingData : IEntityBase
	{
		public long Id { get; set; }
		public long ActiveVehicleId { get; set; }
		public long TrackingActivityId { get; set; }
		public long LocationDataId { get; set; }
		/// <summary>
		/// New instances start at 1 rather than 0.
		/// </summary>
		public int RetryCount { get; set; } = 1;
		public ActivityType Type { get; set; }
		public TrackingDataStatus Status { get; set; }
	}
}
