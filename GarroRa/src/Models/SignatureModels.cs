using System.Collections.Generic;
using System.ComponentModel;

namespace GarroRa.Models
{
    /// <summary>Where a table of the unit project stands in submitting for archiving.</summary>
    public enum InfoState
    {
        [Description("未提交")]
        NotSubmitted = 0,
        [Description("签章中")]
        Signing = 1,
        [Description("已归档")]
        Archived = 2
    }

    /// <summary>The role a company signs in.</summary>
    public enum CompanyType
    {
        [Description("建设单位")]
        JianShe = 1,
        [Description("监理单位")]
        JianLi = 2,
        [Description("施工单位")]
        ShiGong = 3,
        [Description("勘察单位")]
        KanCha = 4,
        [Description("设计单位")]
        SheJi = 5
    }

    /// <summary>A company of the project that can sign tables.</summary>
    public class CompanyModel
    {
        public long Id { get; set; }

        public CompanyType CompanyType { get; set; }

        public string CompanyName { get; set; }
    }

    /// <summary>A category of the archive catalogue; Code is what a table is filed under.</summary>
    public class ArchiveCategoryModel
    {
        public long Id { get; set; }

        public long? ParentId { get; set; }

        public string Name { get; set; }

        public string Code { get; set; }
    }

    /// <summary>A table's signing: the companies in their order, and the archive category.</summary>
    public class SignSettingModel
    {
        public List<SignFlowItemModel> SignList { get; set; } = new List<SignFlowItemModel>();

        public ArchiveCategoryModel ArchiveCategory { get; set; } = new ArchiveCategoryModel();

        public class SignFlowItemModel
        {
            public long CompanyId { get; set; }

            public int SignOrder { get; set; }
        }

        public class ArchiveCategoryModel
        {
            public string Code { get; set; }

            public string Name { get; set; }

            /// <summary>The names from the top category down, joined by "/".</summary>
            public string Path { get; set; }
        }
    }
}
