using System.IO;

namespace SyroRex.Utils
{
    public static class IOUtils
    {
        /// <summary>Creates the folder that is to hold filePath, with its parents, when it is missing.</summary>
        public static void CreateDirectoryForFileIfNot(string filePath)
        {
            var directory = Path.GetDirectoryName(Path.GetFullPath(filePath));
            if (!string.IsNullOrEmpty(directory) && !Directory.Exists(directory))
                Directory.CreateDirectory(directory);
        }
    }
}
