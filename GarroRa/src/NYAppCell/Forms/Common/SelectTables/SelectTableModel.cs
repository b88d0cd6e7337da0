using SyroRex.Delegates;

namespace NYAppCell.Forms.Common.SelectTables
{
    /// <summary>
    /// An official (national or provincial) 报验单 of the choosing dialog: a folder or a table whose
    /// content GetCellFunc gives. A provincial table's title starts with its province in brackets.
    /// </summary>
    public class SelectTableModel
    {
        public string Id { get; set; }

        public string ParentId { get; set; }

        public string Title { get; set; }

        /// <summary>The title shown: a provincial table's without its province.</summary>
        public string RealTableName { get; set; }

        public bool isProvinceStandard { get; set; }

        public string ProvinceStandard { get; set; }

        public bool IsFolder { get; set; }

        public XFunc<byte[]> GetCellFunc { get; set; }
    }
}
