namespace NYAppCell.Models
{
    /// <summary>A project-information item a cell can be linked to; the items form a tree by ParentId.</summary>
    public class LinkNodeModel
    {
        public string Id { get; set; }

        public string ParentId { get; set; }

        public string Name { get; set; }
    }
}
