using SyroRex.Utils;

namespace GarroRa.Utils
{
    /// <summary>The data a page's script hands to the program: JSON text.</summary>
    public static class ServerJsDataUtils
    {
        public static T DeserializeObject<T>(string data)
        {
            return JsonUtils.DeserializeObject<T>(data);
        }
    }
}
