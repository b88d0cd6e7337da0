namespace NYAppCell.Links
{
    /// <summary>A cell's link: the link code (kept as the cell's note) and where the cell is.</summary>
    public class LinkModel
    {
        public string Note { get; set; }

        public int Col { get; set; }

        public int Row { get; set; }

        public int Sheet { get; set; }
    }
}
