using System;
using System.Collections.Generic;
using System.Windows.Forms;
using GarroRa.Commands.Apis.Info;
using GarroRa.Commands.Apis.Mb;
using GarroRa.Commands.UnitProjects;
using GarroRa.Forms.Common;
using GarroRa.Models;
using SyroRex.Bus;
using SyroRex.Extensions;

namespace GarroRa.Forms
{
    /// <summary>
    /// Printing and export of the unit project's tables: the tree's menu opens 打印 (PrintForm), 导出XML
    /// and 表格台账 (also for the template pane's 生成汇总); the pane answers PrintForm2's GetPrintNodesCommand and reloads its tables on ReloadDataCommand.
    /// </summary>
    public partial class WbsForm :
        ICommandHandler<GetPrintNodesCommand>,
        ICommandHandler<ShowExportSummaryCommand>,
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
            using (var form = new PrintForm(PrintNodeUtils.ToPrintNodes(WbsTreeView.Nodes, NodeTypeOf, InfoOf, RefreshBeforeOpenNode), _commandSender))
            {
                form.ShowDialog(this);
            }
        }

        private void ShowExportXmlDialog()
        {
            var nodes = PrintNodeUtils.ToNodes<ExportXmlDialog.NodeModel>(WbsTreeView.Nodes, NodeTypeOf, InfoOf, (node, type, info, childs) => new ExportXmlDialog.NodeModel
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

        /// <summary>The ledger over the given tables; without them, over the whole tree.</summary>
        private void ShowExportSummaryDialog(List<ExportSummaryDialog.NodeModel> nodes = null)
        {
            nodes = nodes ?? PrintNodeUtils.ToNodes<ExportSummaryDialog.NodeModel>(WbsTreeView.Nodes, NodeTypeOf, InfoOf, (node, type, info, childs) => new ExportSummaryDialog.NodeModel
            {
                NodeType = type, Id = info?.Id ?? 0, Title = node.Text, ChildNodes = childs, IsUser = info != null,
                TableCellFileId = info?.TableCellFileId ?? 0, BaoYanCellFileId = info?.BaoYanCellFileId,
                YuanShiCellFileId = info?.YuanShiCellFileId, XmlTemplateId = info?.XmlTemplateId
            });
            using (var dialog = new ExportSummaryDialog(_commandSender, _eventPublisher, _logFactory, nodes, GetFileData,
                tag => tag == "UnitProjectName" ? _unitProjectName : null))
            {
                // Over the main window: 生成汇总 reaches this pane while its tab is hidden.
                dialog.ShowDialog(TopLevelControl);
            }
        }

        /// <summary>生成汇总 of the template pane: the ledger over the unit project's tables made from the template.</summary>
        void ICommandHandler<ShowExportSummaryCommand>.Handle(ShowExportSummaryCommand command)
        {
            var nodes = _infos.FindAll(i => i.MbNodeId == command.MbNodeId && i.OfficialMb == command.OfficialMb).ConvertAll(info => new ExportSummaryDialog.NodeModel
            {
                NodeType = MbNodeType.Shi, Id = info.Id, Title = info.Title, IsUser = true,
                TableCellFileId = info.TableCellFileId, BaoYanCellFileId = info.BaoYanCellFileId,
                YuanShiCellFileId = info.YuanShiCellFileId, XmlTemplateId = info.XmlTemplateId
            });
            this.Invoke(() => ShowExportSummaryDialog(nodes));
        }

        void ICommandHandler<GetPrintNodesCommand>.Handle(GetPrintNodesCommand command)
        {
            command.ReturnNodes = this.Invoke(() => PrintNodeUtils.ToPrint2Nodes(WbsTreeView.Nodes, NodeTypeOf, InfoOf, RefreshBeforeOpenNode));
        }

        /// <summary>The tables again from the service, with their printed marks, for the next print.</summary>
        void ICommandHandler<ReloadDataCommand>.Handle(ReloadDataCommand command)
        {
            _infos = _commandSender.SendAndGetResult(new GetInfosCommand { UnitProjectId = _unitProjectId }, m => m.ReturnInfos);
        }

        /// <summary>The table a tree node stands for, or null for the root and folders.</summary>
        private InfoModel InfoOf(TreeNode node)
        {
            var infoId = (node.Tag as WbsModel)?.InfoId;
            return infoId == null ? null : _infos.Find(i => i.Id == infoId.Value);
        }

        /// <summary>Root, Folder, or a table's template level (its image key).</summary>
        private MbNodeType NodeTypeOf(TreeNode node)
        {
            MbNodeType type;
            if (node.Tag == null)
            {
                return MbNodeType.Root;
            }
            return InfoOf(node) == null ? MbNodeType.Folder : Enum.TryParse(node.ImageKey, out type) ? type : MbNodeType.Shi;
        }
    }
}
