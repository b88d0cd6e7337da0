using System.Collections.Generic;
using System.Text;
using AxCELL50LibU;
using NortaNia.Models;

namespace NYAppCell.Links
{
    /// <summary>
    /// The links of a table's cells, kept in the workbook's string variable "LinkNotes", a line
    /// "sheet,col,row=note" each. They are kept by sheet index, which the control does not move
    /// when sheets are added or deleted: the table's host moves them on its sheet events.
    /// </summary>
    public static class LinkUtils
    {
        public const string LinksVarName = "LinkNotes";

        public static List<LinkModel> GetCellLinkModels(this AxCell cell)
        {
            var links = new List<LinkModel>();
            string text = null;
            if (!cell.GetStringVar(LinksVarName, ref text) || string.IsNullOrEmpty(text))
            {
                return links;
            }
            foreach (var line in text.Split('\n'))
            {
                var parts = line.Split(new[] { '=' }, 2);
                var place = parts[0].Split(',');
                int sheet, col, row;
                if (parts.Length == 2 && place.Length == 3 && int.TryParse(place[0], out sheet) && int.TryParse(place[1], out col) && int.TryParse(place[2], out row))
                {
                    links.Add(new LinkModel { Sheet = sheet, Col = col, Row = row, Note = parts[1] });
                }
            }
            return links;
        }

        /// <summary>The links in place of the table's; an empty list clears them.</summary>
        public static void SetCellLinkModels(this AxCell cell, List<LinkModel> links)
        {
            var text = new StringBuilder();
            foreach (var link in links)
            {
                text.Append(text.Length > 0 ? "\n" : "").Append(link.Sheet).Append(',').Append(link.Col).Append(',').Append(link.Row).Append('=').Append(link.Note);
            }
            cell.DefineStringVar(LinksVarName, text.ToString());
        }

        /// <summary>The cell's link, or null.</summary>
        public static LinkModel GetCellLinkModel(this AxCell cell, CellPosition position)
        {
            return GetCellLinkModels(cell).Find(m => m.Sheet == position.Sheet && m.Col == position.Col && m.Row == position.Row);
        }

        public static LinkModel GetCellLinkModel(this AxCell cell, int col, int row, int sheet)
        {
            return GetCellLinkModel(cell, new CellPosition { Col = col, Row = row, Sheet = sheet });
        }

        /// <summary>The cell's link in place of its own; null removes it.</summary>
        public static void SetLinkModel(this AxCell cell, CellPosition position, LinkModel link)
        {
            var links = GetCellLinkModels(cell);
            links.RemoveAll(m => m.Sheet == position.Sheet && m.Col == position.Col && m.Row == position.Row);
            if (link != null)
            {
                links.Add(new LinkModel { Sheet = position.Sheet, Col = position.Col, Row = position.Row, Note = link.Note });
            }
            SetCellLinkModels(cell, links);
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

        /// <summary>Drops the links of the sheet.</summary>
        public static void ClearSheetLink(this AxCell cell, int sheet)
        {
            var links = GetCellLinkModels(cell);
            if (links.RemoveAll(m => m.Sheet == sheet) > 0)
            {
                SetCellLinkModels(cell, links);
            }
        }

        /// <summary>The links of sheets fromSheet to toSheet (both included) go one sheet forward, after a sheet before them was deleted.</summary>
        public static void MoveSheetLinkVarForward(this AxCell cell, int fromSheet, int toSheet)
        {
            var links = GetCellLinkModels(cell);
            var moved = false;
            foreach (var link in links)
            {
                if (link.Sheet >= fromSheet && link.Sheet <= toSheet)
                {
                    link.Sheet--;
                    moved = true;
                }
            }
            if (moved)
            {
                SetCellLinkModels(cell, links);
            }
        }

        /// <summary>The sheet toSheet gets the links of fromSheet (a copied sheet), in place of its own.</summary>
        public static void CopySheetVar(this AxCell cell, int fromSheet, int toSheet)
        {
            var links = GetCellLinkModels(cell);
            links.RemoveAll(m => m.Sheet == toSheet);
            foreach (var link in links.FindAll(m => m.Sheet == fromSheet))
            {
                links.Add(new LinkModel { Sheet = toSheet, Col = link.Col, Row = link.Row, Note = link.Note });
            }
            SetCellLinkModels(cell, links);
        }
    }
}
