using System.IO;
using GarroRa.Utils;

namespace NYAppCommon.Utils
{
    public static class ComputerUtils
    {
        /// <summary>The folder for the program's temporary files (under the data folder), made when missing.</summary>
        public static string GetTemplatePath()
        {
            var path = Path.Combine(PathUtils.DataFolder, "temp");
            Directory.CreateDirectory(path);
            return path;
        }
    }
}
