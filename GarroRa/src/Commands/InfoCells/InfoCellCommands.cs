// The local cache of cell files, by file id.
namespace GarroRa.Commands.InfoCells
{
    /// <summary>ReturnFileData stays null when the file is not cached.</summary>
    public class GetFileDataCommand
    {
        public long FileId { get; set; }

        public byte[] ReturnFileData { get; set; }
    }

    public class SaveFileDataCommand
    {
        public long FileId { get; set; }

        public byte[] FileData { get; set; }
    }
}

namespace GarroRa.Commands.InfoChangedCells
{
    /// <summary>How many changed cell files still wait to be uploaded.</summary>
    public class GetFileCountCommand
    {
        public int ReturnAmount { get; set; }
    }
}
