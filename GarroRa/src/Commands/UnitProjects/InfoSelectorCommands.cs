using System;
using System.Collections.Generic;
using GarroRa.Models;
using GarroRa.Models.UnitProjects;

// What the highway report builder (ParameterDesignForm) asks of the main window and the unit project's pane.
namespace GarroRa.Commands.UnitProjects
{
    /// <summary>
    /// Shows the table selector (InfoSelectorForm) without waiting: the submitted nodes go to
    /// NodesSubmitAction; ReturnInteractor's CloseAction closes it.
    /// </summary>
    public class ShowInfoSelectorCommand
    {
        public bool SingleMode { get; set; }

        public string FormTitle { get; set; }

        /// <summary>The package tab shows first, else the template tab.</summary>
        public bool FirstPackageMode { get; set; }

        public long? EnsureVisibleInfoId { get; set; }

        public List<long> CheckedInfoIds { get; set; }

        public Action<List<InfoSelectorNodeModel>> NodesSubmitAction { get; set; }

        public Interactor ReturnInteractor { get; set; }

        public class Interactor
        {
            public Action CloseAction { get; set; }
        }
    }

    /// <summary>The content of a table's file (table, 报验单 or original record), decrypted.</summary>
    public class GetInfoCellDataCommand
    {
        public long InfoId { get; set; }

        public long FileId { get; set; }

        public InfoCellFileType CellFileType { get; set; }

        public byte[] ReturnCellData { get; set; }
    }
}

namespace GarroRa.Commands.TablePackage
{
    /// <summary>The unit project's tables made from the package, one InfoPackageModel for each part.</summary>
    public class QueryInfoPackageCommand
    {
        public long TablePackageId { get; set; }

        public List<InfoPackageModel> ReturnValue { get; set; }
    }
}

namespace GarroRa.Commands.Mains
{
    /// <summary>Which of the template (模板) and package (工序) tabs was shown last.</summary>
    public class GetCurrentViewModeCommand
    {
        public ViewMode ReturnMode { get; set; }

        public enum ViewMode
        {
            Mb,
            Package
        }
    }
}
