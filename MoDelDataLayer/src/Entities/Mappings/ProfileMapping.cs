/*
 * Maps Profile2 in EF Core: Name through the Text extension, FormIds through the JsonProperty
 * extension, the other settings by convention.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using MoDel.DataLayer.Data;
using MoDel.DataLayer.Extensions;
using www.ralrador.com.MoDel.Entities;

namespace MoDel.DataLayer.Entities.Mappings
{
	public class ProfileMapping : IEntityTypeConfiguration<Profile2>
	{
		public void Configure(EntityTypeBuilder<Profile2> builder)
		{
			builder.Property(x => x.Name).Text(256, false);
			// These Property calls set nothing beyond EF conventions.
			builder.Property(x => x.AllFormsRequired);
			builder.Property(x => x.DeviceType);
			builder.Property(x => x.ImmediatelyUpload);
			builder.Property(x => x.ProfileSource);
			builder.JsonProperty(x => x.FormIds, false);
		}
	}
}
