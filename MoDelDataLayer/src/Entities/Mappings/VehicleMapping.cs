/*
 * Maps Vehicle2 in EF Core: Name and Code through the Text and Code extensions, VehicleOptions
 * through the JsonProperty extension, plus three indexes.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using MoDel.DataLayer.Data;
using MoDel.DataLayer.Extensions;
using www.ralrador.com.MoDel.Entities;

namespace MoDel.DataLayer.Entities.Mappings
{
	public class VehicleMapping : IEntityTypeConfiguration<Vehicle2>
	{
		public void Configure(EntityTypeBuilder<Vehicle2> builder)
		{
			builder.Property(x => x.Name).Text(256, false);
			builder.Property(x => x.Code).Code(64, true);
			builder.JsonProperty(x => x.VehicleOptions, false);
			// UniqueId must be unique per UserGuid; different users may share a UniqueId.
			builder.HasIndex(x => new { x.UniqueId, x.UserGuid }).HasName("UQ_Vehicle_UniqueId_UserGuid").IsUnique();
			// Non-unique index on Code, under a name that says RegNo.
			builder.HasIndex(x => x.Code).HasName("IX_Vehicle_RegNo");
			builder.HasIndex(x => x.UserGuid).HasName("IX_Vehicle_UserGuid");
		}
	}
}
