using System;
using System.Collections.Generic;

namespace GarroRa.Models
{
    /// <summary>A work-process package (工序) of the project: a folder of template tables, in a tree by ParentId.</summary>
    public class TablePackageModel
    {
        public long Id { get; set; }

        public string Name { get; set; }

        /// <summary>The package of the store it was copied from, if any.</summary>
        public long? DBTablePackageId { get; set; }

        public string Descript { get; set; }

        public long? ParentId { get; set; }

        public int SortNo { get; set; }

        public bool IsHidden { get; set; }

        public List<TablePackageItemModel> Items { get; set; }

        public DateTime? PlannedCompletionDate { get; set; }
    }

    /// <summary>A template table of a package.</summary>
    public class TablePackageItemModel
    {
        public bool OfficialMb { get; set; }

        public long MbNodeId { get; set; }

        public string MbFolderName { get; set; }
    }
}
