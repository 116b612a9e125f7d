/*
 * Maps FormControl2 in EF Core: Name goes through the Text extension, Configuration through the
 * JsonProperty extension, and the remaining properties are listed explicitly.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using MoDel.DataLayer.Data;
using MoDel.DataLayer.Extensions;
using System;
using www.ralrador.com.MoDel.Entities;

namespace MoDel.DataLayer.Entities.Mappings
{
	public class FormControlMapping : IEntityTypeConfiguration<FormControl2>
	{
		public void Configure(EntityTypeBuilder<FormControl2> builder)
		{
			builder.Property(x => x.Name).Text(256, false);
			builder.JsonProperty(x => x.Configuration, true);
			// These bare Property calls add no settings beyond EF conventions; they only name each
			// property as mapped.
			builder.Property(x => x.AllowCopy);
			builder.Property(x => x.ControlLink);
			builder.Property(x => x.SortOrder);
			builder.Property(x => x.FormSectionId);
			builder.Property(x => x.IsMandatory);
			builder.Property(x => x.Title);
			builder.Property(x => x.Type);
			builder.Property(x => x.VehicleXPath);
		}
	}
}
