/*
 * JSON payload naming the driver, with Newtonsoft.Json writing each property under its camel-case
 * key.
 */
using www.ralrador.com.MoDel.Entities;
using Newtonsoft.Json;

namespace MoDel.DataLayer.Entities.Geolocation
{
	public class ActivityData
    {
        [JsonProperty("driverName")]
        public string DriverName { get; set; }
        
        /// <summary>
        /// Left out of the JSON output when null.
        /// </summary>
        [JsonProperty("driverPhone", NullValueHandling = NullValueHandling.Ignore)]
        public string DriverPhone { get; set; }
    }
}
