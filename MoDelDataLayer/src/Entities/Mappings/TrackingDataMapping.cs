/*
 * Configures nothing: TrackingData's link Ids, RetryCount, Type and Status are mapped by EF Core
 * conventions only.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using MoDel.DataLayer.Data;
using MoDel.DataLayer.Entities.Geolocation;
using MoDel.DataLayer.Extensions;
using www.ralrador.com.MoDel.Entities;

namespace MoDel.DataLayer.Entities.Mappings
{
	public class TrackingDataMapping : IEntityTypeConfiguration<TrackingData>
	{

		public void Configure(EntityTypeBuilder<TrackingData> builder)
		{
			
		}
	}
}
