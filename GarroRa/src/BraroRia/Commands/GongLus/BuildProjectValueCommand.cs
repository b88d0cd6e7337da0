using System.Collections.Generic;
using BraroRia.Models;

namespace BraroRia.Commands.GongLus
{
    /// <summary>Makes each project's measured values, one per point, within its deviation and the pass percent.</summary>
    public class BuildProjectValueCommand
    {
        public ConfigModel Config { get; set; }

        /// <summary>By project number.</summary>
        public Dictionary<string, ProjectInfoModel> ProjectInfos { get; set; }

        /// <summary>By project number, one value per point.</summary>
        public Dictionary<string, List<ValueModel>> ReturnProjectValues { get; set; }

        public class ConfigModel
        {
            /// <summary>The decimal digits where the allowed range is narrower than 2.</summary>
            public int Less2RandomDecimalDigits { get; set; }

            public int RandomDecimalDigits { get; set; }

            /// <summary>The share of points within the deviation, in percent, drawn between start and end.</summary>
            public double RandomPassPercentStart { get; set; }

            public double RandomPassPercentEnd { get; set; }

            /// <summary>False: the points are made without values, for the user to fill in.</summary>
            public bool FillRandom { get; set; }
        }

        public class ProjectInfoModel
        {
            public int Point { get; set; }

            public RandomSetting RandomSetting { get; set; }

            /// <summary>One per point.</summary>
            public List<double> DesignValues { get; set; }
        }

        public class ValueModel
        {
            public double? Value { get; set; }

            public bool OverProof { get; set; }

            public double DesignValue { get; set; }
        }
    }
}
