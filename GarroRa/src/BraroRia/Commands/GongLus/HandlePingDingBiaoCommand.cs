/*
 * Carries what filling an evaluation table needs: the sheet control to write into, the marker
 * style for out-of-range values, and per project its number, design value, name suffix, deviation
 * text and measured value cells.
 */
using System.Collections.Generic;
using AxCELL50LibU;
using BraroRia.Models;

namespace BraroRia.Commands.GongLus
{
    /// <summary>Fills an evaluation table from the values of a report sheet.</summary>
    public class HandlePingDingBiaoCommand
    {
        public AxCell Cell { get; set; }

        public FailNumberIconType FailNumberIconType { get; set; }

        public List<ProjectValuesModel> ProjectValues { get; set; }

        public class ProjectValuesModel
        {
            public string Number { get; set; }

            public double? DesignValue { get; set; }

            public string NameSuffix { get; set; }

            /// <summary>The allowed deviation as the table shows it.</summary>
            public string RandomText { get; set; }

            public bool IsPercentyRandom { get; set; }

            public List<ValueCellModel> ValueCells { get; set; }
        }

        public class ValueCellModel
        {
            public double? Value { get; set; }

            public double DesignValue { get; set; }

            /// <summary>
            /// Marks a value outside its deviation bounds. The handler adds the icon to it and
            /// leaves it out of the pass count.
            /// </summary>
            public bool OverProof { get; set; }
        }
    }
}
