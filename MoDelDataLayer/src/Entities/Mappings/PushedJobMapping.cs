/*
 * Maps PushedJob in EF Core, adding a non-unique index on UserGuid named IX_PushedJob_UserGuid to
 * speed lookups by user.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using MoDel.DataLayer.Data;
using MoDel.DataLayer.Extensions;
using www.ralrador.com.MoDel.Entities;

namespace MoDel.DataLayer.Entities.Mappings
{
    public class PushedJobMapping : IEntityTypeConfiguration<PushedJob>
    {
        public void Configure(EntityTypeBuilder<PushedJob> builder)
        {
            builder.HasIndex(x => x.UserGuid).HasName("IX_PushedJob_UserGuid");
        }
    }
}
