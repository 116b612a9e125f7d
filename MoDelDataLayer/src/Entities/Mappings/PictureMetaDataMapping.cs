/*
 * Maps PictureMetaData in EF Core, storing Position through the Json extension.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using MoDel.DataLayer.Data;
using MoDel.DataLayer.Extensions;
using www.ralrador.com.MoDel.Entities;

namespace MoDel.DataLayer.Entities.Mappings
{
	public class PictureMetaDataMapping : IEntityTypeConfiguration<PictureMetaData>
	{
		public void Configure(EntityTypeBuilder<PictureMetaData> builder)
		{
			builder.Property(x => x.Position).Json(true);
			// Unique per PictureGuid and UserGuid pair: the same picture can exist for different
			// users, but only once per user.
			builder.HasIndex(x => new { x.PictureGuid, x.UserGuid }).HasName("UQ_PictureMetaData_PictureGuid_UserGuid").IsUnique();
		}
	}
}
