using System.Collections.Generic;
using NYAppCell.Models;

// The project-information items a cell can be linked to (LinkApiHandlers).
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
}
