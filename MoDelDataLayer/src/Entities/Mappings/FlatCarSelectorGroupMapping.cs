/*
 * Maps FlatCarSelectorGroup in EF Core, storing Selectors through the JsonProperty extension and
 * making the vehicle, user and selector name combination unique.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using MoDel.DataLayer.Extensions;
using www.ralrador.com.MoDel.Entities;

namespace MoDel.DataLayer.Entities.Mappings
{
	public class FlatCarSelectorGroupMapping : IEntityTypeConfiguration<FlatCarSelectorGroup>
	{
		public void Configure(EntityTypeBuilder<FlatCarSelectorGroup> builder)
		{
			builder.JsonProperty(x => x.Selectors, false);
			builder.Property(x => x.VehicleUid);
			builder.Property(x => x.SelectorName);
			// The database rejects a second row with the same VehicleUid, UserGuid and
			// SelectorName.
			builder.HasIndex(x => new { 
				x.VehicleUid,
				x.UserGuid,
				x.SelectorName
				 }).HasName("UQ_FlatCarSelectorGroup_VehicleUid_UserGuid_SelectorName").IsUnique();
		}
	}
}
