/*
 * Holds what the user entered on the report page. This is a list of named capacities with values,
 * and per project its number, point count, a design value or per-point design values, a name
 * suffix, and a deviation setting with the text shown for it.
 */
using System.Collections.Generic;
using BraroRia.Models;

namespace BraroRia.GongLus.UserDatas
{
    /// <summary>What the user entered on the report page, kept in the report sheet's cell.</summary>
    public class BaoGaoDangDataModel
    {
        public List<CapacityDataModel> Capacities { get; set; }

        public List<ProjectDataModel> ProjectDatas { get; set; }

        public class CapacityDataModel
        {
            public string Name { get; set; }

            public double Value { get; set; }
        }

        public class ProjectDataModel
        {
            public string Number { get; set; }

            public int Amount { get; set; }

            public double? DesignValue { get; set; }

            public List<double?> DesignValues { get; set; }

            public string NameSuffix { get; set; }

            public RandomSetting UserRandomSetting { get; set; }

            public string UserRandomText { get; set; }
        }
    }
}
