using GarroRa.Commands.UnitProjects;
using GarroRa.Models;

namespace GarroRa.Forms
{
    /// <summary>提交归档 on a form node of the custom project: the unit project's table that has the form's cell file.</summary>
    public partial class CustomProjectForm
    {
        private void AddSubmitMenuItems()
        {
            SubmitMenu.Add(ProjectMenu, () =>
            {
                var model = ProjectTreeView.CurrentNode?.Tag as CustomProjectModel;
                return model != null && model.NodeType != MbNodeType.Folder && model.TableCellFileId.HasValue;
            }, ShowSubmit);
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
