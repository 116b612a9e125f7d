/*
 * Registers AutoMapper maps that copy tracking activities onto their own type and convert them to
 * and from their encrypted form.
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
    public class TrackingActivityProfile : Profile
    {
        public TrackingActivityProfile()
        {
            CreateMap<TrackingActivity, TrackingActivity>();
            CreateMap<TrackingActivity, EncryptedTrackingActivity>();
            // Validation checks that each encrypted source member is mapped, not each destination
            // member.
            CreateMap<EncryptedTrackingActivity, TrackingActivity>(MemberList.Source);
        }
    }
}
