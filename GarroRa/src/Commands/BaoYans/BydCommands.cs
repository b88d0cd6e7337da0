using System.Collections.Generic;
using GarroRa.Models;

namespace GarroRa.Commands.BaoYans
{
    /// <summary>The official (national and provincial) 报验单 the web service offers.</summary>
    public class GetOfficialBaoYanDansCommand
    {
        public List<OfficialBaoYanDanModel> ReturnTables { get; set; }

        public class OfficialBaoYanDanModel
        {
            public string Id { get; set; }

            public string ParentId { get; set; }

            public string Title { get; set; }

            public bool IsFolder { get; set; }

            public long? CellFileId { get; set; }
        }
    }

    /// <summary>The content becomes the table's 报验单 (BaoYanCellFileId); the table as stored is returned.</summary>
    public class SetInfoBaoYanCellCommand
    {
        public long InfoId { get; set; }

        public byte[] CellData { get; set; }

        public InfoModel ReturnInfo { get; set; }
    }
}
