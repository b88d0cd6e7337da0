using System;
using System.Diagnostics;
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

        /// <summary>
        /// Opens a folder in the desktop's file manager, as Process.Start(folder) does on Windows. Mono's shell execute
        /// on Linux stops before it runs its opener, so there the freedesktop opener (xdg-open, of xdg-utils) is started by name.
        /// </summary>
        public static void OpenFolder(string folder)
        {
            if (Environment.OSVersion.Platform == PlatformID.Unix)
                Process.Start("xdg-open", "\"" + folder + "\"");
            else
                Process.Start(folder);
        }
    }
}
