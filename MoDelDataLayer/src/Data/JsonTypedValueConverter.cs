/*
 * Stores a reference-type property as a JSON string column in both directions, using Json.NET.
 */
using System.Linq.Expressions;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;
using Newtonsoft.Json;

namespace MoDel.DataLayer.Data
{
    public class JsonTypedValueConverter<T> : ValueConverter<T, string>
        where T :class
    {
        public JsonTypedValueConverter(ConverterMappingHints hints = null)
            : base(v => Serialize(v),  v => Deserialize(v), hints)
        {
        }

        private static string Serialize(T obj)
        {
            // TypeNameHandling.Auto writes a $type entry when the runtime type differs from T, so
            // a derived instance reads back as that derived type; both directions must use the
            // same setting.
            var settings = new JsonSerializerSettings()
            {
                TypeNameHandling = TypeNameHandling.Auto,
                NullValueHandling = NullValueHandling.Include
            };
            return JsonConvert.SerializeObject(obj, typeof(T), settings);
        }

        private static T Deserialize(string json)
        {
            var settings = new JsonSerializerSettings()
            {
                TypeNameHandling = TypeNameHandling.Auto,
                NullValueHandling = NullValueHandling.Include
            };
            return JsonConvert.DeserializeObject<T>(json, settings);
        }
    }
}
