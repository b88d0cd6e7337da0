namespace NYAppCell.Links
{
    /// <summary>The link of one cell: Note is the linked item's id (LinkNodeModel.Id).</summary>
    public class LinkModel
    {
        public int Col { get; set; }

        public int Row { get; set; }

        public int Sheet { get; set; }

        public string Note { get; set; }
    }
}
