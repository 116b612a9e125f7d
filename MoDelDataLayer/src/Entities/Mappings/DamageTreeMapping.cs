using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using www.ralrador.com.MoDel.Entities;

namespace MoDel.DataLayer.Entities.Mappings
{
    /// <summary>
    /// Defines entity data mapping for EF context
    /// </summary>
    public class DamageTreeMapping : IEntityTypeConfiguration<DamageTree2>
    {
        public void Configure(EntityTypeBuilder<DamageTree2> builder)
        {
            // DamageGroups is not mapped. The persisted groups are in DamageGroups_2.
            builder.Ignore(x => x.DamageGroups);
        }
    }
}
