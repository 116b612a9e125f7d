/*
 * Maps DamageGroupFlatCar2 rows to their owning DamageGroup through the DamageGroupId foreign key,
 * reachable from the group's FlatCars_2 collection.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using www.ralrador.com.MoDel.Entities;

namespace MoDel.DataLayer.Entities.Mappings
{
    /// <summary>
    /// Defines entity data mapping for EF context
    /// </summary>
    public class DamageGroupFlatCarMapping : IEntityTypeConfiguration<DamageGroupFlatCar2>
    {
        public void Configure(EntityTypeBuilder<DamageGroupFlatCar2> builder)
        {
            // Cascade delete means removing a DamageGroup also removes every DamageGroupFlatCar2
            // row that points to it.
            builder.HasOne(x => x.DamageGroup)
                .WithMany(x => x.FlatCars_2)
                .HasForeignKey(x => x.DamageGroupId)
                .OnDelete(DeleteBehavior.Cascade);
        }
    }
}
