namespace BraroRia.Models
{
    /// <summary>The order a project's measured values fill its area of the report sheet.</summary>
    public enum ValueAreaType
    {
        /// <summary>Row by row, each from left to right.</summary>
        Row = 0,

        /// <summary>Column by column, each from top to bottom.</summary>
        Column = 1
    }
}
