using System.IO;

namespace GarroRa.Utils
{
    /// <summary>
    /// Where the program keeps its local files: all under the one data folder that the settings
    /// name.
    /// </summary>
    public static class PathUtils
    {
        public static string DataFolder { get; set; }

        public static string GetLogFilePath()
        {
            return Path.Combine(DataFolder, "logs", "GarroRa.log");
        }
    }
}
