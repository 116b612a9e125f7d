/*
 * Registers an EF Core type configuration for CheckInOut whose Configure body is empty, so no
 * relationships, indexes or column settings are added here.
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
    public class CheckInOutMapping : IEntityTypeConfiguration<CheckInOut>
    {
        public void Configure(EntityTypeBuilder<CheckInOut> builder)
        {
        }
    }
}
