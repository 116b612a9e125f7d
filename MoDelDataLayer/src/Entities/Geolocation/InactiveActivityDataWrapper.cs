/*
 * Nests InactiveActivityData under activityData, the same outer key AdditionalActivityData uses
 * for driver details.
 */
using www.ralrador.com.MoDel.Entities;
using Newtonsoft.Json;

namespace MoDel.DataLayer.Entities.Geolocation
{
    public class InactiveActivityDataWrapper
    {
        [JsonProperty("activityData")]
        public InactiveActivityData ActivityData { get; set; }
    }
}
