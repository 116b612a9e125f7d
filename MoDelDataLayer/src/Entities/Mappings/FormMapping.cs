/*
 * Maps Form2 in EF Core, with Name through the Text extension, Code through the Code extension and
 * Sections through the Json extension.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using MoDel.DataLayer.Data;
using MoDel.DataLayer.Extensions;
using www.ralrador.com.MoDel.Entities;

namespace MoDel.DataLayer.Entities.Mappings
{
	public class FormMapping : IEntityTypeConfiguration<Form2>
	{
		public void Configure(EntityTypeBuilder<Form2> builder)
		{
			builder.Property(x => x.Name).Text(256, false);
			builder.Property(x => x.Code).Code(64, true);
			// Bare Property calls keep the EF convention mapping for these columns.
			builder.Property(x => x.ArePicturesReadonly);
			builder.Property(x => x.IsEmbedded);
			builder.Property(x => x.SortOrder);
			builder.Property(x => x.TypeName);
			builder.Property(x => x.VersionCode);
			builder.Property(x => x.Sections).Json(true);
		}
	}
}
