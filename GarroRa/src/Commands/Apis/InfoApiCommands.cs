using GarroRa.Models;

namespace GarroRa.Commands.Apis.Info
{
    /// <summary>
    /// A new table of the unit project from a template node: the service stores the content as a
    /// new cell file and returns the new table.
    /// </summary>
    public class AddInfoCommand
    {
        public long UnitProjectId { get; set; }

        public long MbNodeId { get; set; }

        public bool OfficialMb { get; set; }

        public string Title { get; set; }

        public byte[] CellData { get; set; }

        public InfoModel ReturnInfo { get; set; }

        /// <summary>The package the table is made from, if any.</summary>
        public long? TablePackageId { get; set; }

        /// <summary>The part (部位) the table is made for, if any.</summary>
        public string PartName { get; set; }
    }
}
