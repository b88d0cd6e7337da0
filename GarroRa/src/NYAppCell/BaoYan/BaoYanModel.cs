using AxCELL50LibU;
using Newtonsoft.Json;

namespace NYAppCell.BaoYan
{
    /// <summary>
    /// The older 报验单 setting: whether the table name (e901) and the work name (e902) are filled
    /// by the program, each with a suffix. Kept as JSON in the workbook's string variable "BaoYanSetting".
    /// </summary>
    public class BaoYanModel
    {
        public const string VarName = "BaoYanSetting";

        public bool TableNameAutoFill { get; set; }

        public string TableNameAutoFillSubffix { get; set; }

        public bool WorkNameAutoFill { get; set; }

        public string WorkNameAutoFillSubffix { get; set; }

        /// <summary>The setting kept in the cell, or null.</summary>
        public static BaoYanModel GetBaoYanSetting(AxCell cell)
        {
            string text = null;
            return cell.GetStringVar(VarName, ref text) && !string.IsNullOrEmpty(text)
                ? JsonConvert.DeserializeObject<BaoYanModel>(text) : null;
        }

        public static void SaveTableNameSetting(AxCell cell, bool autoFill, string subffix)
        {
            var model = GetBaoYanSetting(cell) ?? new BaoYanModel();
            model.TableNameAutoFill = autoFill;
            model.TableNameAutoFillSubffix = subffix;
            cell.DefineStringVar(VarName, JsonConvert.SerializeObject(model));
        }

        public static void SaveWorkNameSetting(AxCell cell, bool autoFill, string subffix)
        {
            var model = GetBaoYanSetting(cell) ?? new BaoYanModel();
            model.WorkNameAutoFill = autoFill;
            model.WorkNameAutoFillSubffix = subffix;
            cell.DefineStringVar(VarName, JsonConvert.SerializeObject(model));
        }
    }
}
