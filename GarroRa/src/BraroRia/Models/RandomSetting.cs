namespace BraroRia.Models
{
    /// <summary>
    /// The allowed deviation of a measured value from its design value: a value passes when it lies
    /// between design value + Min and design value + Max (both in percent of the design value when
    /// IsPercenty). A missing bound counts as 0.
    /// </summary>
    public class RandomSetting
    {
        public bool IsPercenty { get; set; }

        public double? Min { get; set; }

        public double? Max { get; set; }
    }
}
