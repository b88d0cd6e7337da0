using System.Collections.Generic;

namespace GarroRa.Models
{
    /// <summary>The tables of the unit project made from one package for one part (部位).</summary>
    public class InfoPackageModel
    {
        public long TablePackageId { get; set; }

        public string PartName { get; set; }

        public List<ItemModel> Items { get; set; }

        public class ItemModel
        {
            public long InfoId { get; set; }

            public long MbNodeId { get; set; }

            public bool OfficialMb { get; set; }

            public string NodeTitle { get; set; }
        }
    }
}
