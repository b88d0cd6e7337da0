using System;
using System.Collections.Generic;
using GarroRa.Models;

// The commands of the examples pane (LiForm).
namespace GarroRa.Commands.Lis
{
    /// <summary>Shows the examples of a template table; ReceiveLiCellAction takes a loaded example.</summary>
    public class LoadDataCommand
    {
        public UniteMbNodeModel MbNode { get; set; }

        public Action<byte[]> ReceiveLiCellAction { get; set; }
    }

    /// <summary>Shares tables of the unit project as examples of their templates.</summary>
    public class AddSpaceSelfExampleCommand
    {
        public List<InfoModel> Infos { get; set; }
    }
}
