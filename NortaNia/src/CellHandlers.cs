using AxCELL50LibU;
using NortaNia.Models;

namespace NortaNia
{
    /// <summary>
    /// Event handlers shared by the forms that host a cell.
    /// </summary>
    public class CellHandlers
    {
        private readonly AxCell _cell;

        public CellHandlers(AxCell cell)
        {
            _cell = cell;
        }

        /// <summary>
        /// Check boxes in one row act as one choice: checking one clears the other check boxes of
        /// that row.
        /// </summary>
        public void Cell_CheckCellChanged_CheckOneInRow(object sender, _DCell2000Events_CheckCellChangedEvent e)
        {
            int sheet = _cell.GetCurSheet();
            if (_cell.GetCellDouble(e.col, e.row, sheet) == 0)
                return;
            int cols = _cell.GetCols(sheet);
            for (int col = 1; col < cols; col++)
            {
                if (col != e.col && _cell.GetCellType(col, e.row, sheet) == (int)CellType.CheckBox && _cell.GetCellDouble(col, e.row, sheet) != 0)
                    _cell.SetCellDouble(col, e.row, sheet, 0);
            }
        }
    }
}
