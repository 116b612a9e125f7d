/*
 * Configures Driver columns: Name goes through the Text extension, LoginDate is included as
 * mapped, and Telephone is non-Unicode.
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
    public class DriverMapping : IEntityTypeConfiguration<Driver>
    {
        public void Configure(EntityTypeBuilder<Driver> builder)
        {
            builder.Property(x => x.Name).Text(256, false);
            // Naming LoginDate here only includes it in the model; no facets are set.
            builder.Property(x => x.LoginDate);
            // IsUnicode(false) stores Telephone in a non-Unicode column, such as varchar on SQL
            // Server.
            builder.Property(x => x.Telephone).IsUnicode(false);
        }
    }
}
