namespace NortaNia.Models
{
    /// <summary>A variable defined in the workbook: a named cell, area, number or text.</summary>
    public class VarInfo
    {
        public string Name { get; set; }

        public VarType Type { get; set; }
    }
}
