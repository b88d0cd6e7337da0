namespace BraroRia.GongLus
{
    /// <summary>How a capacity gives a project's count of measuring points.</summary>
    public enum AmountSettingType
    {
        /// <summary>A fixed count (Amount).</summary>
        ConstAmount = 0,

        /// <summary>Multiple × capacity, raised to MinAmount where that is set.</summary>
        Multiple = 1,

        /// <summary>One point for each unit of the capacity.</summary>
        Tally = 2,

        /// <summary>One point for each Amount of the capacity (or part of it).</summary>
        Between = 3
    }
}
