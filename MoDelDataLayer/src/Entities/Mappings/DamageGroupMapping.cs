/*
 * Maps DamageGroup2 to a required FlatCar parent and keeps the Damages navigation out of the EF
 * model.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using www.ralrador.com.MoDel.Entities;

namespace MoDel.DataLayer.Entities.Mappings
{
    /// <summary>
    /// Defines entity data mapping for EF context
    /// </summary>
    public class DamageGroupMapping : IEntityTypeConfiguration<DamageGroup2>
    {
        public void Configure(EntityTypeBuilder<DamageGroup2> builder)
        {
            // IsRequired makes FlatCarId mandatory, so a group cannot be saved without a flat car,
            // and cascade delete removes the groups when their flat car is deleted.
            builder.HasOne(x => x.FlatCar)
                .WithMany(x => x.DamageGroups_BF)
                .IsRequired()
                .HasForeignKey(x => x.FlatCarId)
                .OnDelete(DeleteBehavior.Cascade);

            // Damages is excluded from the model, so it gets no column or relationship and is
            // never loaded or saved by EF.
            builder.Ignore(x => x.Damages);
        }
    }
}
