/*
 * Configures how ChatMessage is stored in EF Core, adding only a named database index on the
 * message's UserGuid column.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using MoDel.DataLayer.Extensions;
using www.ralrador.com.MoDel.Entities;

namespace MoDel.DataLayer.Entities.Mappings
{
    public class ChatMessageMapping : IEntityTypeConfiguration<ChatMessage>
    {
        public void Configure(EntityTypeBuilder<ChatMessage> builder)
        {
            // The index is not marked unique, so many messages may share a UserGuid; the explicit
            // name fixes the index name used in migrations.
            builder.HasIndex(x => x.UserGuid).HasName("IX_ChatMessage_UserGuid");
        }
    }
}
