namespace GarroRa.Models
{
    public enum BaoYanDanType
    {
        Folder = 0,
        BaoYanDan = 1
    }

    /// <summary>A self-built 报验单 template: a folder or a table with its cell file.</summary>
    public class BaoYanDanModel
    {
        public long Id { get; set; }

        public long? ParentId { get; set; }

        public BaoYanDanType Type { get; set; }

        public string Title { get; set; }

        public int SortNo { get; set; }

        public long? CellCloudFileId { get; set; }
    }
}
