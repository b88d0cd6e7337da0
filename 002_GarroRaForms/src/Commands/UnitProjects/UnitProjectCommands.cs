using System;

// The commands that change the open unit project.
namespace GarroRa.Commands.UnitProjects
{
    /// <summary>Makes a new table in the unit project from the content the function gives.</summary>
    public class ShowAddTableCommand
    {
        public Func<byte[]> GetCellDataFunc { get; set; }

        public bool FillAllProjectInfo { get; set; }
    }
}
