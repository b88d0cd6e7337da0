/*
 * Adds a context-menu item on tables built from a table package. It sends the package and the
 * table's part name to the part builder, so that the package's tables the part lacks can be added.
 * The package is looked up again in the full list, so a deleted one raises an error instead of
 * being sent.
 */
using System.Windows.Forms;
using GarroRa.Commands.Apis.TablePackages;
using GarroRa.Commands.UnitProjects;
using GarroRa.Models;
using GarroRa.Utils;
using SyroRex.Exceptions;
using SyroRex.Extensions;
using SyroRex.Utils;

namespace GarroRa.Forms
{
    /// <summary>检查工序新增并更新 on a table made from a package for a part: the package's tables the part lacks are offered in the part builder.</summary>
    public partial class WbsForm
    {
        private ToolStripMenuItem CheckPackageMenuItem;

        private void AddPackageMenuItems()
        {
            CheckPackageMenuItem = new ToolStripMenuItem { Name = "CheckPackageMenuItem", Text = "检查工序新增并更新", Visible = false };
            CheckPackageMenuItem.Click += (sender, e) => CheckPackageTables(WbsTreeView.CurrentNode);
            WbsMenu.Items.Add(CheckPackageMenuItem);
            // The item is shown only for logins that may edit and for nodes whose table info has a
            // part name.
            WbsMenu.Opening += (sender, e) => CheckPackageMenuItem.Visible = !ClientLoginType.ReadOnly && InfoOf(WbsTreeView.CurrentNode ?? new TreeNode())?.PartName != null;
        }

        private void CheckPackageTables(TreeNode node)
        {
            var info = InfoOf(node);
            // A missing list, or no package with the info's id, leaves package null. The || then
            // stops before info.PartName is read.
            var package = _commandSender.SendAndGetResult(new GetAllTablePackageCommand(), m => m.ReturnList)?.Find(m => m.Id == info?.TablePackageId);
            if (package == null || info.PartName == null)
            {
                throw new BizException("该表格的工序不存在或已被删除！");
            }
            _commandSender.Send(new ShowAddPackageCommand
            {
                TablePackage = new TablePackageModel
                {
                    Id = package.Id,
                    Name = package.Name,
                    Items = package.Items?.Mapping(m => new TablePackageItemModel { OfficialMb = m.OfficialMb, MbNodeId = m.MbNodeId, MbFolderName = m.MbFolderName })
                },
                MbType = MbNodeType.Folder,
                PartName = info.PartName
            });
        }
    }
}
