using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using GarroRa.Commands.Apis.Info;
using GarroRa.Commands.Apis.Mb;
using GarroRa.Commands.CustomProjects;
using GarroRa.Commands.Wbs;
using GarroRa.Forms.Common;
using GarroRa.Models;
using SyroRex.Bus;
using SyroRex.Extensions;

namespace GarroRa.Forms
{
    /// <summary>
    /// The imports the panes ask for: the unit project's tables into the WBS pane (template mode, or
    /// package mode: the tables made from packages) or into the custom-project pane.
    /// </summary>
    public partial class MainForm :
        ICommandHandler<ImportWbsCommand>,
        ICommandHandler<GetImportWbsMbNodesCommand>,
        ICommandHandler<ImportCommand>,
        ICommandHandler<GetImportTemplateNodesCommand>
    {
        /// <summary>Opens the import dialog of the view mode; it answers with ImportDataCommand{WbsNodes} for the WBS pane.</summary>
        void ICommandHandler<ImportWbsCommand>.Handle(ImportWbsCommand command)
        {
            this.Invoke(() =>
            {
                using (var form = _isPackageViewMode ? (Form)new ImportWbsPackageForm(_bus, command.ImportId) : new ImportWbsMbForm(_bus, command.ImportId))
                {
                    form.ShowDialog(this);
                }
            });
        }

        /// <summary>
        /// The unit project's tables under the template folders they were made from: each folder is a
        /// template node above the table's template (ids of the template library), each table a leaf
        /// "template(table)" with its InfoId. Tables of self-built templates stand at the top.
        /// </summary>
        void ICommandHandler<GetImportWbsMbNodesCommand>.Handle(GetImportWbsMbNodesCommand command)
        {
            command.ReturnNodes = GetImportNodes();
        }

        /// <summary>Opens the import dialog; it answers with ImportDataCommand{CustomProjectModelList} for the custom-project pane.</summary>
        void ICommandHandler<ImportCommand>.Handle(ImportCommand command)
        {
            this.Invoke(() =>
            {
                using (var form = new ImportTemplateForm(_bus, command.ImportID))
                {
                    form.ShowDialog(this);
                }
            });
        }

        /// <summary>The same tree as the WBS import, each table with its cell files.</summary>
        void ICommandHandler<GetImportTemplateNodesCommand>.Handle(GetImportTemplateNodesCommand command)
        {
            command.ReturnNodes = ToTemplateNodes(GetImportNodes());
        }

        private static List<ImportTemplateForm.NodeModel> ToTemplateNodes(List<ImportWbsMbForm.NodeModel> nodes)
        {
            return nodes?.Select(m => new ImportTemplateForm.NodeModel
            {
                Id = m.Id,
                ParentId = m.ParentId,
                Title = m.Title,
                NodeType = m.NodeType,
                IsUser = m.IsUser,
                TableCellFileId = m.TableCellFileId,
                BaoYanCellFileId = m.BaoYanCellFileId,
                YuanShiCellFileId = m.YuanShiCellFileId,
                ChildNodes = ToTemplateNodes(m.ChildNodes)
            }).ToList();
        }

        private List<ImportWbsMbForm.NodeModel> GetImportNodes()
        {
            var roots = new List<ImportWbsMbForm.NodeModel>();
            var infos = _bus.SendAndGetResult(new GetInfosCommand { UnitProjectId = _settings.UnitProjectId }, m => m.ReturnInfos) ?? new List<InfoModel>();
            var mbNodes = new Dictionary<long, MbNodeModel>();
            if (infos.Any(m => m.OfficialMb))
            {
                foreach (var mb in _bus.SendAndGetResult(new GetProjectMbsCommand(), m => m.ReturnMbs) ?? new List<MbModel>())
                {
                    foreach (var node in _bus.SendAndGetResult(new GetMbNodesCommand { MbId = mb.Id }, m => m.ReturnNodes) ?? new List<MbNodeModel>())
                        mbNodes[node.Id] = node;
                }
            }

            var folders = new Dictionary<long, ImportWbsMbForm.NodeModel>();
            foreach (var info in infos.OrderBy(m => m.SerialNumber ?? int.MaxValue).ThenBy(m => m.Id))
            {
                MbNodeModel mbNode;
                if (!info.OfficialMb || !mbNodes.TryGetValue(info.MbNodeId, out mbNode))
                    mbNode = null;
                var parent = mbNode?.ParentId == null ? null : GetImportFolder(mbNode.ParentId.Value, mbNodes, folders, roots);
                var leaf = new ImportWbsMbForm.NodeModel
                {
                    // Negative, so that a table never takes the id of a template folder.
                    Id = -info.Id,
                    ParentId = parent?.Id ?? 0,
                    InfoId = info.Id,
                    Title = mbNode == null ? info.Title : mbNode.Title + "(" + info.Title + ")",
                    NodeType = TableNodeType(mbNode?.NodeType),
                    IsUser = true,
                    TableCellFileId = info.TableCellFileId,
                    BaoYanCellFileId = info.BaoYanCellFileId,
                    YuanShiCellFileId = info.YuanShiCellFileId
                };
                (parent == null ? roots : parent.ChildNodes).Add(leaf);
            }
            return roots;
        }

        /// <summary>A table's level as its template names it; a table from no template, or from a folder level, is a 实 table.</summary>
        private static MbNodeType TableNodeType(MbNodeType? type)
        {
            return type == null || type == MbNodeType.Folder || type == MbNodeType.Root || type == MbNodeType.MbName ? MbNodeType.Shi : type.Value;
        }

        /// <summary>The folder of a template node, made with the folders above it the first time it is asked for.</summary>
        private static ImportWbsMbForm.NodeModel GetImportFolder(long mbNodeId, Dictionary<long, MbNodeModel> mbNodes, Dictionary<long, ImportWbsMbForm.NodeModel> folders, List<ImportWbsMbForm.NodeModel> roots)
        {
            ImportWbsMbForm.NodeModel folder;
            if (folders.TryGetValue(mbNodeId, out folder))
                return folder;
            MbNodeModel mbNode;
            if (!mbNodes.TryGetValue(mbNodeId, out mbNode))
                return null;
            var parent = mbNode.ParentId == null ? null : GetImportFolder(mbNode.ParentId.Value, mbNodes, folders, roots);
            folder = new ImportWbsMbForm.NodeModel
            {
                Id = mbNode.Id,
                ParentId = parent?.Id ?? 0,
                Title = mbNode.Title,
                NodeType = MbNodeType.Folder,
                ChildNodes = new List<ImportWbsMbForm.NodeModel>()
            };
            (parent == null ? roots : parent.ChildNodes).Add(folder);
            folders.Add(mbNodeId, folder);
            return folder;
        }
    }
}
