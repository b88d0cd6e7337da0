namespace GarroRa.Models
{
    /// <summary>A node of the unit project's WBS tree: a folder, or a table (InfoId) of the unit project.</summary>
    public class WbsModel
    {
        public long Id { get; set; }

        public string Name { get; set; }

        /// <summary>The table of a table node; null for a folder.</summary>
        public long? InfoId { get; set; }

        public int SortNo { get; set; }

        public bool IsFolder { get; set; }

        /// <summary>Null for a node at the top of the tree.</summary>
        public long? ParentId { get; set; }
    }
}
