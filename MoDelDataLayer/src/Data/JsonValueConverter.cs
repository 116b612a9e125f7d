/*
 * Maps a reference-type property to a JSON string column, writing null for a null object and
 * reading a null, empty or whitespace string back as null.
 */
using System.Linq.Expressions;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;
using Newtonsoft.Json;

namespace MoDel.DataLayer.Data
{
    public class JsonValueConverter<T> : ValueConverter<T, string>
        where T : class
    {
        public JsonValueConverter(ConverterMappingHints hints = null)
            : base(v => Serialize(v), v => Deserialize<T>(v), hints)
        {
        }

        /// <summary>
        /// Public, so other code can reuse the same null rules without a converter.
        /// </summary>
        public static T Deserialize<T>(string json) 
            where T : class
        {
            return string.IsNullOrWhiteSpace(json) ? default(T) : JsonConvert.DeserializeObject<T>(json);
        }

        public static string Serialize<T>(T obj) where T : class
        {
            return obj == null ? null : JsonConvert.SerializeObject(obj);
        }
    }
}
