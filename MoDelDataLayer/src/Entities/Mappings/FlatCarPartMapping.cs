/*
 * Maps FlatCarPart2 in EF Core, relating each part to a region and to a parent part.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using MoDel.DataLayer.Data;
using MoDel.DataLayer.Extensions;
using www.ralrador.com.MoDel.Entities;

namespace MoDel.DataLayer.Entities.Mappings
{
	public class FlatCarPartMapping : IEntityTypeConfiguration<FlatCarPart2>
	{
		public void Configure(EntityTypeBuilder<FlatCarPart2> builder)
		{
			// Cascade: deleting a region or a parent part deletes the parts that reference it.
			builder.HasOne(x => x.FlatCarRegion).WithMany(x => x.Parts_BF).HasForeignKey(x => x.FlatCarRegionId).OnDelete(DeleteBehavior.Cascade);
			builder.HasOne(x => x.ParentPart).WithMany(x => x.Parts_BF).HasForeignKey(x => x.ParentPartId).OnDelete(DeleteBehavior.Cascade);
			builder.Property(x => x.Name).Text(256, false);
			// Parts is excluded from the model; EF tracks children through Parts_BF.
			builder.Ignore(x => x.Parts);
		}
	}
}
