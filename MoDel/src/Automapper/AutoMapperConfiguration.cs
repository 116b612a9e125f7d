using System;
using System.Collections.Generic;
using System.Reflection;
using AutoMapper;
using AutoMapper.Configuration;
using MoDel.Models;
using www.ralrador.com.MoDel.Entities;

namespace MoDel.Automapper
{
    /// <summary>
    /// Sets up the static Mapper once per process: every Profile of this folder, the converters
    /// their members need (a contract's DateTimeLocal against a local DateTime?) and the maps
    /// between stored damages and their on-screen records, whose position members are named
    /// differently.
    /// </summary>
    public static class AutoMapperConfiguration
    {
        public static void ConfigureMappings()
        {
            Mapper.Initialize(cfg =>
            {
                // AutoMapper 8 offers every one-argument extension method declared in
                // System.Linq.Enumerable to its maps, non-public ones included. This runtime
                // declares non-public ones with constraints AutoMapper cannot meet (MaxInteger<T>
                // where T : IBinaryInteger<T>), which makes building any map with a collection or
                // a DateTime member throw; only the public LINQ methods are kept.
                ((List<MethodInfo>)((IProfileConfiguration)cfg).SourceExtensionMethods).RemoveAll(m => !m.IsPublic);

                // Types mapped without a map of their own (pictures, chat messages, ...) are mapped
                // member by member wherever the names match; what one side lacks stays unset.
                cfg.ValidateInlineMaps = false;

                cfg.AddProfile<DocumentProfile>();
                cfg.AddProfile<EventProfile>();
                cfg.AddProfile<LocationDataProfile>();
                cfg.AddProfile<MobileUserProfile>();
                cfg.AddProfile<PushRequestProfile>();
                cfg.AddProfile<TrackingActivityProfile>();
                cfg.AddProfile<VehicleFormOrderProfile>();
                cfg.AddProfile<VehicleProfile>();

                // Document2.FillingStarted/FillingFinished are DateTimeLocal; DocumentModel keeps
                // the plain time.
                cfg.CreateMap<DateTimeLocal, DateTime?>().ConvertUsing(s => s == null ? (DateTime?)null : s.DateTime);

                // A damage's tap position is X/Y on screen and PositionX/PositionY when stored.
                cfg.CreateMap<DamageFieldValue2, DamageRecord>()
                    .ForMember(d => d.X, o => o.MapFrom(s => s.PositionX))
                    .ForMember(d => d.Y, o => o.MapFrom(s => s.PositionY));
                cfg.CreateMap<DamageRecord, DamageFieldValue2>()
                    .ForMember(d => d.PositionX, o => o.MapFrom(s => s.X))
                    .ForMember(d => d.PositionY, o => o.MapFrom(s => s.Y));
            });
        }
    }
}
