using AxCELL50LibU;
using BraroRia.GongLus;
using BraroRia.GongLus.UserDatas;
using NortaNia;
using NortaNia.Models;
using SyroRex.Exceptions;
using SyroRex.Utils;

namespace BraroRia.Utils
{
    /// <summary>
    /// The highway data a report sheet keeps inside its cell: each as JSON in a cell that a cell
    /// variable names, in a column of width 0 after the last column of the first sheet, so it is
    /// neither seen nor printed and travels with the cell's content.
    /// </summary>
    public static class GongLuUtils
    {
        /// <summary>The setting, put in by the report sheet's template.</summary>
        public const string BaoGaoDangVarName = "GongLu.BaoGaoDang";

        private const string UserDataVarName = "GongLu.UserData";

        private const string UserValueDataVarName = "GongLu.UserValueData";

        private static string GetText(AxCell cell, string name)
        {
            var position = cell.GetCellPositionByCellVar(name);

            return position == null ? null : cell.GetCellString(position);
        }

        private static void SaveText(AxCell cell, string name, string text)
        {
            var position = cell.GetCellPositionByCellVar(name);

            if (position == null)
            {
                var col = cell.GetCols(0);

                cell.SetCols(col + 1, 0);
                cell.SetColWidth(0, 0, col, 0);

                position = new CellPosition { Col = col, Row = 1, Sheet = 0 };

                cell.DefineCellVar(name, position);
            }

            cell.SetCellString(position, text);
        }

        public static bool CheckIsBaoGaoDang(AxCell cell)
        {
            return cell.GetCellPositionByCellVar(BaoGaoDangVarName) != null;
        }

        /// <summary>The setting; where the cell has none, null, or a BizException when throwIfNone.</summary>
        public static BaoGaoDangModel GetBaoGaoDang(AxCell cell, bool throwIfNone)
        {
            var setting = JsonUtils.DeserializeObject<BaoGaoDangModel>(GetText(cell, BaoGaoDangVarName));

            if (setting == null && throwIfNone)
            {
                throw new BizException("未包含公路报告单设置");
            }

            return setting;
        }

        public static BaoGaoDangDataModel GetBaoGaoDangUserData(AxCell cell)
        {
            return JsonUtils.DeserializeObject<BaoGaoDangDataModel>(GetText(cell, UserDataVarName));
        }

        public static void SaveBaoGaoDangUserData(AxCell cell, BaoGaoDangDataModel data)
        {
            SaveText(cell, UserDataVarName, data.SerializeObject());
        }

        public static BaoGaoDangValueDataModel GetBaoGaoDangUserValueData(AxCell cell)
        {
            return JsonUtils.DeserializeObject<BaoGaoDangValueDataModel>(GetText(cell, UserValueDataVarName));
        }

        public static void SaveBaoGaoDangUserValueData(AxCell cell, BaoGaoDangValueDataModel data)
        {
            SaveText(cell, UserValueDataVarName, data.SerializeObject());
        }
    }
}
