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

        /// <summary>An official template cell, by its cell id.</summary>
        public static string GetMbCellPath(long cellInfoId)
        {
            return Path.Combine(DataFolder, "mbcells", cellInfoId + ".cell");
        }

        /// <summary>A 报验单 template cell, by its cell file id.</summary>
        public static string GetBaoYanDanCellPath(long cellFileId)
        {
            return Path.Combine(DataFolder, "baoyandancells", cellFileId + ".cell");
        }

        /// <summary>A cell file of the service (tables, examples), by its file id.</summary>
        public static string GetInfoCellPath(long fileId)
        {
            return Path.Combine(DataFolder, "infocells", fileId + ".cell");
        }

        /// <summary>The changed cell files waiting to be uploaded.</summary>
        public static string GetInfoChangedCellFolder()
        {
            return Path.Combine(DataFolder, "infochangedcells");
        }

        /// <summary>The keywords searched before.</summary>
        public static string GetSearchKeywordsFilePath()
        {
            return Path.Combine(DataFolder, "appdatas", "searchkeywords.json");
        }

        /// <summary>The cache of a unit project's WBS tree at a version of the service (UTF-8 JSON).</summary>
        public static string GetWbsDataFilePath(long unitProjectId, long version)
        {
            return Path.Combine(DataFolder, "wbs", unitProjectId + "_" + version + ".json");
        }

        /// <summary>The local custom-project tree (JSON), the pane of the custom-project mode.</summary>
        public static string GetProjectDataFilePath()
        {
            return Path.Combine(DataFolder, "appdatas", "projectdata.json");
        }

        /// <summary>The program's own settings (JSON); missing means the defaults.</summary>
        public static string GetSettingsFilePath()
        {
            return Path.Combine(DataFolder, "appdatas", "settings.json");
        }
    

        /// <summary>The ids (JSON list of strings) of the packages the package pane hides; its folder exists.</summary>
        public static string GetTablePackageIdsFilePath()
        {
            return Path.Combine(Directory.CreateDirectory(Path.Combine(DataFolder, "appdatas")).FullName, "tablepackageids.json");
        }

        /// <summary>The cache of the project's packages at a version of the service (encrypted JSON).</summary>
        public static string GetTablePackageDataFilePath(long projectId, int version)
        {
            return Path.Combine(DataFolder, "tablepackages", projectId + "_" + version + ".dat");
        }

        /// <summary>A self-built template's cell, by its cell file id.</summary>
        public static string GetSelfMbCellPath(long cellFileId)
        {
            return Path.Combine(DataFolder, "selfmbcells", cellFileId + ".cell");
        }
    }
}
