/*
 * Both print paths hand the project tree's current nodes to PrintNodeUtils with the same three
 * callbacks (node type, table info and RefreshBeforeOpenNode); they differ only in the converter
 * used and in the thread they run on. Every node's Tag must be a CustomProjectModel, because both
 * callbacks cast it.
 */
using System.Windows.Forms;
using GarroRa.Commands.UnitProjects;
using GarroRa.Forms.Common;
using GarroRa.Models;
using SyroRex.Bus;
using SyroRex.Extensions;

namespace GarroRa.Forms
{
    /// <summary>Printing the custom project's tables: the tree's menu opens 打印 (PrintForm); the pane answers PrintForm2's GetPrintNodesCommand.</summary>
    public partial class CustomProjectForm : ICommandHandler<GetPrintNodesCommand>
    {
        private void AddPrintMenuItems()
        {
            ProjectMenu.Items.Add(new ToolStripSeparator());
            // The returned item's Name gives it a key in the menu's item collection.
            ProjectMenu.Items.Add("打印", null, (sender, e) =>
            {
                // The nodes are converted at click time. The using block disposes the dialog once
                // ShowDialog returns.
                using (var form = new PrintForm(PrintNodeUtils.ToPrintNodes(ProjectTreeView.Nodes, NodeTypeOf, InfoOf, RefreshBeforeOpenNode), _commandSender))
                {
                    form.ShowDialog(this);
                }
            }).Name = "PrintMenuItem";
        }

        void ICommandHandler<GetPrintNodesCommand>.Handle(GetPrintNodesCommand command)
        {
            // The tree is read inside the form's Invoke, so the conversion runs on the form's
            // thread and ReturnNodes is set before Handle returns.
            command.ReturnNodes = this.Invoke(() => PrintNodeUtils.ToPrint2Nodes(ProjectTreeView.Nodes, NodeTypeOf, InfoOf, RefreshBeforeOpenNode));
        }

        private static MbNodeType NodeTypeOf(TreeNode node)
        {
            // A Tag that is not a CustomProjectModel makes the cast throw.
            return ((CustomProjectModel)node.Tag).NodeType;
        }

        /// <summary>A table node's table, as the centre opens it; null for folders.</summary>
        private static InfoModel InfoOf(TreeNode node)
        {
            var model = (CustomProjectModel)node.Tag;
            // A table node whose TableCellFileId is null also yields null, just as a folder does.
            if (model.NodeType == MbNodeType.Folder || model.TableCellFileId == null)
            {
                return null;
            }
            // Reading .Value cannot fail here, because the check above has excluded null.
            // OfficialMb is always true, and SortNo becomes SerialNumber.
            return new InfoModel
            {
                Id = model.Id, Title = model.Name, OfficialMb = true, TableCellFileId = model.TableCellFileId.Value,
                BaoYanCellFileId = model.BaoYanCellFileId, YuanShiCellFileId = model.YuanShiCellFileId, SerialNumber = model.SortNo
            };
        }
    }
}
