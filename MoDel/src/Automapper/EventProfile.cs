/*
 * Registers an AutoMapper map from a client event to its second event type that folds the
 * duplicate count into the message text.
 */
using AutoMapper;
using AutoMapper.Configuration;

using Newtonsoft.Json.Linq;

using MoDel.DataLayer.Entities.Geolocation;
using MoDel.Security;
using www.ralrador.com.MoDel.Entities;
using MoDel.DataLayer.Entities;
using MoDel.Server.Entities.MobileMembership;


namespace MoDel.Automapper
{
    public class EventProfile : Profile
    {
        public EventProfile()
        {
            CreateMap<PdaClientEvent, PdaClientEvent2>()
                .ForMember(d => d.Message, o => o
                .MapFrom(s => s.DuplicatesCount == 0 ? s.Message : $"[+{s.DuplicatesCount}] {s.Message}"));
        }
    }
}
