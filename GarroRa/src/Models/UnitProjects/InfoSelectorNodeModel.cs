using System.Collections.Generic;

namespace GarroRa.Models.UnitProjects
{
    /// <summary>A node of the table selector's trees: a template or package folder, or a table of the unit project (Info).</summary>
    public class InfoSelectorNodeModel
    {
        public long NodeId { get; set; }

        public UniteMbNodeModel MbNode { get; set; }

        /// <summary>The table; null for a folder.</summary>
        public InfoModel Info { get; set; }

        public MbNodeType? NodeType { get; set; }

        public SelfMbNodeModel SelfMbNode { get; set; }

        public string Title { get; set; }

        public List<InfoSelectorNodeModel> Childs { get; set; }
    }
}
