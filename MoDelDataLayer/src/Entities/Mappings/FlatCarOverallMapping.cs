/*
 * Configures FlatCarOverall2: Name goes through the Text extension, its Regions_BF children are
 * tied to it by a required cascading key, and two navigations are unmapped.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using MoDel.DataLayer.Extensions;
using www.ralrador.com.MoDel.Entities;

namespace MoDel.DataLayer.Entities.Mappings
{
    /// <summary>
    /// Defines entity data mapping for EF context
    /// </summary>
    public class FlatCarOverallMapping : IEntityTypeConfiguration<FlatCarOverall2>
    {
        public void Configure(EntityTypeBuilder<FlatCarOverall2> builder)
        {
            builder.Property(x => x.Name).Text(256, false);
            // Each region must have a FlatCarId, and deleting a flat car deletes all its regions.
            builder.HasMany(x => x.Regions_BF)
                .WithOne(x => x.FlatCar)
                .IsRequired()
                .HasForeignKey(x => x.FlatCarId)
                .OnDelete(DeleteBehavior.Cascade);

            // Regions and DamageGroups are excluded from the model, so EF stores nothing for them.
            builder.Ignore(x => x.Regions);
            builder.Ignore(x => x.DamageGroups);
        }
    }
}
