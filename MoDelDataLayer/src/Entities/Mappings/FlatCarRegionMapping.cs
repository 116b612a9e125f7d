/*
 * Maps FlatCarRegion2 in EF Core, setting up Name and keeping Parts out of the model.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using MoDel.DataLayer.Data;
using MoDel.DataLayer.Extensions;
using www.ralrador.com.MoDel.Entities;

namespace MoDel.DataLayer.Entities.Mappings
{
	public class FlatCarRegionMapping : IEntityTypeConfiguration<FlatCarRegion2>
	{
		public void Configure(EntityTypeBuilder<FlatCarRegion2> builder)
		{
			builder.Property(x => x.Name).Text(256, false);
			// Excluded so the region-to-parts link comes only from the Parts_BF relationship in
			// FlatCarPartMapping.
			builder.Ignore(x => x.Parts);
		}
	}
}
