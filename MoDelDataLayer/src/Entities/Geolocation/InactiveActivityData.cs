/*
 * JSON payload carrying only a cancelled flag, written under the cancelled key.
 */
using www.ralrador.com.MoDel.Entities;
using Newtonsoft.Json;

namespace MoDel.DataLayer.Entities.Geolocation
{
    public class InactiveActivityData
    {
        [JsonProperty("cancelled")]
        public bool Cancelled { get; set; }
    }
}
