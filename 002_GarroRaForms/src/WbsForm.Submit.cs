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
        private ToolStripMenuItem SubmitSignMenuItem;

        private ToolStripMenuItem SubmitNotSignMenuItem;

        private void AddSubmitMenuItems()
        {
            SubmitSignMenuItem = new ToolStripMenuItem { Name = "SubmitSignMenuItem", Text = "提交签章归档", Visible = false };
            SubmitNotSignMenuItem = new ToolStripMenuItem { Name = "SubmitNotSignMenuItem", Text = "提交无签章归档", Visible = false };
            SubmitSignMenuItem.Click += (sender, e) => ShowSubmit(true);
            SubmitNotSignMenuItem.Click += (sender, e) => ShowSubmit(false);
            WbsMenu.Items.AddRange(new ToolStripItem[] { SubmitSignMenuItem, SubmitNotSignMenuItem });
            WbsMenu.Opening += (sender, e) =>
            {
                var selectNode = WbsTreeView.CurrentNode?.Tag as WbsModel;
                SubmitSignMenuItem.Visible = SubmitNotSignMenuItem.Visible = selectNode != null && !selectNode.IsFolder;
            };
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
}
