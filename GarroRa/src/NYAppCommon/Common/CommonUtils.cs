/*
 * Holds the date format used for date cells, and a calendar dialog that writes the chosen date
 * into a cell.
 */
using System;
using System.Windows.Forms;
using AxCELL50LibU;
using GarroRa.Forms.Common;
using NortaNia;
using NortaNia.Models;

namespace NYAppCommon.Common
{
    public static class CommonUtils
    {
        /// <summary>
        /// The year, then the month and the day without leading zeros, each followed by its Chinese
        /// unit character.
        /// </summary>
        public const string DateFormat = "yyyy年M月d日";

        /// <summary>A date chosen in the calendar goes into the cell as 2024年1月2日.</summary>
        public static void ShowDateSet(AxCell cell, CellPosition position)
        {
            using (var form = new SelectDateForm())
            {
                if (form.ShowDialog(cell.FindForm()) == DialogResult.OK)
                {
                    // Reads the chosen date from the dialog's Tag and then calls SaveEdit.
                    // Cancelling the dialog leaves the cell untouched.
                    cell.SetCellString(position, ((DateTime)form.Tag).ToString(DateFormat));
                    cell.SaveEdit();
                }
            }
        }
    }
}
