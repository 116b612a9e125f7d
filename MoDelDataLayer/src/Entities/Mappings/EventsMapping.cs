/*
 * Registers an EF Core type configuration for PdaClientEvent whose Configure body is empty, so the
 * event entity gets no extra settings here.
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
    public class EventsMapping : IEntityTypeConfiguration<PdaClientEvent>
    {
        public void Configure(EntityTypeBuilder<PdaClientEvent> builder)
        {}
    }
}
