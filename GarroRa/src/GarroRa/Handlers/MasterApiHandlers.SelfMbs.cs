/*
 * Serves the self-built table commands of the managers' tree on the web service, mapping the
 * commands to and from the ApiModels.SelfMbs shapes. Every change first calls RefuseReadOnly and
 * then posts to a URL scoped to the current project. Moving a node up or down is not a single
 * call: MoveSelfMb reads the whole tree, reorders the node's siblings locally and posts new sort
 * numbers for all of them. Reading another project's nodes uses the command's project id, so an
 * import can list them before CopySeletedSelfMbsCommand copies them in.
 */
using System.Collections.Generic;
using System.Linq;
using SyroRex.Bus;
using SyroRex.Exceptions;
using GarroRa.Commands.Apis.SelfMbs;
using GarroRa.Models;
using GarroRa.Utils;
using Paths = GarroRa.Handlers.ApiPaths;

namespace GarroRa.Handlers
{
    /// <summary>
    /// The project's self-built tables on the web service (the managers' tree), through the
    /// ApiModels.SelfMbs models. A read-only login changes nothing.
    /// </summary>
    partial class MasterApiHandlers :
        ICommandHandler<AddNodeCommand>,
        ICommandHandler<UpdateNodeCellCommand>,
        ICommandHandler<UpdateNodeInfoCommand>,
        ICommandHandler<DeleteNodeCommand>,
        ICommandHandler<UpSelfMbCommand>,
        ICommandHandler<DownSelfMbCommand>,
        ICommandHandler<UpGradeSelfMbCommand>,
        ICommandHandler<DownGradeSelfMbCommand>,
        ICommandHandler<GetOtherProjectSelfMbNodesCommand>,
        ICommandHandler<CopySeletedSelfMbsCommand>
    {
        /// <summary>
        /// Adds the current project id as the query, for example _apiUrl + path + "?projectId=42".
        /// </summary>
        private string SelfMbUrl(string path)
        {
            return $"{_apiUrl}{path}?projectId={_projectId}";
        }

        /// <summary>
        /// Throws before any request is built, so a read-only session changes nothing on the
        /// service.
        /// </summary>
        private static void RefuseReadOnly()
        {
            if (ClientLoginType.ReadOnly)
            {
                throw new BizException("只读登录不能修改数据");
            }
        }

        public void Handle(AddNodeCommand command)
        {
            RefuseReadOnly();
            // NodeType goes to the service as its int value.
            var result = CreateApiRequestWithToken().Post<ApiModels.SelfMbs.AddNodeResultModel>(SelfMbUrl(Paths.SelfMb.AddNode), new ApiModels.SelfMbs.AddNodeModel
            {
                ParentNodeId = command.ParentNodeId,
                NodeType = (int)command.NodeType,
                Title = command.Title,
                TableName = command.TableName,
                TableNumber = command.TableNumber,
                SortNo = command.SortNo,
                CellFilePath = command.CellFilePath
            });
            // Only Id and CellFileId are passed back to the caller from the service's answer.
            command.ReturnResult = new AddNodeCommand.ResultModel { Id = result.Id, CellFileId = result.CellFileId };
        }

        public void Handle(UpdateNodeCellCommand command)
        {
            RefuseReadOnly();
            // Returns the file id the service gives for the new cell content.
            command.ReturnCellFileId = CreateApiRequestWithToken().Post<ApiModels.SelfMbs.UpdateNodeCellResultModel>(SelfMbUrl(Paths.SelfMb.UpdateNodeCell),
                new ApiModels.SelfMbs.UpdateNodeCellModel { Id = command.Id, CellFilePath = command.CellFilePath }).CellFileId;
        }

        public void Handle(UpdateNodeInfoCommand command)
        {
            RefuseReadOnly();
            // Sends the node's descriptive fields only. The cell content is changed through
            // UpdateNodeCellCommand.
            CreateApiRequestWithToken().Post(SelfMbUrl(Paths.SelfMb.UpdateNodeInfo), new ApiModels.SelfMbs.UpdateNodeInfoModel
            {
                Id = command.Id,
                NodeType = (int)command.NodeType,
                Title = command.Title,
                TableName = command.TableName,
                TableNumber = command.TableNumber
            });
        }

        public void Handle(DeleteNodeCommand command)
        {
            RefuseReadOnly();
            CreateApiRequestWithToken().Post(SelfMbUrl(Paths.SelfMb.DeleteNode), new { Id = command.NodeId });
        }

        public void Handle(UpSelfMbCommand command)
        {
            // -1 moves the node one place earlier among its siblings, and 1 one place later.
            MoveSelfMb(command.SelfMbId, -1);
        }

        public void Handle(DownSelfMbCommand command)
        {
            MoveSelfMb(command.SelfMbId, 1);
        }

        public void Handle(UpGradeSelfMbCommand command)
        {
            RefuseReadOnly();
            CreateApiRequestWithToken().Post(SelfMbUrl(Paths.SelfMb.UpGradeNode), new { Id = command.SelfMbId });
        }

        public void Handle(DownGradeSelfMbCommand command)
        {
            RefuseReadOnly();
            CreateApiRequestWithToken().Post(SelfMbUrl(Paths.SelfMb.DownGradeNode), new { Id = command.SelfMbId });
        }

        public void Handle(GetOtherProjectSelfMbNodesCommand command)
        {
            // A null answer becomes an empty list, so the caller always gets a list.
            var nodes = CreateApiRequestWithToken().Get<List<ApiModels.SelfMbs.NodeModel>>($"{_apiUrl}{Paths.SelfMb.GetNodes}?projectId={command.ProjectId}")
                ?? new List<ApiModels.SelfMbs.NodeModel>();
            command.ReturnNodes = nodes.Select(m => new SelfMbNodeModel
            {
                Id = m.Id,
                ParentNodeId = m.ParentNodeId,
                NodeType = (MbNodeType)m.NodeType,
                Title = m.Title,
                TableName = m.TableName,
                TableNumber = m.TableNumber,
                SortNo = m.SortNo,
                CellFileId = m.CellFileId
            }).ToList();
        }

        public void Handle(CopySeletedSelfMbsCommand command)
        {
            RefuseReadOnly();
            // The command's nodes are mapped back to the service shape, with NodeType as its int
            // value.
            var nodes = command.NodeModelList.Select(m => new ApiModels.SelfMbs.NodeModel
            {
                Id = m.Id,
                ParentNodeId = m.ParentNodeId,
                NodeType = (int)m.NodeType,
                Title = m.Title,
                TableName = m.TableName,
                TableNumber = m.TableNumber,
                SortNo = m.SortNo,
                CellFileId = m.CellFileId
            }).ToList();
            // FromProjectId is the project named in the command, while SelfMbUrl adds the current
            // project id. The service answers with an int status.
            command.ReturnStatus = CreateApiRequestWithToken().Post<int>(SelfMbUrl(Paths.SelfMb.CopyNodes), new { FromProjectId = command.ProjectId, Nodes = nodes });
        }

        /// <summary>
        /// Swaps the node with its sibling before (-1) or after (1) it, in the order the trees show
        /// (SortNo, then Id), and numbers the siblings 1, 2, … on the service. At the edge nothing
        /// changes.
        /// </summary>
        private void MoveSelfMb(long id, int step)
        {
            RefuseReadOnly();
            var apiRequest = CreateApiRequestWithToken();
            // The current project's whole tree is read each time, so the new order is based on the
            // service's present state.
            var nodes = apiRequest.Get<List<ApiModels.SelfMbs.NodeModel>>(SelfMbUrl(Paths.SelfMb.GetNodes)) ?? new List<ApiModels.SelfMbs.NodeModel>();
            var node = nodes.FirstOrDefault(m => m.Id == id);
            if (node == null)
            {
                throw new BizException("模板不存在或已删除");
            }
            // Siblings share the node's ParentNodeId and are ordered by SortNo and then Id. The Id
            // tie-break keeps equal SortNos in a fixed order.
            var siblings = nodes.Where(m => m.ParentNodeId == node.ParentNodeId).OrderBy(m => m.SortNo).ThenBy(m => m.Id).ToList();
            // The target position. For example, with siblings A(1), B(2), C(2), D(5) and B's Id
            // below C's, moving C up gives 2 + (-1) = 1.
            var index = siblings.IndexOf(node) + step;
            // The first node moving up, or the last moving down, falls outside the list and
            // returns without a request.
            if (index < 0 || index >= siblings.Count)
            {
                return;
            }
            siblings.Remove(node);
            // Continuing the example, removing C and inserting it at 1 gives A, C, B, D.
            siblings.Insert(index, node);
            var sortNos = new Dictionary<long, int>();
            for (var i = 0; i < siblings.Count; i++)
            {
                // Every sibling is renumbered from 1, so the example posts A=1, C=2, B=3, D=4.
                // Gaps and duplicate SortNos are closed as well.
                sortNos[siblings[i].Id] = i + 1;
            }
            // One post carries the sort numbers of all the siblings.
            apiRequest.Post(SelfMbUrl(Paths.SelfMb.UpdateNodeSort), new ApiModels.SelfMbs.UpdateNodeSortModel { IdAndSortNos = sortNos });
        }
    }
}
