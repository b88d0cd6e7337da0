using System;
using AxCELL50LibU;
using NortaNia.Models;

// The links of a table's cells (LinkHandlers).
namespace NYAppCell.Commands.Links
{
    /// <summary>Links every cell of the area to the item LinkNodeCode.</summary>
    public class SetLinkToCellAreaCommand
    {
        public AxCell Cell { get; set; }

        public string LinkNodeCode { get; set; }

        public CellArea Area { get; set; }
    }

    public class ClearLinkToCellCommand
    {
        public AxCell Cell { get; set; }

        public CellArea Area { get; set; }
    }

    public class ClearAllLinkToCellCommand
    {
        public AxCell Cell { get; set; }
    }

    /// <summary>
    /// Writes each linked cell's value, GetLinkFirstValueFunc(link code), where it gives one: into
    /// every linked cell when AllFill, else only into the empty ones.
    /// </summary>
    public class FillLinkDefaultContentCommand
    {
        public AxCell Cell { get; set; }

        public bool AllFill { get; set; }

        public Func<string, string> GetLinkFirstValueFunc { get; set; }
    }
}
