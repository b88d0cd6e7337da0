using System.Collections.Generic;
using GarroRa.Forms.Common;

// What the WBS pane's import of tables shows.
namespace GarroRa.Commands.Wbs
{
    /// <summary>
    /// The tables of the unit project that can go into its WBS tree: under the template folders they
    /// were made from, each table a leaf whose InfoId is the table's id.
    /// </summary>
    public class GetImportWbsMbNodesCommand
    {
        public List<ImportWbsMbForm.NodeModel> ReturnNodes { get; set; }
    }
}
