using System.Collections.Generic;
using GarroRa.Forms.Common;
using GarroRa.Models;

// The custom-project pane's import of tables.
namespace GarroRa.Commands.CustomProjects
{
    /// <summary>Opens the import of tables into the custom-project folder ImportID.</summary>
    public class ImportCommand
    {
        public long ImportID { get; set; }
    }

    /// <summary>The nodes chosen in the import, parents before children, for the custom-project pane's current node.</summary>
    public class ImportDataCommand
    {
        public List<CustomProjectModel> CustomProjectModelList { get; set; }
    }

    /// <summary>
    /// The tables of the unit project that can go into the custom-project tree: under the template
    /// folders they were made from, each table a leaf with its cell files.
    /// </summary>
    public class GetImportTemplateNodesCommand
    {
        public List<ImportTemplateForm.NodeModel> ReturnNodes { get; set; }
    }
}
