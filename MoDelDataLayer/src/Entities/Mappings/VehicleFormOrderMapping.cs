/*
 * Empty configuration: VehicleFormOrder's table and columns follow EF Core conventions only, with
 * no indexes or keys set here.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using MoDel.DataLayer.Data;
using MoDel.DataLayer.Extensions;
using www.ralrador.com.MoDel.Entities;

namespace MoDel.DataLayer.Entities.Mappings
{
    public class VehicleFormOrderMapping : IEntityTypeConfiguration<VehicleFormOrder>
    {
        public void Configure(EntityTypeBuilder<VehicleFormOrder> builder)
        {
        }
    }
}
