using System;
using System.Collections.Specialized;
using System.Configuration;
using System.IO;

namespace GarroRa.Utils
{
    /// <summary>
    /// The program's settings, from the appSettings of GarroRa.exe.config.
    /// </summary>
    public class AppSettings
    {
        /// <summary>The web service's address, without a trailing slash.</summary>
        public string SiteUrl { get; set; }

        public string TokenId { get; set; }

        public long ProjectId { get; set; }

        /// <summary>The unit project the panes open at the start.</summary>
        public long UnitProjectId { get; set; }

        public string DataFolder { get; set; }

        public bool IsManager { get; set; }

        public bool ReadOnly { get; set; }

        public bool IsEnterpriseMode { get; set; }

        public long UserId { get; set; }

        /// <summary>The unit project's tab holds the local custom-project tree instead of the WBS tree.</summary>
        public bool IsCustomProjectMode { get; set; }

        public static AppSettings Load()
        {
            return Load(ConfigurationManager.AppSettings);
        }

        /// <summary>
        /// A missing DataFolder means the user's local application data; a relative one is taken
        /// from the program's folder.
        /// </summary>
        public static AppSettings Load(NameValueCollection values)
        {
            var dataFolder = values["DataFolder"];
            if (string.IsNullOrWhiteSpace(dataFolder))
                dataFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "GarroRa");
            return new AppSettings
            {
                SiteUrl = (values["SiteUrl"] ?? "").TrimEnd('/'),
                TokenId = values["TokenId"] ?? "",
                ProjectId = ReadLong(values, "ProjectId"),
                UnitProjectId = ReadLong(values, "UnitProjectId"),
                DataFolder = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, dataFolder)),
                IsManager = ReadBool(values, "IsManager"),
                ReadOnly = ReadBool(values, "ReadOnly"),
                IsEnterpriseMode = ReadBool(values, "IsEnterpriseMode"),
                UserId = ReadLong(values, "UserId"),
                IsCustomProjectMode = ReadBool(values, "IsCustomProjectMode"),
            };
        }

        private static long ReadLong(NameValueCollection values, string key)
        {
            long value;
            return long.TryParse(values[key], out value) ? value : 0;
        }

        private static bool ReadBool(NameValueCollection values, string key)
        {
            bool value;
            return bool.TryParse(values[key], out value) && value;
        }
    }
}
