/*
 * Registers an EF Core type configuration for DeviceNumber whose Configure body is empty, adding
 * no indexes, relationships or column settings of its own.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using www.ralrador.com.MoDel;
using www.ralrador.com.MoDel.Entities;
using MoDel.DataLayer.Extensions;
using MoDel.DataLayer.Entities.Geolocation;

namespace MoDel.DataLayer.Entities.Mappings
{
    /// <summary>
    /// Defines entity data mapping for EF context
    /// </summary>
    public class DeviceNumberMapping : IEntityTypeConfiguration<DeviceNumber>
    {
        public void Configure(EntityTypeBuilder<DeviceNumber> builder)
        {
        }
    }
}
