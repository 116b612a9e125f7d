/*
 * Registers an EF Core type configuration for DocumentSendToEmail, but Configure is empty, so no
 * keys, indexes or column settings are added here.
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
    public class DocumentSendToEmailMapping : IEntityTypeConfiguration<DocumentSendToEmail>
    {
        public void Configure(EntityTypeBuilder<DocumentSendToEmail> builder)
        {
        }
    }
}
