using System;
using System.Collections.Generic;
using System.Windows.Forms;
using SyroRex.Exceptions;
using GarroRa.Commands.UnitProjects;
using GarroRa.Models;

namespace GarroRa.Forms
{
    /// <summary>提交归档 on a table node of the WBS tree: signed or unsigned.</summary>
    public partial class WbsForm
    {
        private void AddSubmitMenuItems()
        {
            SubmitMenu.Add(WbsMenu, () => (WbsTreeView.CurrentNode?.Tag as WbsModel)?.IsFolder == false, ShowSubmit);
        }

        private void ShowSubmit(bool isSigned)
        {
            var selectNode = (WbsModel)WbsTreeView.CurrentNode.Tag;
            var info = _infos.Find(m => m.Id == selectNode.InfoId);
            if (info == null)
            {
                throw new BizException("表格不存在或已被删除！");
            }
            _commandSender.Send(new ShowSubmitCommand
            {
                Infos = new List<InfoModel> { info },
                InfoId = info.Id,
                IsSigned = isSigned,
                IsMbViewMode = false,
                GetCellContentFunc = GetFileData
            });
        }
    }

    /// <summary>The 提交签章归档 and 提交无签章归档 items of a unit-project tree's menu.</summary>
    internal static class SubmitMenu
    {
        /// <summary>The two items, shown while isTable holds for the node the menu opens on; each calls show(isSigned).</summary>
        public static void Add(ContextMenuStrip menu, Func<bool> isTable, Action<bool> show)
        {
            var signItem = new ToolStripMenuItem { Name = "SubmitSignMenuItem", Text = "提交签章归档", Visible = false };
            var notSignItem = new ToolStripMenuItem { Name = "SubmitNotSignMenuItem", Text = "提交无签章归档", Visible = false };
            signItem.Click += (sender, e) => show(true);
            notSignItem.Click += (sender, e) => show(false);
            menu.Items.AddRange(new ToolStripItem[] { signItem, notSignItem });
            menu.Opening += (sender, e) => signItem.Visible = notSignItem.Visible = isTable();
        }
    }
}
