using System.Windows.Forms;
using GarroRa.Commands.UnitProjects;
using GarroRa.Models;

namespace GarroRa.Forms
{
    /// <summary>提交归档 on a form node of the custom project: the unit project's table that has the form's cell file.</summary>
    public partial class CustomProjectForm
    {
        private ToolStripMenuItem SubmitSignMenuItem;

        private ToolStripMenuItem SubmitNotSignMenuItem;

        private void AddSubmitMenuItems()
        {
            SubmitSignMenuItem = new ToolStripMenuItem { Name = "SubmitSignMenuItem", Text = "提交签章归档", Visible = false };
            SubmitNotSignMenuItem = new ToolStripMenuItem { Name = "SubmitNotSignMenuItem", Text = "提交无签章归档", Visible = false };
            SubmitSignMenuItem.Click += (sender, e) => ShowSubmit(true);
            SubmitNotSignMenuItem.Click += (sender, e) => ShowSubmit(false);
            ProjectMenu.Items.AddRange(new ToolStripItem[] { SubmitSignMenuItem, SubmitNotSignMenuItem });
            ProjectMenu.Opening += (sender, e) =>
            {
                var model = ProjectTreeView.CurrentNode?.Tag as CustomProjectModel;
                SubmitSignMenuItem.Visible = SubmitNotSignMenuItem.Visible = model != null && model.NodeType != MbNodeType.Folder && model.TableCellFileId.HasValue;
            };
        }

        private void ShowSubmit(bool isSigned)
        {
            var model = (CustomProjectModel)ProjectTreeView.CurrentNode.Tag;
            _commandSender.Send(new ShowSubmitCommand
            {
                TableCellFileId = model.TableCellFileId,
                IsSigned = isSigned,
                IsMbViewMode = true,
                GetCellContentFunc = GetFileData
            });
        }
    }
}
