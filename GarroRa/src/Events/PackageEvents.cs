using System;
using GarroRa.Models;

// What the package pane and the main window tell about packages.
namespace GarroRa.Events.Packages
{
    /// <summary>The package pane opened a package (and table), or none (Package null).</summary>
    public class ChangePackageNodeEvent
    {
        public DateTime DateTime { get; set; }

        public TablePackageModel Package { get; set; }

        public UniteMbNodeModel MbNode { get; set; }
    }

    /// <summary>Tables were made from packages or deleted: the counts of used packages changed.</summary>
    public class ChangeTablePackageUsedCountEvent
    {
    }
}
