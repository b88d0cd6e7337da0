using System.Collections.Generic;
using BraroRia.Models;
using NortaNia.Models;

namespace BraroRia.GongLus
{
    /// <summary>
    /// The setting a highway report sheet's template carries: the capacities the user enters and the
    /// projects measured, each with its capacity rules, allowed deviation and place on the sheet.
    /// </summary>
    public class BaoGaoDangModel
    {
        public List<CapacityModel> Capacities { get; set; }

        public List<ProjectModel> Projects { get; set; }

        public class CapacityModel
        {
            public string Name { get; set; }
        }

        public class ProjectModel
        {
            public string Number { get; set; }

            public string Name { get; set; }

            public string No { get; set; }

            public string ValueDescription { get; set; }

            /// <summary>The cell showing the name with the user's suffix; null: the name takes no suffix.</summary>
            public CellPosition NameSuffixPosition { get; set; }

            /// <summary>The cell showing the design value; null: none.</summary>
            public CellPosition DesignValuePosition { get; set; }

            /// <summary>The user sets the deviation; otherwise RandomSetting applies.</summary>
            public bool UserRandom { get; set; }

            public RandomSetting RandomSetting { get; set; }

            /// <summary>The rule of each capacity, by capacity name.</summary>
            public Dictionary<string, AmountSetting> CapacityAmountSettings { get; set; }

            public ValueAreaType ValueAreaType { get; set; }

            /// <summary>Where the measured values go; those beyond it go to sub-pages.</summary>
            public RandomArea RandomArea { get; set; }
        }
    }
}
