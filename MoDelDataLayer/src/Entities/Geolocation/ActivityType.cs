/*
 * Written as names by StringEnumConverter; Resume shares 0 with JobActive, and Pause shares 2 with
 * JobInactive.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace MoDel.DataLayer.Entities.Geolocation
{
    [JsonConverter(typeof(StringEnumConverter))]
    public enum ActivityType
    {
        JobActive,
        JobLocation,
        JobInactive,

        Resume = JobActive,
        Pause = JobInactive
    }
}
