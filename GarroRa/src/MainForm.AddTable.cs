using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using GarroRa.Commands.Apis.Info;
using GarroRa.Commands.Apis.UnitProjects;
using GarroRa.Commands.Apis.Wbs;
using GarroRa.Commands.Links;
using GarroRa.Commands.Lis;
using GarroRa.Commands.Mbs;
using GarroRa.Commands.UnitProjects;
using GarroRa.Events.UnitProjects;
using GarroRa.Models;
using GarroRa.Utils;
using NortaNia;
using NYAppCell.Commands.Links;
using SyroRex.Bus;
using SyroRex.Delegates;
using SyroRex.Exceptions;
using SyroRex.WinForm.Dialogs;
using SyroRex.WinForm.Forms;
using SyroRex.WinForm.UserControls;

namespace GarroRa.Forms
{
    /// <summary>
    /// 新建表格: a table of the open unit project from a template (MbForm) or an example (LiForm),
    /// put under the WBS pane's current folder.
    /// </summary>
    public partial class MainForm :
        ICommandHandler<ShowAddTableCommand>,
        ICommandHandler<LoadDataCommand>
    {
        /// <summary>The template node whose examples LiForm shows, as the template pane last sent it.</summary>
        private volatile UniteMbNodeModel _examplesMbNode;

        /// <summary>
        /// LiForm loads the examples of this node; the main window only notes it, because LiForm's
        /// 新建表格 names no template node.
        /// </summary>
        void ICommandHandler<LoadDataCommand>.Handle(LoadDataCommand command)
        {
            _examplesMbNode = command.MbNode;
        }

        void ICommandHandler<ShowAddTableCommand>.Handle(ShowAddTableCommand command)
        {
            StartAdding(() => AddTable(command));
        }

        /// <summary>
        /// Unless the login is read-only, runs the adding. Senders call this from a tree's double
        /// click; BeginInvoke lets that event finish before the dialog and the progress windows
        /// open, as MbForm does for its cell's double click. An exception goes to the program's handler.
        /// </summary>
        private void StartAdding(XAction add)
        {
            if (ClientLoginType.ReadOnly)
            {
                return;
            }
            if (this.IsHandleCreated)
            {
                this.BeginInvoke(add);
                return;
            }
            add();
        }

        /// <summary>
        /// Asks for the title, then makes the table on the service, adds it to the WBS tree and
        /// has the WBS pane and the template pane's "已做" tree load again. With FillAllProjectInfo the
        /// unit project's link values (工程概况, 工程信息) go into the table's linked cells first.
        /// </summary>
        private void AddTable(ShowAddTableCommand command)
        {
            var unitProjectId = _settings.UnitProjectId;
            if (unitProjectId <= 0)
            {
                throw new BizException("请先打开单位工程");
            }
            // An example (LiForm) belongs to the template node whose examples are shown.
            var mbNode = command.MbNode ?? _examplesMbNode;
            if (mbNode == null)
            {
                throw new BizException("请选择模板表格");
            }

            string title;
            using (var editForm = new EditTextDialog("新建表格", "名称", mbNode.Title, newName =>
            {
                if (string.IsNullOrEmpty(newName))
                {
                    throw new BizException("请输入名称");
                }
            }))
            {
                editForm.StartPosition = FormStartPosition.CenterParent;
                if (editForm.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }
                title = editForm.Content;
            }

            var parentId = GetWbsFolderId();
            var added = false;
            _bus.Send(new StartAddingMbCommand { Enabled = false });
            try
            {
                ProgressTaskForm.Start("新建表格", false, (p, c, f) =>
                {
                    p(-1, "");
                    var cellData = command.GetCellDataFunc == null ? null : command.GetCellDataFunc();
                    if (cellData == null)
                    {
                        throw new BizException("无法获取表格内容");
                    }
                    if (command.FillAllProjectInfo)
                    {
                        cellData = FillProjectInfo(unitProjectId, cellData);
                    }
                    var info = _bus.SendAndGetResult(new AddInfoCommand
                    {
                        UnitProjectId = unitProjectId,
                        MbNodeId = mbNode.Id,
                        OfficialMb = mbNode.OfficialMb,
                        Title = title,
                        CellData = cellData
                    }, m => m.ReturnInfo);
                    _bus.Send(new AddInfoNodesCommand
                    {
                        UnitProjectId = unitProjectId,
                        ParentId = parentId,
                        InfoIds = new List<long> { info.Id }
                    });
                    added = true;
                    p(100, "");
                }, null, null, null, _logFactory.Create<MainForm>());
            }
            finally
            {
                _bus.Send(new StartAddingMbCommand { Enabled = true });
            }
            if (!added)
            {
                return;
            }

            // The WBS pane loads the tree of the new version; MbForm refills "已做".
            var unitProjectName = _bus.SendAndGetResult(new GetUnitProjectNameCommand { UnitProjectId = unitProjectId }, m => m.ReturnName);
            _bus.Publish(new OpenUnitProjectEvent { UnitProjectId = unitProjectId, UnitProjectName = unitProjectName });
            _bus.Publish(new ChangeMbUsedCountEvent());
        }

        /// <summary>Each linked cell gets the first line of its link's value in the unit project.</summary>
        private byte[] FillProjectInfo(long unitProjectId, byte[] cellData)
        {
            var values = _bus.SendAndGetResult(new GetLinkValuesCommand { UnitProjectId = unitProjectId }, m => m.ReturnValues);
            var cell = CellUtils.GetCell(cellData);
            try
            {
                _bus.Send(new FillLinkDefaultContentCommand
                {
                    Cell = cell,
                    AllFill = true,
                    GetLinkFirstValueFunc = code =>
                    {
                        string value;
                        return values != null && values.TryGetValue(code, out value)
                            ? value?.Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries).FirstOrDefault()
                            : null;
                    }
                });
                return cell.GetContent();
            }
            finally
            {
                cell.Release();
            }
        }

        /// <summary>
        /// The folder of the WBS pane's current node: the node itself when it is a folder, its
        /// parent when it is a table, null (the top) for the root or when nothing is current.
        /// </summary>
        private long? GetWbsFolderId()
        {
            foreach (TabPage page in LeftTabControl.TabPages)
            {
                foreach (Control pane in page.Controls)
                {
                    if (!(pane is WbsForm))
                    {
                        continue;
                    }
                    var found = pane.Controls.Find("WbsTreeView", true);
                    var treeView = found.Length > 0 ? found[0] as MyTreeView : null;
                    var wbsNode = treeView?.CurrentNode?.Tag as WbsModel;
                    if (wbsNode == null)
                    {
                        return null;
                    }
                    return wbsNode.IsFolder ? wbsNode.Id : wbsNode.ParentId;
                }
            }
            return null;
        }
    }
}
