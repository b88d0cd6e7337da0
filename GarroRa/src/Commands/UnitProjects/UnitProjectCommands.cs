using System;
using GarroRa.Models;

// The commands that change the open unit project.
namespace GarroRa.Commands.UnitProjects
{
    /// <summary>Makes a new table in the unit project from the content the function gives.</summary>
    public class ShowAddTableCommand
    {
        public Func<byte[]> GetCellDataFunc { get; set; }

        public bool FillAllProjectInfo { get; set; }

        /// <summary>The template node the table comes from; null (an example): the node whose examples LiForm shows.</summary>
        public UniteMbNodeModel MbNode { get; set; }
    }
}
