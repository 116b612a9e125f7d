/*
 * Registers AutoMapper maps that copy location data onto its own type and convert it to and from
 * its encrypted form.
 */
using AutoMapper;
using AutoMapper.Configuration;

using Newtonsoft.Json.Linq;

using MoDel.DataLayer.Entities;
using MoDel.DataLayer.Entities.Geolocation;
using MoDel.Security;
using MoDel.Server.Entities.MobileMembership;


namespace MoDel.Automapper
{
    public class LocationDataProfile : Profile
    {
        public LocationDataProfile()
        {
            CreateMap<LocationData, LocationData>();

            CreateMap<LocationData, EncryptedLocationData>();
            // Validation checks that each encrypted source member is mapped, not each destination
            // member.
            CreateMap<EncryptedLocationData, LocationData>(MemberList.Source);
        }
    }
}
