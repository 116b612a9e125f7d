/*
 * Maps FormSection2 in EF Core: Name through the Text extension, form links, layout and display
 * properties by convention, and Controls left out.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using MoDel.DataLayer.Data;
using MoDel.DataLayer.Extensions;
using www.ralrador.com.MoDel.Entities;

namespace MoDel.DataLayer.Entities.Mappings
{
	public class FormSectionMapping : IEntityTypeConfiguration<FormSection2>
	{
		public void Configure(EntityTypeBuilder<FormSection2> builder)
		{
			builder.Property(x => x.Name).Text(256, false);
			// FormId and EmbeddedFormId are plain columns here; this mapping configures no
			// relationship for them.
			builder.Property(x => x.FormId);
			builder.Property(x => x.EmbeddedFormId);
			builder.Property(x => x.HasPageBreak);
			builder.Property(x => x.SortOrder);
            builder.Property(x => x.HeaderFooter);
            builder.Property(x => x.LandscapeOrientation);
            builder.Property(x => x.NotesEnabled);
            builder.Property(x => x.SectionType);
			builder.Property(x => x.Title);
			builder.Property(x => x.Tab);
			// Controls is ignored, so it is neither saved nor loaded with the section.
			builder.Ignore(x => x.Controls);
		}
	}
}
