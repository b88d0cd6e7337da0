using AxCELL50LibU;
using Newtonsoft.Json;

namespace NYAppCell.BaoYan.Models
{
    /// <summary>
    /// How a 报验单's work name (the cell linked e902) is filled, by formType: the work name, then
    /// the part or the table name, then additional content. Kept as JSON in the workbook's string
    /// variable "BydWorkNameSettings".
    /// </summary>
    public class BydWorkNameDataSettings
    {
        public const string VarName = "BydWorkNameSettings";

        public WorkNameSettingFormType formType { get; set; }

        public string WorkName { get; set; }

        public string PartName { get; set; }

        public string TableName { get; set; }

        public string AdditionalContent { get; set; }

        public string GetText()
        {
            var middle = formType == WorkNameSettingFormType.WorkNameWithPartName ? PartName
                : formType == WorkNameSettingFormType.WorkNameWithTableName ? TableName : null;
            return (WorkName ?? string.Empty) + (middle ?? string.Empty) + (AdditionalContent ?? string.Empty);
        }

        /// <summary>The settings kept in the cell, or null.</summary>
        public static BydWorkNameDataSettings GetBaoYanSettingFromCell(AxCell cell)
        {
            string text = null;
            return cell.GetStringVar(VarName, ref text) && !string.IsNullOrEmpty(text)
                ? JsonConvert.DeserializeObject<BydWorkNameDataSettings>(text) : null;
        }

        public void ResaveThisBaoYanSettings2Cell(AxCell cell)
        {
            cell.DefineStringVar(VarName, JsonConvert.SerializeObject(this));
        }
    }
}
