/*
 * Registers AutoMapper maps in both directions between the mobile user view and the mobile user
 * identity, matching members by name.
 */
using AutoMapper;
using AutoMapper.Configuration;

using Newtonsoft.Json.Linq;

using MoDel.DataLayer.Data;
using MoDel.Security;
using MoDel.Server.Entities.MobileMembership;


namespace MoDel.Automapper
{
    public class MobileUserProfile : Profile
    {
        public MobileUserProfile()
        {
            CreateMap<MobileUserView, MobileUserIdentity>();
            CreateMap<MobileUserIdentity, MobileUserView>();

        }
    }
}
