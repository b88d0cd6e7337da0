using System.Collections.Generic;
using System.Windows.Forms;
using GarroRa.Commands.Mbs;
using GarroRa.Forms.Common;
using GarroRa.Models;
using SyroRex.Bus;
using SyroRex.Exceptions;

namespace GarroRa.Forms
{
    /// <summary>打印 in the package tree's menu: the current package's template tables in PackagePrintForm.</summary>
    public partial class PackageForm
    {
        private void AddPrintMenuItem()
        {
            PackageMenu.Items.Add("打印", null, (sender, e) => ShowPackagePrintForm()).Name = "PrintMenuItem";
        }

        /// <summary>The package of the current node, or of the current table; a package template has no 报验单 or 原始记录 of its own.</summary>
        private void ShowPackagePrintForm()
        {
            var node = PackageTreeView.CurrentNode;
            var package = node?.Tag as TablePackageModel ?? node?.Parent?.Tag as TablePackageModel;
            if (package == null)
            {
                throw new BizException("请选择工序");
            }
            var nodes = new List<PackagePrintForm.NodeModel>();
            foreach (var item in package.Items ?? new List<TablePackageItemModel>())
            {
                var mbNode = _commandSender.SendAndGetResult(new GetMbNodeInfoCommand { MbNodeId = item.MbNodeId, OfficialMb = item.OfficialMb }, m => m.ReturnInfo);
                nodes.Add(new PackagePrintForm.NodeModel
                {
                    Title = mbNode?.Title,
                    GetTableCellFunc = () => _commandSender.SendAndGetResult(new GetMbNodeCellDataCommand { MbNodeId = item.MbNodeId, OfficialMb = item.OfficialMb }, m => m.ReturnCellData)
                });
            }
            using (var form = new PackagePrintForm(nodes, _commandSender))
            {
                form.ShowDialog(this);
            }
        }
    }
}
