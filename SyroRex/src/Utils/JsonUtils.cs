using Newtonsoft.Json;

namespace SyroRex.Utils
{
    public static class JsonUtils
    {
        /// <summary>The object read from json, or default(T) when json is null, empty or blank.</summary>
        public static T DeserializeObject<T>(string json)
        {
            if (string.IsNullOrWhiteSpace(json))
                return default(T);
            return JsonConvert.DeserializeObject<T>(json);
        }

        /// <summary>The value as JSON; null gives "null". Also callable as value.SerializeObject().</summary>
        public static string SerializeObject(this object value)
        {
            return JsonConvert.SerializeObject(value);
        }
    }
}
