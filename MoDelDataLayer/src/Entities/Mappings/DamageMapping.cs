/*
 * Links each Damage2 to a DamageGroup and to a ParentDamage, both cascading, and keeps Damages out
 * of the EF model.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using www.ralrador.com.MoDel.Entities;

namespace MoDel.DataLayer.Entities.Mappings
{
    /// <summary>
    /// Defines entity data mapping for EF context
    /// </summary>
    public class DamageMapping : IEntityTypeConfiguration<Damage2>
    {
        public void Configure(EntityTypeBuilder<Damage2> builder)
        {
            // The DamageGroup side exposes these rows through Damages_BF; deleting the group
            // cascades to them.
            builder.HasOne(x => x.DamageGroup)
                .WithMany(x => x.Damages_BF)
                .HasForeignKey(x => x.DamageGroupId)
                .OnDelete(DeleteBehavior.Cascade);

            // A second cascading foreign key via ParentDamageId; deleting the parent removes its
            // Damage2 rows, exposed on the parent's Damages_BF.
            builder.HasOne(x => x.ParentDamage)
                .WithMany(x => x.Damages_BF)
                .HasForeignKey(x => x.ParentDamageId)
                .OnDelete(DeleteBehavior.Cascade);

            // Damages is unmapped, so EF stores nothing for it.
            builder.Ignore(x => x.Damages);
        }
    }
}
