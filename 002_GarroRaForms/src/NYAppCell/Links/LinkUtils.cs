using System.Collections.Generic;
using AxCELL50LibU;
using NortaNia.Models;

namespace NYAppCell.Links
{
    /// <summary>A cell's link is its link code, kept as the cell's note.</summary>
    public static partial class LinkUtils
    {
        /// <summary>Every linked cell of every sheet, sheet by sheet, row by row.</summary>
        public static List<LinkModel> GetCellLinkModels(this AxCell cell)
        {
            var links = new List<LinkModel>();
            for (int sheet = 0; sheet < cell.GetTotalSheets(); sheet++)
            {
                for (int row = 1; row < cell.GetRows(sheet); row++)
                {
                    for (int col = 1; col < cell.GetCols(sheet); col++)
                    {
                        var note = cell.GetCellNote(col, row, sheet);
                        if (!string.IsNullOrEmpty(note))
                        {
                            links.Add(new LinkModel { Note = note, Col = col, Row = row, Sheet = sheet });
                        }
                    }
                }
            }
            return links;
        }

        public static void SetLinkModel(this AxCell cell, CellPosition position, LinkModel link)
        {
            cell.SetCellNote(position.Col, position.Row, position.Sheet, link?.Note);
        }

        /// <summary>The text of the first cell linked with the code that has any; null when none has.</summary>
        public static string GetFirstContentByLinkCode(this AxCell cell, string code)
        {
            foreach (var link in cell.GetCellLinkModels())
            {
                var text = link.Note == code ? cell.GetCellString(link.Col, link.Row, link.Sheet) : null;
                if (!string.IsNullOrEmpty(text))
                {
                    return text;
                }
            }
            return null;
        }
    }
}
