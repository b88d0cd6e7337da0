using System.Collections.Generic;
using NYAppCell.Models;

// The link dictionary and the unit project's link values (工程概况, 工程信息) on the web service.
namespace GarroRa.Commands.Links
{
    public class GetLinksCommand
    {
        public List<LinkNodeModel> ReturnLinks { get; set; }
    }

    /// <summary>The names from the top item down to LinkId, joined with SplitChar ("→" when none); null for an unknown id.</summary>
    public class GetLinkPathStringCommand
    {
        public string LinkId { get; set; }

        public string SplitChar { get; set; }

        public string ReturnPathString { get; set; }
    }

    /// <summary>The unit project's values by link Id.</summary>
    public class GetLinkValuesCommand
    {
        public long UnitProjectId { get; set; }

        public Dictionary<string, string> ReturnValues { get; set; }
    }

    /// <summary>Sets the given link values of the unit project; the others stay.</summary>
    public class SaveLinkValuesCommand
    {
        public long UnitProjectId { get; set; }

        public Dictionary<string, string> Values { get; set; }
    }

    /// <summary>The project's 工程概况 template: 0 通用 (TONG_YONG), 1 石油化工 (SHI_YOU_HUA_GONG).</summary>
    public class GetProjectInformationTypeCommand
    {
        public long ProjectId { get; set; }

        public int ReturnType { get; set; }
    }
}
