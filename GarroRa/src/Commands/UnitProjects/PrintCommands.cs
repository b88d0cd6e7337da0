using System.Collections.Generic;
using GarroRa.Forms.Common;
using GarroRa.Models;

// What printing and export ask of the open unit project.
namespace GarroRa.Commands.UnitProjects
{
    /// <summary>The ledger (表格台账) over the unit project's tables made from the template; the WBS pane opens it.</summary>
    public class ShowExportSummaryCommand
    {
        public long MbNodeId { get; set; }

        public bool OfficialMb { get; set; }
    }

    /// <summary>The unit project's pane answers with its tree for PrintForm2, each table with its three cell contents.</summary>
    public class GetPrintNodesCommand
    {
        public List<PrintForm2.NodeModel> ReturnNodes { get; set; }
    }

    /// <summary>The unit project's pane reloads its tree (after printing marks tables printed).</summary>
    public class ReloadDataCommand
    {
    }

    /// <summary>A table of the unit project by its id.</summary>
    public class GetInfoModelCommand
    {
        public long InfoId { get; set; }

        public InfoModel ReturnInfo { get; set; }
    }
}

namespace GarroRa.Commands.Apis.Info
{
    /// <summary>The text of the QR code stamped on a printed table's sheets; null or empty: no stamp.</summary>
    public class GetQrCodeContentCommand
    {
        public long InfoId { get; set; }

        public InfoCellFileType CellFileType { get; set; }

        public bool IsPrintModal { get; set; }

        public string ReturnContent { get; set; }
    }

    /// <summary>The XML template a table exports by (ExportXmlDialog), by its id.</summary>
    public class GetXmlTemplateCommand
    {
        public long Id { get; set; }

        public string ReturnContent { get; set; }
    }

    /// <summary>Marks a table printed (or not).</summary>
    public class UpdatePrintStateCommand
    {
        public long Id { get; set; }

        public bool Printed { get; set; }
    }
}
