/*
 * Configures DocumentGroup storage: DocumentGuids is mapped through the Json extension and
 * VehicleId gets a named non-unique index.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using www.ralrador.com.MoDel;
using www.ralrador.com.MoDel.Entities;
using MoDel.DataLayer.Extensions;
using MoDel.DataLayer.Entities;

namespace MoDel.DataLayer.Entities.Mappings
{
    /// <summary>
    /// Defines entity data mapping for EF context
    /// </summary>
    public class DocumentGroupMapping : IEntityTypeConfiguration<DocumentGroup>
    {
        public void Configure(EntityTypeBuilder<DocumentGroup> builder)
        {
            // DocumentGuids is passed through the Json extension with true instead of being mapped
            // as an ordinary column.
            builder.Property(x => x.DocumentGuids).Json(true);

            // index
            builder.HasIndex(x => x.VehicleId)
                .HasName("IX_DocumentGroup_VehicleId");
        }
    }
}
