using System;
using System.Collections.Generic;
using System.Windows.Forms;
using GarroRa.Commands.Apis.Info;
using GarroRa.Commands.UnitProjects;
using GarroRa.Forms.Common;
using GarroRa.Models;
using SyroRex.Bus;
using SyroRex.Extensions;

namespace GarroRa.Forms
{
    /// <summary>
    /// Printing and export of the unit project's tables: the tree's menu opens 打印 (PrintForm), 导出XML
    /// and 表格台账; the pane answers PrintForm2's GetPrintNodesCommand and reloads on ReloadDataCommand.
    /// </summary>
    public partial class WbsForm :
        ICommandHandler<GetPrintNodesCommand>,
        ICommandHandler<ReloadDataCommand>
    {
        private void AddPrintMenuItems()
        {
            WbsMenu.Items.Add(new ToolStripSeparator());
            WbsMenu.Items.Add("打印", null, (sender, e) => ShowPrintForm()).Name = "PrintMenuItem";
            WbsMenu.Items.Add("导出XML", null, (sender, e) => ShowExportXmlDialog()).Name = "ExportXmlMenuItem";
            WbsMenu.Items.Add("表格台账", null, (sender, e) => ShowExportSummaryDialog()).Name = "ExportSummaryMenuItem";
        }

        private void ShowPrintForm()
        {
            using (var form = new PrintForm(ToNodes<PrintForm.NodeModel>(WbsTreeView.Nodes, (node, type, info, childs) => new PrintForm.NodeModel
            {
                NodeType = type, Id = info?.Id ?? 0, Title = node.Text, ChildNodes = childs, Printed = info?.Printed == true,
                GetPrimaryCellDataFunc = CellDataFunc(info, InfoCellFileType.Table),
                GetBaoYanCellDataFunc = CellDataFunc(info, InfoCellFileType.BaoYan),
                GetYuanShiCellDataFunc = CellDataFunc(info, InfoCellFileType.YuanShi)
            }), _commandSender))
            {
                form.ShowDialog(this);
            }
        }

        private void ShowExportXmlDialog()
        {
            var nodes = ToNodes<ExportXmlDialog.NodeModel>(WbsTreeView.Nodes, (node, type, info, childs) => new ExportXmlDialog.NodeModel
            {
                NodeType = type, Id = info?.Id ?? 0, Title = info?.Title ?? node.Text, ChildNodes = childs, IsUser = info != null,
                TableCellFileId = info?.TableCellFileId ?? 0, BaoYanCellFileId = info?.BaoYanCellFileId,
                YuanShiCellFileId = info?.YuanShiCellFileId, XmlTemplateId = info?.XmlTemplateId
            });
            using (var dialog = new ExportXmlDialog(_commandSender, _eventPublisher, _logFactory, nodes, GetFileData,
                id => _commandSender.SendAndGetResult(new GetXmlTemplateCommand { Id = id }, m => m.ReturnContent),
                id => _infos.Find(i => i.Id == id)?.SerialNumber ?? 0))
            {
                dialog.ShowDialog(this);
            }
        }

        private void ShowExportSummaryDialog()
        {
            var nodes = ToNodes<ExportSummaryDialog.NodeModel>(WbsTreeView.Nodes, (node, type, info, childs) => new ExportSummaryDialog.NodeModel
            {
                NodeType = type, Id = info?.Id ?? 0, Title = node.Text, ChildNodes = childs, IsUser = info != null,
                TableCellFileId = info?.TableCellFileId ?? 0, BaoYanCellFileId = info?.BaoYanCellFileId,
                YuanShiCellFileId = info?.YuanShiCellFileId, XmlTemplateId = info?.XmlTemplateId
            });
            using (var dialog = new ExportSummaryDialog(_commandSender, _eventPublisher, _logFactory, nodes, GetFileData,
                tag => tag == "UnitProjectName" ? _unitProjectName : null))
            {
                dialog.ShowDialog(this);
            }
        }

        void ICommandHandler<GetPrintNodesCommand>.Handle(GetPrintNodesCommand command)
        {
            command.ReturnNodes = this.Invoke(() => ToNodes<PrintForm2.NodeModel>(WbsTreeView.Nodes, (node, type, info, childs) => new PrintForm2.NodeModel
            {
                NodeType = type == MbNodeType.Root ? MbNodeType.Folder : type, Id = info?.Id ?? 0, Title = node.Text, ChildNodes = childs, IsUser = info != null,
                GetPrimaryCellDataFunc = CellDataFunc(info, InfoCellFileType.Table),
                GetBaoYanCellDataFunc = CellDataFunc(info, InfoCellFileType.BaoYan),
                GetYuanShiCellDataFunc = CellDataFunc(info, InfoCellFileType.YuanShi)
            }));
        }

        void ICommandHandler<ReloadDataCommand>.Handle(ReloadDataCommand command)
        {
            this.Invoke(() => ReloadWbs());
        }

        /// <summary>
        /// The tree as the dialogs' node models: the root (Root), folders (Folder) and tables (their
        /// template level, with their InfoModel), each with its children.
        /// </summary>
        private List<T> ToNodes<T>(TreeNodeCollection treeNodes, Func<TreeNode, MbNodeType, InfoModel, List<T>, T> map)
        {
            var nodes = new List<T>();
            foreach (TreeNode node in treeNodes)
            {
                var wbsNode = node.Tag as WbsModel;
                var info = wbsNode?.InfoId == null ? null : _infos.Find(i => i.Id == wbsNode.InfoId.Value);
                MbNodeType type;
                if (wbsNode == null)
                {
                    type = MbNodeType.Root;
                }
                else if (info == null || !Enum.TryParse(node.ImageKey, out type))
                {
                    type = info == null ? MbNodeType.Folder : MbNodeType.Shi;
                }
                nodes.Add(map(node, type, info, ToNodes<T>(node.Nodes, map)));
            }
            return nodes;
        }

        /// <summary>The table's content of one kind as it opens (serial number filled), or null when it has none.</summary>
        private SyroRex.Delegates.XFunc<byte[]> CellDataFunc(InfoModel info, InfoCellFileType type)
        {
            if (info == null || (type == InfoCellFileType.BaoYan && info.BaoYanCellFileId == null)
                || (type == InfoCellFileType.YuanShi && info.YuanShiCellFileId == null))
            {
                return null;
            }
            return () => RefreshBeforeOpenNode(info, type);
        }
    }
}
