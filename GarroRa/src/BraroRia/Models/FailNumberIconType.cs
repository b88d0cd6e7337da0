namespace BraroRia.Models
{
    /// <summary>The mark written after a measured value outside the allowed deviation (the setting FailNumberIcon).</summary>
    public enum FailNumberIconType
    {
        None = 0,

        /// <summary>○</summary>
        Circle = 1,

        /// <summary>△</summary>
        Triangle = 2
    }
}
