namespace GarroRa.Commands.InfoCells
{
    /// <summary>The service's copy of a table file is replaced with this content.</summary>
    public class UploadFileDataCommand
    {
        public long FileId { get; set; }

        public byte[] FileData { get; set; }
    }
}
