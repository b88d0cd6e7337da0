using NortaNia.Models;

namespace BraroRia.Models
{
    /// <summary>The cells of the report sheet that hold a project's measured values.</summary>
    public class RandomArea : CellArea
    {
    }
}
