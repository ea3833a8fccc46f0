using Newtonsoft.Json;

namespace Solmeren.Extensions.Json
{
    /// <summary>
    /// JSON text of an object and back, handed on to Newtonsoft.Json.
    /// </summary>
    public static class JsonExtensions
    {
        public static string SerializeObject(this object value, bool indented = true)
        {
            return JsonConvert.SerializeObject(value, indented ? Formatting.Indented : Formatting.None);
        }

        public static T DeserializeObject<T>(this string json)
        {
            return JsonConvert.DeserializeObject<T>(json);
        }
    }
}
