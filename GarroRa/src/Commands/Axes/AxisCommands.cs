/*
 * Carriers for a unit project's axes on the web service. They read the axes, add a named axis and
 * return its new id, delete an axis, and replace an axis's item names.
 */
using System.Collections.Generic;
using GarroRa.Forms.Common;

// The unit project's axes (轴线) on the web service.
namespace GarroRa.Commands.Axes
{
    public class GetAxesCommand
    {
        public long UnitProjectId { get; set; }

        public List<AxesManageForm4CloudEdition.AxisModel4CloudEdition> ReturnAxes { get; set; }
    }

    public class AddAxisCommand
    {
        public long UnitProjectId { get; set; }

        public string AxisName { get; set; }

        public long ReturnAxisId { get; set; }
    }

    public class DeleteAxisCommand
    {
        public long AxisId { get; set; }
    }

    /// <summary>Replaces the axis's items.</summary>
    public class UpdateAxisCommand
    {
        public long AxisId { get; set; }

        public List<string> AxisItemNames { get; set; }
    }
}
