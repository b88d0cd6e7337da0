// The local cache of 报验单 template cells, by cell file id (BaoYanDanCellHandlers).
namespace GarroRa.Commands.MbCellCache.BaoYanDanMbCells
{
    /// <summary>ReturnCellData stays null when the cell is not cached.</summary>
    public class GetBaoYanDanMbCellCommand
    {
        public long CellFileId { get; set; }

        public byte[] ReturnCellData { get; set; }
    }

    public class SaveBaoYanDanMbCellCommand
    {
        public long CellFileId { get; set; }

        public byte[] CellData { get; set; }
    }

    public class DeleteBaoYanDanMbCellCommand
    {
        public long CellFileId { get; set; }
    }
}
