using System.Collections.Generic;
using AxCELL50LibU;

namespace NYAppCell.Links
{
    /// <summary>
    /// The links of a table. A linked cell holds a cell variable named "LINK_" + the link's Id; a
    /// link used in more cells of the table adds "#" and a number ("LINK_a01#2").
    /// </summary>
    public static class LinkUtils
    {
        public const string LinkVarPrefix = "LINK_";

        /// <summary>Every linked cell of the table, sheet by sheet, row by row.</summary>
        public static IEnumerable<LinkModel> GetCellLinkModels(AxCell cell)
        {
            var links = new List<LinkModel>();
            for (var sheet = 0; sheet < cell.GetTotalSheets(); sheet++)
            {
                for (var row = 1; row < cell.GetRows(sheet); row++)
                {
                    for (var col = 1; col < cell.GetCols(sheet); col++)
                    {
                        var name = cell.FindCellVar(col, row, sheet);
                        if (name == null || !name.StartsWith(LinkVarPrefix))
                            continue;
                        var end = name.IndexOf('#');
                        links.Add(new LinkModel { Col = col, Row = row, Sheet = sheet, Note = name.Substring(LinkVarPrefix.Length, (end < 0 ? name.Length : end) - LinkVarPrefix.Length) });
                    }
                }
            }
            return links;
        }
    }
}
