/*
 * Empty configuration: JobActionRecord is mapped purely by EF Core conventions, and this class is
 * where explicit settings would go.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using MoDel.DataLayer.Data;
using MoDel.DataLayer.Extensions;
using www.ralrador.com.MoDel.Entities;

namespace MoDel.DataLayer.Entities.Mappings
{
    public class JobActionRecordMapping : IEntityTypeConfiguration<JobActionRecord>
    {
        public void Configure(EntityTypeBuilder<JobActionRecord> builder)
        {
        }
    }
}
