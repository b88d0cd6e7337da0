using AxCELL50LibU;
using NYAppCell.BaoYan.Models;
using SyroRex.Delegates;

namespace NYAppCommon.Commands.Cells
{
    /// <summary>Today's date into the table's date cells (linked e1 or e13).</summary>
    public class FillDateTimeCommand
    {
        public AxCell Cell { get; set; }
    }

    /// <summary>The part (部位) into the cells linked with the part code; nothing when PartName is empty.</summary>
    public class FillPartNameCommand
    {
        public AxCell Cell { get; set; }

        public string PartName { get; set; }
    }

    /// <summary>
    /// The 报验单's table name (e901) and work name (e902) from the given settings; a table-name
    /// cell without settings gets TableTitle when FillTableTitle.
    /// </summary>
    public class FillBydInfoCommand
    {
        public AxCell Cell { get; set; }

        public BydTableNameDataSettings BydTableNameDataSettingsModel { get; set; }

        public BydWorkNameDataSettings BydWorkNameDataSettingsModel { get; set; }

        public bool FillTableTitle { get; set; }

        public string TableTitle { get; set; }
    }

    /// <summary>The older fill, by the BaoYanModel kept in the cell: table name and part with their suffixes.</summary>
    public class FillBaoYanInfoCommand
    {
        public AxCell Cell { get; set; }

        public XFunc<string> GetPartFunc { get; set; }

        public XFunc<string> GetTableNameFunc { get; set; }
    }

    /// <summary>The settings kept in the cell, else ones made from the table's part and name.</summary>
    public class CreateBydDefaultDataSettingsViaDataCommand
    {
        public DefaultDataFromParm ParamModel { get; set; }

        public ResultModel ReturnResult { get; set; }

        public class DefaultDataFromParm
        {
            public AxCell Cell { get; set; }

            public string PartNameFromInfo { get; set; }

            public string FbfxNameFromInfo { get; set; }
        }

        public class ResultModel
        {
            public BydTableNameDataSettings BydTableNameDataSettings { get; set; }

            public BydWorkNameDataSettings BydWorkNameDataSettings { get; set; }
        }
    }
}
