using AxCELL50LibU;
using Newtonsoft.Json;

namespace NYAppCell.BaoYan.Models
{
    /// <summary>
    /// How a 报验单's table name (the cell linked e901) is filled: the table name and additional
    /// content after it. Kept as JSON in the workbook's string variable "BydTableNameSettings".
    /// </summary>
    public class BydTableNameDataSettings
    {
        public const string VarName = "BydTableNameSettings";

        public string TableName { get; set; }

        public string AdditionalContent { get; set; }

        public string GetText()
        {
            return (TableName ?? string.Empty) + (AdditionalContent ?? string.Empty);
        }

        /// <summary>The settings kept in the cell, or null.</summary>
        public static BydTableNameDataSettings GetBaoYanSettingFromCell(AxCell cell)
        {
            string text = null;
            return cell.GetStringVar(VarName, ref text) && !string.IsNullOrEmpty(text)
                ? JsonConvert.DeserializeObject<BydTableNameDataSettings>(text) : null;
        }

        public void ResaveThisBaoYanSettings2Cell(AxCell cell)
        {
            cell.DefineStringVar(VarName, JsonConvert.SerializeObject(this));
        }
    }
}
