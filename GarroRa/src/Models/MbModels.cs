using System.Collections.Generic;

namespace GarroRa.Models
{
    /// <summary>The level of a node in a template library.</summary>
    public enum MbNodeType
    {
        Root = 0,
        Bu = 1,
        Zhi = 2,
        Xiang = 3,
        Jian = 4,
        Shi = 5,
        Folder = 6,
        /// <summary>A template library itself, the top node of its tree.</summary>
        MbName = 7
    }

    /// <summary>The files a table of the unit project has.</summary>
    public enum InfoCellFileType
    {
        Table,
        BaoYan,
        YuanShi
    }

    /// <summary>A template library the project has chosen.</summary>
    public class MbModel
    {
        public long Id { get; set; }

        public string Name { get; set; }

        public int SortNo { get; set; }

        /// <summary>The library's id, as the package manager names it.</summary>
        public long MbId
        {
            get { return Id; }
        }

        /// <summary>The province (Province) the library is for.</summary>
        public int Province { get; set; }

        /// <summary>The profession (Profession) the library is for.</summary>
        public int Profession { get; set; }
    }

    /// <summary>A node of an official template library: a folder or a table with its cell and examples.</summary>
    public class MbNodeModel
    {
        public long Id { get; set; }

        public long MbId { get; set; }

        public long? ParentId { get; set; }

        /// <summary>ParentId, as the package manager names it.</summary>
        public long? ParentNodeId
        {
            get { return ParentId; }
        }

        public string Title { get; set; }

        public MbNodeType NodeType { get; set; }

        public int SortNo { get; set; }

        /// <summary>The cell file of a table; null for a folder.</summary>
        public long? CellInfoId { get; set; }

        public long? XmlTemplateId { get; set; }

        public List<MbExampleModel> Examples { get; set; }
    }

    /// <summary>A node of the project's self-built templates.</summary>
    public class SelfMbNodeModel
    {
        public long Id { get; set; }

        public long? ParentNodeId { get; set; }

        public string Title { get; set; }

        public string TableName { get; set; }

        public string TableNumber { get; set; }

        public MbNodeType NodeType { get; set; }

        public int SortNo { get; set; }

        public long? CellFileId { get; set; }
    }

    /// <summary>An official or self-built template node, as the other panes see it.</summary>
    public class UniteMbNodeModel
    {
        public long Id { get; set; }

        public string Title { get; set; }

        public bool OfficialMb { get; set; }

        public MbNodeType NodeType { get; set; }

        /// <summary>The name a table of this node carries on its pages.</summary>
        public string TableName { get; set; }

        public long? CellInfoId { get; set; }

        /// <summary>The XML template a table of this node is exported and submitted by; null for none.</summary>
        public long? XmlTemplateId { get; set; }
    }

    /// <summary>An official example of a template table.</summary>
    public class MbExampleModel
    {
        public long Id { get; set; }

        public string Title { get; set; }

        public long CellInfoId { get; set; }
    }

    /// <summary>An example the project members shared for a template table.</summary>
    public class SpaceSelfExampleModel
    {
        public long Id { get; set; }

        public long MbNodeId { get; set; }

        public string Title { get; set; }

        public long CellInfoId { get; set; }

        public string CellInfoUrl { get; set; }
    }

    /// <summary>A table of the unit project.</summary>
    public class InfoModel
    {
        public long Id { get; set; }

        public string Title { get; set; }

        public bool OfficialMb { get; set; }

        public long MbNodeId { get; set; }

        public long TableCellFileId { get; set; }

        public long? BaoYanCellFileId { get; set; }

        public long? YuanShiCellFileId { get; set; }

        public int? SerialNumber { get; set; }

        public bool Printed { get; set; }

        /// <summary>The XML template the table exports by, if any.</summary>
        public long? XmlTemplateId { get; set; }
        public InfoState State { get; set; }
        /// <summary>The package the table was made from, if any.</summary>
        public long? TablePackageId { get; set; }

        /// <summary>The part (部位) the table was made for from its package, if any.</summary>
        public string PartName { get; set; }
    }
}
