namespace NortaNia.Models
{
    /// <summary>A cell of the workbook: sheet from 0, column and row from 1 (0 is the label row/column).</summary>
    public class CellPosition
    {
        public int Col { get; set; }

        public int Row { get; set; }

        public int Sheet { get; set; }
    }
}
