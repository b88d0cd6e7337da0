namespace NYAppCell.BaoYan.Models
{
    /// <summary>What a 报验单's work name (the e902 cell) is made of, and so which settings form edits it.</summary>
    public enum WorkNameSettingFormType
    {
        /// <summary>工程名称 and additional content</summary>
        WorkName = 0,
        /// <summary>工程名称, the part (部位) and additional content</summary>
        WorkNameWithPartName = 1,
        /// <summary>工程名称, the table name and additional content</summary>
        WorkNameWithTableName = 2
    }
}
