// The local cache of official template cells, by cell id; the cells are stored encrypted.
namespace GarroRa.Commands.MbCells
{
    /// <summary>ReturnCellData stays null when the cell is not cached.</summary>
    public class GetCellCommand
    {
        public long CellInfoId { get; set; }

        public byte[] ReturnCellData { get; set; }
    }

    public class SaveCellCommand
    {
        public long CellInfoId { get; set; }

        public byte[] CellData { get; set; }
    }
}
