namespace NYAppCommon.Models
{
    /// <summary>An axis (轴线) of the unit project: a name and, in the editions, its items.</summary>
    public class AxisModel
    {
        public string AxisName { get; set; }
    }

    public class AddAxisModel
    {
    }

    public class DeleteAxisModel
    {
    }

    public class UpdateAxisModel
    {
    }

    /// <summary>What the user typed for a new axis.</summary>
    public class InputAxisData
    {
        public string AxisName { get; set; }
    }
}
