/*
 * Maps MobileLocaleEntry in EF Core, adding two non-unique indexes that include LastUpdate.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using MoDel.DataLayer.Data;
using MoDel.DataLayer.Extensions;
using www.ralrador.com.MoDel.Entities;

namespace MoDel.DataLayer.Entities.Mappings
{
	public class TranslationsMapping : IEntityTypeConfiguration<MobileLocaleEntry>
	{
		public void Configure(EntityTypeBuilder<MobileLocaleEntry> builder)
		{
			// Columns are Key, Section and LastUpdate in that order, so queries filtering on Key
			// first can use this index.
			builder.HasIndex(x => new { x.Key, x.Section, x.LastUpdate }).HasName("IX_MobileLocaleEntry_Key_Section_Language");
			builder.HasIndex(x => x.LastUpdate).HasName("IX_MobileLocaleEntry_LastUpdate");
		}
	}
}
