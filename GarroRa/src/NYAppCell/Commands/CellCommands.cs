using AxCELL50LibU;

// The commands on a cell's content.
namespace NYAppCell.Commands.Common
{
    /// <summary>Writes the table's serial number into its table-number cell, or clears it (null).</summary>
    public class FillSerialNumberCommand
    {
        public AxCell Cell { get; set; }

        public int? SerialNumber { get; set; }
    }
}
