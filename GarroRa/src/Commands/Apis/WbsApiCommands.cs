using System.Collections.Generic;
using GarroRa.Models;

// The web service's WBS tree of a unit project. Every change raises the tree's version.
namespace GarroRa.Commands.Apis.Wbs
{
    public class GetWbsVersionCommand
    {
        public long UnitProjectId { get; set; }

        public long ReturnVersion { get; set; }
    }

    public class GetWbsNodesCommand
    {
        public long UnitProjectId { get; set; }

        public WbsDatas ReturnWbsDatas { get; set; }

        public class WbsDatas
        {
            public List<WbsModel> List { get; set; }
        }
    }

    /// <summary>One folder for each name, after the parent's children; ReturnNodes in the order of Names.</summary>
    public class AddFolderNodesCommand
    {
        public long UnitProjectId { get; set; }

        public long? ParentId { get; set; }

        public List<string> Names { get; set; }

        public List<WbsModel> ReturnNodes { get; set; }
    }

    /// <summary>One table node for each table of the unit project.</summary>
    public class AddInfoNodesCommand
    {
        public long UnitProjectId { get; set; }

        public long? ParentId { get; set; }

        public List<long> InfoIds { get; set; }

        public List<WbsModel> ReturnNodes { get; set; }
    }

    public class UpdateNodeNameCommand
    {
        public long UnitProjectId { get; set; }

        public long Id { get; set; }

        public string Name { get; set; }
    }

    public class UpdateSortNosCommand
    {
        public long UnitProjectId { get; set; }

        public Dictionary<long, int> IdAndSortNos { get; set; }
    }

    /// <summary>The nodes move under ParentId (null: the top of the tree).</summary>
    public class UpdateNodesGradeCommand
    {
        public long UnitProjectId { get; set; }

        public List<long> Ids { get; set; }

        public long? ParentId { get; set; }
    }

    public class DeleteNodesCommand
    {
        public long UnitProjectId { get; set; }

        public List<long> Ids { get; set; }
    }
}

namespace GarroRa.Commands.Apis.UnitProjects
{
    public class GetUnitProjectNameCommand
    {
        public long UnitProjectId { get; set; }

        public string ReturnName { get; set; }
    }
}
