/*
 * Registers one AutoMapper map from a mobile account form order to a vehicle form order by member
 * name; the profile class is internal to its assembly.
 */
using System.ServiceModel.Security;

using AutoMapper;
using AutoMapper.Configuration;

using Newtonsoft.Json.Linq;

using MoDel.DataLayer.Entities;
using MoDel.DataLayer.Data;
using MoDel.Security;
using MoDel.Server.Entities.MobileMembership;
using www.ralrador.com.MoDel.Entities;


namespace MoDel.Automapper
{
    class VehicleFormOrderProfile : Profile
    {
        public VehicleFormOrderProfile()
        {
            CreateMap<MobileAccountFormOrder, VehicleFormOrder>();
        }
    }
}
