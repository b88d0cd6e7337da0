// Stand-in for the vendor's web service (not to be had here), written for this program.
// What the service keeps: each property of StoreData is saved as <Name>.json in the data folder.
using System.Collections.Generic;

namespace ApiServer
{
    public class StoreData
    {
        /// <summary>The last id given out; new records and files take the next, so no id comes back.</summary>
        public long LastId { get; set; }

        public List<UserRecord> Users { get; set; } = new List<UserRecord>();

        public List<ProjectRecord> Projects { get; set; } = new List<ProjectRecord>();

        public List<UnitProjectRecord> UnitProjects { get; set; } = new List<UnitProjectRecord>();

        public List<MbRecord> Mbs { get; set; } = new List<MbRecord>();

        public List<MbNodeRecord> MbNodes { get; set; } = new List<MbNodeRecord>();

        public List<MbExampleRecord> MbExamples { get; set; } = new List<MbExampleRecord>();

        public List<SelfMbNodeRecord> SelfMbNodes { get; set; } = new List<SelfMbNodeRecord>();

        public List<InfoRecord> Infos { get; set; } = new List<InfoRecord>();

        public List<SpaceSelfExampleRecord> SpaceSelfExamples { get; set; } = new List<SpaceSelfExampleRecord>();

        public List<WbsNodeRecord> WbsNodes { get; set; } = new List<WbsNodeRecord>();

        /// <summary>The projects' work-process packages; those of project 0 are the official store's.</summary>
        public List<TablePackageRecord> TablePackages { get; set; } = new List<TablePackageRecord>();
    }

    /// <summary>The seed file: the lists, and the cell files by id, base64.</summary>
    public class SeedData : StoreData
    {
        public Dictionary<long, string> Files { get; set; } = new Dictionary<long, string>();
    }

    public class UserRecord
    {
        public long Id { get; set; }

        public string Name { get; set; }

        public string Token { get; set; }

        public string ProvinceStandard { get; set; }

        public List<long> MyProjectIds { get; set; } = new List<long>();

        public List<long> ManagedStationIds { get; set; } = new List<long>();

        public List<long> JoinedProjectIds { get; set; } = new List<long>();

        public List<long> EnterpriseProjectIds { get; set; } = new List<long>();
    }

    public class ProjectRecord
    {
        public long Id { get; set; }

        public string Name { get; set; }

        public string Memo { get; set; }

        public long StationId { get; set; }

        public int InformationType { get; set; }

        /// <summary>The official template libraries the project has chosen.</summary>
        public List<long> MbIds { get; set; } = new List<long>();

        /// <summary>The version of the project's packages; every change raises it.</summary>
        public int TablePackageVersion { get; set; }
    }

    public class UnitProjectRecord
    {
        public long Id { get; set; }

        public long ProjectId { get; set; }

        public string Name { get; set; }

        /// <summary>The version of the WBS tree; every change raises it.</summary>
        public long WbsVersion { get; set; }
    }

    public class MbRecord
    {
        public long Id { get; set; }

        public string Name { get; set; }

        public int SortNo { get; set; }
    }

    public class MbNodeRecord
    {
        public long Id { get; set; }

        public long MbId { get; set; }

        public long? ParentId { get; set; }

        public string Title { get; set; }

        /// <summary>1 Bu, 2 Zhi, 3 Xiang, 4 Jian, 5 Shi, 6 Folder.</summary>
        public int NodeType { get; set; }

        public int SortNo { get; set; }

        public long? CellInfoId { get; set; }
    }

    public class MbExampleRecord
    {
        public long Id { get; set; }

        public long MbNodeId { get; set; }

        public string Title { get; set; }

        public long CellInfoId { get; set; }
    }

    public class SelfMbNodeRecord
    {
        public long Id { get; set; }

        public long ProjectId { get; set; }

        public long? ParentId { get; set; }

        public string Title { get; set; }

        public int NodeType { get; set; }

        public int SortNo { get; set; }

        public long? CellFileId { get; set; }
    }

    public class InfoRecord
    {
        public long Id { get; set; }

        public long UnitProjectId { get; set; }

        public string Title { get; set; }

        public bool OfficialMb { get; set; }

        public long MbNodeId { get; set; }

        public long TableCellFileId { get; set; }

        public long? BaoYanCellFileId { get; set; }

        public long? YuanShiCellFileId { get; set; }

        public int? SerialNumber { get; set; }

        /// <summary>The package the table was made from, if any.</summary>
        public long? TablePackageId { get; set; }
    }

    public class SpaceSelfExampleRecord
    {
        public long Id { get; set; }

        public long ProjectId { get; set; }

        public long MbNodeId { get; set; }

        public string Title { get; set; }

        public long CellInfoId { get; set; }
    }

    /// <summary>A node of a unit project's WBS tree: a folder, or a table (InfoId).</summary>
    public class WbsNodeRecord
    {
        public long Id { get; set; }

        public long UnitProjectId { get; set; }

        public string Name { get; set; }

        public long? InfoId { get; set; }

        public int SortNo { get; set; }

        public bool IsFolder { get; set; }

        public long? ParentId { get; set; }
    }

    /// <summary>A work-process package: a folder of template tables, in a tree by ParentId.</summary>
    public class TablePackageRecord
    {
        public long Id { get; set; }

        public long ProjectId { get; set; }

        public long? DBTablePackageId { get; set; }

        public string Name { get; set; }

        public string Descript { get; set; }

        public long? ParentId { get; set; }

        public int SortNo { get; set; }

        public bool IsHidden { get; set; }

        public List<TablePackageItemRecord> Items { get; set; } = new List<TablePackageItemRecord>();

        public System.DateTime? PlannedCompletionDate { get; set; }
    }

    /// <summary>A template table of a package: an official node, or a self-built one (OfficialMb false).</summary>
    public class TablePackageItemRecord
    {
        public bool OfficialMb { get; set; }

        public long MbNodeId { get; set; }

        public string MbFolderName { get; set; }
    }
}
