using System.Collections.Generic;
using BraroRia.Models;

namespace BraroRia.GongLus.UserDatas
{
    /// <summary>The measured values a report sheet was built with, kept in its cell for the evaluation table.</summary>
    public class BaoGaoDangValueDataModel
    {
        public List<ProjectDataModel> Projects { get; set; }

        public class ProjectDataModel
        {
            public string Number { get; set; }

            public ValueAreaType ValueAreaType { get; set; }

            public RandomSetting RandomSetting { get; set; }

            public RandomArea RandomArea { get; set; }

            public List<ValueModel> Values { get; set; }
        }

        public class ValueModel
        {
            /// <summary>Null where no value was filled in.</summary>
            public double? Value { get; set; }

            public bool OverProof { get; set; }

            public double DesignValue { get; set; }
        }
    }
}
