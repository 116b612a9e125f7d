/*
 * Registers an EF Core type configuration for AppInstance, but Configure is empty, so the entity
 * gets no extra keys, indexes or column settings from here.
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
    public class AppInstanceMapping : IEntityTypeConfiguration<AppInstance>
    {
        public void Configure(EntityTypeBuilder<AppInstance> builder)
        {
        }
    }
}
