using System;

// What the main window and the panes tell everyone.
namespace GarroRa.Events.Mains
{
    public class RefreshDataEvent
    {
        public enum ViewMode
        {
            Package,
            Mb
        }

        public ViewMode Mode { get; set; }
    }

    /// <summary>Ctrl+F in the main window: the active pane opens its search.</summary>
    public class OpenSearchFormEvent
    {
        public enum ViewMode
        {
            Package,
            Mb
        }

        public ViewMode Mode { get; set; }
    }
}

namespace GarroRa.Events.UnitProjects
{
    public class OpenUnitProjectEvent
    {
        public long UnitProjectId { get; set; }

        public string UnitProjectName { get; set; }
    }

    /// <summary>Tables were made from templates or deleted: the counts of used templates changed.</summary>
    public class ChangeMbUsedCountEvent
    {
    }
}

namespace GarroRa.Events.Lis
{
    /// <summary>The examples pane shows this many examples.</summary>
    public class LoadLiEvent
    {
        public int LiAmount { get; set; }

        public DateTime DateTime { get; set; }
    }
}
