using Newtonsoft.Json;

namespace GarroRa.Utils
{
    /// <summary>The JSON that the service's pages hand to the program's script objects.</summary>
    public static class ServerJsDataUtils
    {
        public static T DeserializeObject<T>(string data)
        {
            return JsonConvert.DeserializeObject<T>(data);
        }
    }
}
