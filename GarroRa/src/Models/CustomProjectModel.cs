namespace GarroRa.Models
{
    /// <summary>
    /// A node of the local custom-project tree (the custom-project mode's pane): a folder, or a form
    /// whose sheets are cell files of the service. The whole list is kept in one JSON file.
    /// </summary>
    public class CustomProjectModel
    {
        public long Id { get; set; }

        public long? ParentId { get; set; }

        public string Name { get; set; }

        public MbNodeType NodeType { get; set; }

        public int SortNo { get; set; }

        /// <summary>The table sheet's cell file; a form node has one.</summary>
        public long? TableCellFileId { get; set; }

        public long? BaoYanCellFileId { get; set; }

        public long? YuanShiCellFileId { get; set; }
    }
}
