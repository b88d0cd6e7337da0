using System.Collections.Generic;
using GarroRa.Models;

// The WBS pane's import of tables.
namespace GarroRa.Commands.Wbs
{
    /// <summary>Opens the import of tables into the WBS folder ImportId (null: the top).</summary>
    public class ImportWbsCommand
    {
        public long? ImportId { get; set; }
    }

    /// <summary>The nodes chosen in the import, parents before children, for the WBS pane's current node.</summary>
    public class ImportDataCommand
    {
        public List<WbsModel> WbsNodes { get; set; }
    }
}
