// The local cache of self-built template cells, by cell file id (SelfMbCellHandlers).
namespace GarroRa.Commands.MbCellCache.SelfMbCells
{
    /// <summary>ReturnCellData stays null when the cell is not cached.</summary>
    public class GetCellCommand
    {
        public long CellFileId { get; set; }

        public byte[] ReturnCellData { get; set; }
    }

    public class SaveCellCommand
    {
        public long CellFileId { get; set; }

        public byte[] CellData { get; set; }
    }
}
