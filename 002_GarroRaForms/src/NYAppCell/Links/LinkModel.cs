namespace NYAppCell.Links
{
    /// <summary>A cell linked to a link value: its position and the link's Id (Note).</summary>
    public class LinkModel
    {
        public int Col { get; set; }

        public int Row { get; set; }

        public int Sheet { get; set; }

        public string Note { get; set; }
    }
}
