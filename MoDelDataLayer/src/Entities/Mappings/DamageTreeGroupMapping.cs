/*
 * Maps DamageTreeGroup2 to an optional DamageTree parent and excludes the Damages and FlatCars
 * navigations from the EF model.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using www.ralrador.com.MoDel.Entities;

namespace MoDel.DataLayer.Entities.Mappings
{
    /// <summary>
    /// Defines entity data mapping for EF context
    /// </summary>
    public class DamageTreeGroupMapping : IEntityTypeConfiguration<DamageTreeGroup2>
    {
        public void Configure(EntityTypeBuilder<DamageTreeGroup2> builder)
        {
            // IsRequired(false) lets DamageTreeId be empty, so a group may exist without a tree;
            // when a tree is deleted its linked groups are deleted too.
            builder.HasOne(x => x.DamageTree)
                .WithMany(x => x.DamageGroups_2)
                .IsRequired(false)
                .HasForeignKey(x => x.DamageTreeId)
                .OnDelete(DeleteBehavior.Cascade);

            // Damages and FlatCars are excluded, so neither gets a column or relationship in the
            // database.
            builder.Ignore(x => x.Damages);
            builder.Ignore(x => x.FlatCars);
        }
    }
}
