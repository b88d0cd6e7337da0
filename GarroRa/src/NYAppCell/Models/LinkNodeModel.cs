namespace NYAppCell.Models
{
    /// <summary>
    /// A node of the link dictionary: the values a table's cells can be linked to. The Id's first
    /// letter is its group: "a" 工程概况, "b" 验收结论, "d" 分部信息.
    /// </summary>
    public class LinkNodeModel
    {
        public string Id { get; set; }

        public string ParentId { get; set; }

        public string Name { get; set; }
    }
}
