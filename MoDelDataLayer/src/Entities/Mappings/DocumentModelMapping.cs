/*
 * Configures DocumentModel storage: DataSet is left out of the model, seven properties are routed
 * through the Json extension, and VehicleId and VehicleUid each get a named index.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using www.ralrador.com.MoDel;
using www.ralrador.com.MoDel.Entities;
using MoDel.DataLayer.Extensions;

namespace MoDel.DataLayer.Entities.Mappings
{
    /// <summary>
    /// Defines entity data mapping for EF context
    /// </summary>
    public class DocumentModelMapping : IEntityTypeConfiguration<DocumentModel>
    {
        /// <summary>
        /// The order of these calls does not matter; EF collects them into one model before
        /// building the schema.
        /// </summary>
        public void Configure(EntityTypeBuilder<DocumentModel> builder)
        {
            // DataSet is unmapped, so EF never stores or loads it.
            builder.Ignore(x => x.DataSet);

            // Each of these seven properties is mapped through the Json extension with true.
            builder.Property(x => x.FlatCars).Json(true);
            builder.Property(x => x.Pictures).Json(true);
            builder.Property(x => x.FormControlPictures).Json(true);
            builder.Property(x => x.NestedPictures).Json(true);
            builder.Property(x => x.Notes).Json(true);
            builder.Property(x => x.NotesHistory).Json(true);
            builder.Property(x => x.ImageGuids).Json(true);

            // index
            builder.HasIndex(x => x.VehicleId)
                .HasName("IX_Document_VehicleId");

            // VehicleUid gets its own non-unique index alongside the VehicleId index.
            builder.HasIndex(x => x.VehicleUid)
                .HasName("IX_Document_VehicleUid");
        }
    }
}
