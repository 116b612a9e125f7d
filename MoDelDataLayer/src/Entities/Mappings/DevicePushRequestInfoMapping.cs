/*
 * Configures DevicePushRequestInfo storage: Attachment goes through the project's JsonProperty
 * extension, three columns get named non-unique indexes, and three flags get database defaults of
 * false.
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
    public class DevicePushRequestInfoMapping : IEntityTypeConfiguration<DevicePushRequestInfo>
    {
        public void Configure(EntityTypeBuilder<DevicePushRequestInfo> builder)
        {
            // Attachment is mapped by the JsonProperty extension rather than as a plain column.
            builder.JsonProperty(x => x.Attachment, true);

            // indexes
            builder.HasIndex(x => x.Created).HasName("IX_DevicePushRequestInfo_Created");
            // Named indexes on Created, RequestName and UserGuid fix their names in migrations;
            // none is unique, so duplicates are allowed.
            builder.HasIndex(x => x.RequestName).HasName("IX_DevicePushRequestInfo_RequestName");
            builder.HasIndex(x => x.UserGuid).HasName("IX_DevicePushRequestInfo_UserGuid");
            // The database default of false applies to rows inserted without a value for these
            // flags.
            builder.Property(x => x.IsDeleted).HasDefaultValue(false);
            builder.Property(x => x.IsImported).HasDefaultValue(false);
            builder.Property(x => x.IsViewed).HasDefaultValue(false);
        }
    }
}
