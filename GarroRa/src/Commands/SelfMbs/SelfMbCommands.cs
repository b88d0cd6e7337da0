using System.Collections.Generic;
using GarroRa.Models;

// The self-built templates: the managers' windows (SelectMbManagerTypeDialog), the web service's
// self-built tables (MasterApiHandlers) and 报验单 (BaoYanDanApiHandlers), and the local cell cache.
namespace GarroRa.Commands.Mbs.UserTableMbs
{
    public class ShowUserTableMbManagerFormCommand
    {
    }
}

namespace GarroRa.Commands.Mbs.BaoYanDanMbs
{
    public class ShowBaoYanDanMbManagerFormCommand
    {
    }
}

namespace GarroRa.Commands.Mbs.OriginalRecordMbs
{
    public class ShowOriginalRecordMbManagerFormCommand
    {
    }
}

namespace GarroRa.Commands.Apis.SelfMbs
{
    /// <summary>CellFilePath is the FilePath of an upload (GetTempFileUploadInfoCommand), null for a folder.</summary>
    public class AddNodeCommand
    {
        public MbNodeType NodeType { get; set; }

        public string Title { get; set; }

        public string TableName { get; set; }

        public string TableNumber { get; set; }

        public long? ParentNodeId { get; set; }

        public int SortNo { get; set; }

        public string CellFilePath { get; set; }

        public ResultModel ReturnResult { get; set; }

        public class ResultModel
        {
            public long Id { get; set; }

            public long? CellFileId { get; set; }
        }
    }

    /// <summary>The node's table takes the uploaded file; its new cell file id comes back.</summary>
    public class UpdateNodeCellCommand
    {
        public long Id { get; set; }

        public string CellFilePath { get; set; }

        public long ReturnCellFileId { get; set; }
    }

    public class UpdateNodeInfoCommand
    {
        public long Id { get; set; }

        public MbNodeType NodeType { get; set; }

        public string Title { get; set; }

        public string TableName { get; set; }

        public string TableNumber { get; set; }
    }

    /// <summary>The node and everything under it.</summary>
    public class DeleteNodeCommand
    {
        public long NodeId { get; set; }
    }

    /// <summary>Swaps the node with the sibling above it.</summary>
    public class UpSelfMbCommand
    {
        public long SelfMbId { get; set; }
    }

    public class DownSelfMbCommand
    {
        public long SelfMbId { get; set; }
    }

    /// <summary>The node becomes the last child of its grandparent (the top level under a top-level folder).</summary>
    public class UpGradeSelfMbCommand
    {
        public long SelfMbId { get; set; }
    }

    /// <summary>The node becomes the last child of the sibling above it.</summary>
    public class DownGradeSelfMbCommand
    {
        public long SelfMbId { get; set; }
    }

    /// <summary>The self-built tables of another project of the user.</summary>
    public class GetOtherProjectSelfMbNodesCommand
    {
        public long ProjectId { get; set; }

        public List<SelfMbNodeModel> ReturnNodes { get; set; }
    }

    /// <summary>
    /// Copies nodes of project ProjectId into this project, parents before children: a
    /// ParentNodeId naming a copied node points at its copy, any other names a folder here (null:
    /// the top). ReturnStatus is the number copied.
    /// </summary>
    public class CopySeletedSelfMbsCommand
    {
        public long ProjectId { get; set; }

        public List<SelfMbNodeModel> NodeModelList { get; set; }

        public int ReturnStatus { get; set; }
    }
}

namespace GarroRa.Commands.Apis.BaoYanDanMbs
{
    public class GetBaoYanDanListCommand
    {
        public List<BaoYanDanModel> ReturnBaoYanDanList { get; set; }
    }

    /// <summary>CellFilePath is the FilePath of an upload, null for a folder.</summary>
    public class AddBaoYanDanCommand
    {
        public BaoYanDanType Type { get; set; }

        public string Title { get; set; }

        public long? ParentId { get; set; }

        public int SortNo { get; set; }

        public string CellFilePath { get; set; }

        public ResultModel ReturnResult { get; set; }

        public class ResultModel
        {
            public long Id { get; set; }

            public long? CellFileId { get; set; }
        }
    }

    public class UpdateBaoYanDanCellCommand
    {
        public long BaoYanDanId { get; set; }

        public string CellCloudFilePath { get; set; }

        public long ReturnCellCloudFileId { get; set; }
    }

    public class UpdateBaoYanDanInfoCommand
    {
        public long BaoYanDanId { get; set; }

        public string Title { get; set; }
    }

    public class DeleteBaoYanDanCommand
    {
        public long BaoYanDanId { get; set; }
    }

    public class UpBaoYanDanCommand
    {
        public long BaoYanDanId { get; set; }
    }

    public class DownBaoYanDanCommand
    {
        public long BaoYanDanId { get; set; }
    }

    public class UpGradeBaoYanDanCommand
    {
        public long BaoYanDanId { get; set; }
    }

    public class DownGradeBaoYanDanCommand
    {
        public long BaoYanDanId { get; set; }
    }

    public class GetOtherProjectBaoYanDanNodesCommand
    {
        public long ProjectId { get; set; }

        public List<BaoYanDanModel> ReturnNodes { get; set; }
    }

    /// <summary>New 报验单 here (under each ParentId) with copies of project ProjectId's files (CellCloudFileId). ReturnStatus is the number copied.</summary>
    public class CopySeletedBanYanDansCommand
    {
        public long ProjectId { get; set; }

        public List<BaoYanDanModel> NodeModelList { get; set; }

        public int ReturnStatus { get; set; }
    }
}

namespace GarroRa.Commands.Apis.Common
{
    /// <summary>
    /// A one-off upload target for a file of FileLength bytes: PUT the bytes to PutUrl with the
    /// Authorization header (QCloudUtils.Put), then hand FilePath to the command that keeps it.
    /// </summary>
    public class GetTempFileUploadInfoCommand
    {
        public string FileName { get; set; }

        public int FileLength { get; set; }

        public ResultModel ReturnResult { get; set; }

        public class ResultModel
        {
            public string PutUrl { get; set; }

            public string Authorization { get; set; }

            public string FilePath { get; set; }
        }
    }

    /// <summary>The download address of a file of another project's self-built templates.</summary>
    public class GetFileUrl2Command
    {
        public long FileId { get; set; }

        public long ProjectId { get; set; }

        public string ReturnFileUrl { get; set; }
    }
}

namespace GarroRa.Commands.PageUrls
{
    /// <summary>The page listing the enterprise's projects, with a query.</summary>
    public class GetProjects4EnterprisePageCommand
    {
        public string ReturnUrl { get; set; }
    }
}

// The local cache of self-built template cells, by cell file id (SelfMbCellHandlers).
namespace GarroRa.Commands.MbCellCache.SelfMbCells
{
    /// <summary>ReturnCellData stays null when the cell is not cached.</summary>
    public class GetCellCommand
    {
        public long CellFileId { get; set; }

        public byte[] ReturnCellData { get; set; }
    }

    public class SaveCellCommand
    {
        public long CellFileId { get; set; }

        public byte[] CellData { get; set; }
    }

    public class DeleteCellCommand
    {
        public long CellFileId { get; set; }
    }
}
