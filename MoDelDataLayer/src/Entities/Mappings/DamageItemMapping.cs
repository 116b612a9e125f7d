/*
 * Links each DamageItem2 to a DamageGroup and to a ParentDamage, both through cascading foreign
 * keys, and leaves two properties unmapped.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using www.ralrador.com.MoDel.Entities;

namespace MoDel.DataLayer.Entities.Mappings
{
    /// <summary>
    /// Defines entity data mapping for EF context
    /// </summary>
    public class DamageItemMapping : IEntityTypeConfiguration<DamageItem2>
    {
        public void Configure(EntityTypeBuilder<DamageItem2> builder)
        {
            // Deleting the referenced DamageGroup cascades to every DamageItem2 whose
            // DamageGroupId points at it.
            builder.HasOne(x => x.DamageGroup)
                .WithMany(x => x.Damages_2)
                .HasForeignKey(x => x.DamageGroupId)
                .OnDelete(DeleteBehavior.Cascade);

            // Deleting the referenced ParentDamage likewise cascades to its DamageItem2 rows via
            // ParentDamageId.
            builder.HasOne(x => x.ParentDamage)
                .WithMany(x => x.Damages_2)
                .HasForeignKey(x => x.ParentDamageId)
                .OnDelete(DeleteBehavior.Cascade);

            // Damages and Description are excluded, so EF creates no columns for them and never
            // persists their values.
            builder.Ignore(x => x.Damages);
            builder.Ignore(x => x.Description);
        }
    }
}
