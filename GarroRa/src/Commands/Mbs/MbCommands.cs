using System;
using System.Collections.Generic;
using GarroRa.Models;
using SyroRex.Delegates;

// The commands of the template pane (MbForm): what the other panes ask it, and what it is told.
namespace GarroRa.Commands.Mbs
{
    public class SearchMbCommand
    {
        public string Keywords { get; set; }

        public Action<MbNodeModel> ReceiveSearchedMbCallback { get; set; }

        public Action<SelfMbNodeModel> ReceiveSearchedSelMbCallback { get; set; }

        public XFunc<bool> CheckContinueFunc { get; set; }
    }

    public class ShowMbNodeByIdCommand
    {
        public long NodeId { get; set; }

        /// <summary>The node is a self-built template.</summary>
        public bool IsSel { get; set; }
    }

    /// <summary>Locks (false) or unlocks (true) the template trees while tables are added.</summary>
    public class StartAddingMbCommand
    {
        public bool Enabled { get; set; }
    }

    public class GetMbNodeInfoCommand
    {
        public long MbNodeId { get; set; }

        public bool OfficialMb { get; set; }

        public UniteMbNodeModel ReturnInfo { get; set; }
    }

    public class GetMbNodeCellDataCommand
    {
        public long MbNodeId { get; set; }

        public bool OfficialMb { get; set; }

        public byte[] ReturnCellData { get; set; }
    }

    public class GetMbCellDataCommand
    {
        public long CellInfoId { get; set; }

        public byte[] ReturnCellData { get; set; }
    }

    public class GetOfficialMbNodeCommand
    {
        public long MbNodeId { get; set; }

        public MbNodeModel ReturnNode { get; set; }
    }

    public class GetMbInfoCommand
    {
        public long MbNodeId { get; set; }

        public MbInfoModel ReturnMbInfo { get; set; }

        public class MbInfoModel
        {
            public MbModel Mb { get; set; }

            public MbNodeModel MbNode { get; set; }
        }
    }

    public class GetOpendMbsCommand
    {
        public List<MbModel> ReturnMbs { get; set; }
    }

    public class GetOpenedMbNodesCommand
    {
        public List<MbNodeModel> ReturnNodes { get; set; }
    }

    public class GetOpenedSelfMbNodesCommand
    {
        public List<SelfMbNodeModel> ReturnNodes { get; set; }
    }

    public class ClearMbNodeInfoBufferCommand
    {
    }

    public class ReloadSelfMbCommand
    {
    }

    public class RefreshDataCommand
    {
    }

    public class GetUserProvinceInfoForBYDCommand
    {
        public string ReturnProvinceStandard { get; set; }
    }

    public class ShowMbSelectCommand
    {
    }

    public class ShowSelectMbManagerTypeFormCommand
    {
    }

    /// <summary>The name of the 分部分项 (Fbfx) folder a template node belongs to.</summary>
    public class GetFbfxNameCommand
    {
        public long MbNodeId { get; set; }

        public string ReturnName { get; set; }
    }

    /// <summary>The path of folders from the library down to a template node.</summary>
    public class GetFbfxPathCommand
    {
        public long MbNodeId { get; set; }

        public string SplitChar { get; set; }

        public string ReturnPath { get; set; }
    }

    public class GetChildMbsCommand
    {
        public long MbNodeId { get; set; }

        public List<MbNodeModel> ReturnNodes { get; set; }
    }

    public class GetMbIdsCommand
    {
        public List<long> ReturnIds { get; set; }
    }

    /// <summary>The template tables that tables of the unit project were made from, with how many.</summary>
    public class GetMbHasTableCommand
    {
        public Dictionary<long, int> ReturnUsedCounts { get; set; }
    }
}
