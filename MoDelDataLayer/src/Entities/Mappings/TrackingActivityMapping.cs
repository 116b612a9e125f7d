/*
 * Maps TrackingActivity in EF Core, storing the TrackingNr string array through the JsonProperty
 * extension in a column named TrackingNo.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using MoDel.DataLayer.Data;
using MoDel.DataLayer.Entities.Geolocation;
using MoDel.DataLayer.Extensions;
using www.ralrador.com.MoDel.Entities;

namespace MoDel.DataLayer.Entities.Mappings
{
	public class TrackingActivityMapping : IEntityTypeConfiguration<TrackingActivity>
	{
		public void Configure(EntityTypeBuilder<TrackingActivity> builder)
		{
			// Raw SQL must use TrackingNo, not TrackingNr.
			builder.JsonProperty(x => x.TrackingNr, false).HasColumnName("TrackingNo");
		}
	}
}
