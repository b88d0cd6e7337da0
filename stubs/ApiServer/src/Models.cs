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

        public List<BaoYanDanRecord> BaoYanDans { get; set; } = new List<BaoYanDanRecord>();

        /// <summary>The project-information items a cell can be linked to (工程信息: Id, ParentId, Name).</summary>
        public List<LinkRecord> Links { get; set; } = new List<LinkRecord>();

        public List<XmlTemplateRecord> XmlTemplates { get; set; } = new List<XmlTemplateRecord>();

        public List<CompanyRecord> Companys { get; set; } = new List<CompanyRecord>();

        public List<ArchiveCategoryRecord> ArchiveCategories { get; set; } = new List<ArchiveCategoryRecord>();

        public List<SignSettingRecord> SignSettings { get; set; } = new List<SignSettingRecord>();

        public List<SubmissionRecord> Submissions { get; set; } = new List<SubmissionRecord>();

        public List<LinkValueRecord> LinkValues { get; set; } = new List<LinkValueRecord>();

        /// <summary>The projects' work-process packages; those of project 0 are the official store's.</summary>
        public List<TablePackageRecord> TablePackages { get; set; } = new List<TablePackageRecord>();

        public List<AxisRecord> Axes { get; set; } = new List<AxisRecord>();

        public List<OfficialBaoYanDanRecord> OfficialBaoYanDans { get; set; } = new List<OfficialBaoYanDanRecord>();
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

        /// <summary>The XML template its tables are exported and submitted by.</summary>
        public long? XmlTemplateId { get; set; }
    }

    public class MbExampleRecord
    {
        public long Id { get; set; }

        public long MbNodeId { get; set; }

        public string Title { get; set; }

        public long CellInfoId { get; set; }
    }

    /// <summary>A node of a tree of self-built templates.</summary>
    public interface ITreeRecord
    {
        long Id { get; }

        long? ParentId { get; set; }

        int SortNo { get; set; }
    }

    public class SelfMbNodeRecord : ITreeRecord
    {
        public long Id { get; set; }

        public long ProjectId { get; set; }

        public long? ParentId { get; set; }

        public string Title { get; set; }

        public string TableName { get; set; }

        public string TableNumber { get; set; }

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

        public bool Printed { get; set; }

        public long? XmlTemplateId { get; set; }

        /// <summary>0 not submitted, 1 signing, 2 archived.</summary>
        public int State { get; set; }

        /// <summary>The package the table was made from, if any.</summary>
        public long? TablePackageId { get; set; }

        /// <summary>The part (部位) the table was made for, if any.</summary>
        public string PartName { get; set; }
    }

    /// <summary>An XML template of tables: XML with {{NAME}} placeholders.</summary>
    public class XmlTemplateRecord
    {
        public long Id { get; set; }

        public string Content { get; set; }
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

    /// <summary>A self-built 报验单 template: Type 0 folder, 1 table.</summary>
    public class BaoYanDanRecord : ITreeRecord
    {
        public long Id { get; set; }

        public long ProjectId { get; set; }

        public long? ParentId { get; set; }

        public int Type { get; set; }

        public string Title { get; set; }

        public int SortNo { get; set; }

        public long? CellCloudFileId { get; set; }
    }

    /// <summary>A company of a project that signs tables; CompanyType is the role (1 建设 … 5 设计).</summary>
    public class CompanyRecord
    {
        public long Id { get; set; }

        public long ProjectId { get; set; }

        public int CompanyType { get; set; }

        public string CompanyName { get; set; }
    }

    public class ArchiveCategoryRecord
    {
        public long Id { get; set; }

        public long? ParentId { get; set; }

        public string Name { get; set; }

        public string Code { get; set; }
    }

    /// <summary>A table's signing: the companies by their order and the archive category.</summary>
    public class SignSettingRecord
    {
        public long InfoId { get; set; }

        public List<SignFlowItem> SignList { get; set; } = new List<SignFlowItem>();

        public ArchiveCategoryItem ArchiveCategory { get; set; } = new ArchiveCategoryItem();

        public class SignFlowItem
        {
            public long CompanyId { get; set; }

            public int SignOrder { get; set; }
        }

        public class ArchiveCategoryItem
        {
            public string Code { get; set; }

            public string Name { get; set; }

            public string Path { get; set; }
        }
    }

    /// <summary>A table submitted for archiving, with the signers and category it went with.</summary>
    public class SubmissionRecord
    {
        public long Id { get; set; }

        public long InfoId { get; set; }

        public bool IsSubmitFlow { get; set; }

        public string ArchiveCode { get; set; }

        public List<SignSettingRecord.SignFlowItem> SignList { get; set; }

        public string TbXml { get; set; }

        public System.DateTime Time { get; set; }
    }

    /// <summary>A node of the link dictionary; the Id's first letter is its group (a 工程概况, b 验收结论, d 分部信息).</summary>
    public class LinkRecord
    {
        public string Id { get; set; }

        public string ParentId { get; set; }

        public string Name { get; set; }
    }

    public class LinkValueRecord
    {
        public long UnitProjectId { get; set; }

        public string LinkId { get; set; }

        public string Content { get; set; }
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

    public class AxisRecord
    {
        public long AxisId { get; set; }

        public long UnitProjectId { get; set; }

        public string AxisName { get; set; }

        public List<string> AxisItems { get; set; } = new List<string>();
    }

    /// <summary>An official 报验单 (national, or provincial with "(省份)" before its title) or a folder (no cell file).</summary>
    public class OfficialBaoYanDanRecord
    {
        public string Id { get; set; }

        public string ParentId { get; set; }

        public string Title { get; set; }

        public long? CellFileId { get; set; }
    }
}
