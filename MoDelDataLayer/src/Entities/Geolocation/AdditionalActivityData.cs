/*
 * Wraps ActivityData under the activityData key so the driver details serialize as a nested JSON
 * object.
 */
using www.ralrador.com.MoDel.Entities;
using Newtonsoft.Json;

namespace MoDel.DataLayer.Entities.Geolocation
{
    public class AdditionalActivityData
    {
        [JsonProperty("activityData")]
        public ActivityData ActivityData { get; set; }
    }
}
