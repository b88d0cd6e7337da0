/*
 * Drives the main window's WBS tree pane through its private event handlers and checks each change
 * in two places: on screen through the tree nodes, and on the service by re-reading the node list
 * over the in-process bus. Each window test runs inside WithWbsPane, which hands it the form, the
 * pane and the bus. Answers to dialogs and message boxes are queued with Ui.After before the
 * handler that shows them is called. The last test works on a bare cell and never opens the main
 * window.
 */
using System;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using AxCELL50LibU;
using GarroRa.Commands.Apis.Wbs;
using GarroRa.Forms;
using GarroRa.Handlers;
using GarroRa.Models;
using GarroRa.Utils;
using NortaNia;
using NortaNia.Forms;
using NYAppCell.Commands.Common;
using SyroRex.Bus;
using SyroRex.Logging;
using SyroRex.WinForm.Dialogs;
using SyroRex.WinForm.UserControls;
using Xunit;

namespace GarroRa.Tests
{
    /// <summary>The main window's WBS pane ("单位工程") of unit project 1, against the stand-in service.</summary>
    public class WbsTests : IClassFixture<ApiServerProcess>
    {
        /// <summary>
        /// As an xUnit class fixture, one instance serves every test in this class. Folders a test
        /// adds remain for later tests, so each test picks names no other test uses.
        /// </summary>
        private readonly ApiServerProcess _server;

        public WbsTests(ApiServerProcess server)
        {
            _server = server;
        }

        /// <summary>
        /// Controls.Find searches all nested children for LeftTabControl. Single throws unless
        /// exactly one page is titled "单位工程" and it holds exactly one WbsForm, so a changed layout
        /// fails the test here.
        /// </summary>
        private void WithWbsPane(Action<MainForm, WbsForm, InProcessBus> steps)
        {
            _server.WithMainWindow((form, bus) =>
            {
                var page = ((TabControl)form.Controls.Find("LeftTabControl", true)[0]).TabPages.Cast<TabPage>().Single(p => p.Text == "单位工程");
                steps(form, page.Controls.OfType<WbsForm>().Single(), bus);
            });
        }

        private static MyTreeView Tree(WbsForm pane)
        {
            // Reads the pane's private tree field by its name, so renaming WbsTreeView breaks
            // every test.
            return Ui.Field<MyTreeView>(pane, "WbsTreeView");
        }

        private static TreeNode Find(WbsForm pane, Func<WbsModel, bool> match)
        {
            // Walks every node in the order GetAllNodes gives and skips nodes whose Tag is not a
            // WbsModel. It returns the first match, or null when none matches; the delete tests
            // rely on that null. When names repeat, the first node found wins.
            return TreeNodeUtils.GetAllNodes(Tree(pane)).Cast<TreeNode>().FirstOrDefault(n => n.Tag is WbsModel && match((WbsModel)n.Tag));
        }

        private static System.Collections.Generic.List<WbsModel> ServiceNodes(InProcessBus bus)
        {
            // Reads straight from the service, bypassing the pane and its cache file, so the
            // assertions see what was stored.
            return bus.SendAndGetResult(new GetWbsNodesCommand { UnitProjectId = 1 }, m => m.ReturnWbsDatas).List;
        }

        /// <summary>Makes folders under the node through "下级新建", typing one name a line.</summary>
        private static void AddFolders(WbsForm pane, TreeNode parent, params string[] names)
        {
            // The menu handler creates the folders under the current node, so the parent is
            // selected first.
            Tree(pane).SetCurrentNode(parent, true);
            Ui.After(300, () =>
            {
                var dialog = Ui.Open<EditMultipleTextForm>();
                // Names become one line each; "一层", "二层" give two lines and so two folders.
                Ui.Field<TextBox>(dialog, "ContentTextBox").Text = string.Join(Environment.NewLine, names);
                Ui.Field<Button>(dialog, "SubmitButton").PerformClick();
            });
            Ui.Call(pane, "AddFolderMenuItem_Click", null, EventArgs.Empty);
        }

        [Fact]
        public void TheTreeLoadsFromTheServiceAndThenFromTheCacheWhileTheVersionStays()
        {
            WithWbsPane((form, pane, bus) =>
            {
                var root = Tree(pane).Nodes[0];
                Assert.Equal("1#楼", root.Text);
                Assert.Contains("施工管理", root.Nodes.Cast<TreeNode>().Select(n => n.Text));
                Assert.Equal("施工日志(施工日志)", Find(pane, m => m.InfoId == 4).Text);

                // The cache file path is keyed by unit project and version. While the version
                // stays the same, a reload reads this same file.
                var version = bus.SendAndGetResult(new GetWbsVersionCommand { UnitProjectId = 1 }, m => m.ReturnVersion);
                var cache = PathUtils.GetWbsDataFilePath(1, version);
                Assert.True(File.Exists(cache));
                // Only the file is changed, not the service. The renamed child showing up after
                // the reload therefore proves the tree came from the cache.
                File.WriteAllText(cache, File.ReadAllText(cache).Replace("施工管理", "缓存里的名称"));
                Ui.Call(pane, "ReloadToolButton_Click", null, EventArgs.Empty);
                Assert.Contains("缓存里的名称", Tree(pane).Nodes[0].Nodes.Cast<TreeNode>().Select(n => n.Text));
            });
        }

        [Fact]
        public void ATableNodeOpensReadOnlyInTheCentreWithItsOriginalRecord()
        {
            WithWbsPane((form, pane, bus) =>
            {
                var table = Find(pane, m => m.InfoId == 1);
                Tree(pane).SetCurrentNode(table, true);
                // Selecting the table node and raising the change handler opens its editors as
                // tabs in CenterTabControl.
                Ui.Call(pane, "WbsTreeView_TreeNodeChanged", table, EventArgs.Empty);
                var center = (TabControl)form.Controls.Find("CenterTabControl", true)[0];
                var editors = center.TabPages.Cast<TabPage>().SelectMany(p => p.Controls.OfType<EditFormV3>()).ToList();
                var cell = editors[0].GetCell();
                // The text at (1, 1) on sheet 0 is recorded before typing so it can be compared
                // afterwards.
                var text = cell.GetCellString(1, 1, 0);
                // Typing into the read-only table leaves it as it was.
                Ui.Call(cell, "OnKeyPress", new KeyPressEventArgs('改'));
                // Commits any pending edit, so a change that slipped through would show in the
                // comparison.
                cell.SaveEdit();
                Assert.Equal(text, cell.GetCellString(1, 1, 0));
                // The seed's table 1 has an original record (file 4006).
                Assert.Equal(new[] { "wbs表格：" + table.Text, "原始记录" }, center.TabPages.Cast<TabPage>().Select(p => p.Text));
                // The second editor holds the original record; its first cell carries that
                // record's title.
                Assert.Equal("钢筋原材料检验批原始记录", editors[1].GetCell().GetCellString(1, 1, 0));
            });
        }

        [Fact]
        public void NewFoldersARenameAndADeleteReachTheService()
        {
            WithWbsPane((form, pane, bus) =>
            {
                AddFolders(pane, Find(pane, m => m.Name == "主体结构"), "一层", "二层");
                // Gives 0 if the node's Tag is not a WbsModel. No service node would then match,
                // and the next assertion fails.
                var parentId = Find(pane, m => m.Name == "主体结构").Tag is WbsModel p ? p.Id : 0;
                // The order counts: the service must list "一层" before "二层".
                Assert.Equal(new[] { "一层", "二层" }, ServiceNodes(bus).Where(n => n.ParentId == parentId && n.IsFolder).Select(n => n.Name));

                var first = Find(pane, m => m.Name == "一层");
                Tree(pane).SetCurrentNode(first, true);
                Ui.After(300, () =>
                {
                    var dialog = Ui.Open<EditTextDialog>();
                    Ui.Field<TextBox>(dialog, "TextBox").Text = "首层";
                    Ui.Field<Button>(dialog, "SubmitButton").PerformClick();
                });
                Ui.Call(pane, "EditNodeNameMenuItem_Click", null, EventArgs.Empty);
                // The same TreeNode object is renamed in place, so the earlier reference still
                // shows the new name.
                Assert.Equal("首层", first.Text);
                Assert.Equal("首层", ServiceNodes(bus).Single(n => n.Id == ((WbsModel)first.Tag).Id).Name);

                var second = Find(pane, m => m.Name == "二层");
                Tree(pane).SetCurrentNode(second, true);
                // Confirms the deletion prompt with OK.
                Ui.After(300, () => Ui.AnswerMessageBox(DialogResult.OK));
                Ui.Call(pane, "DeleteNodesMenuItem_Click", null, EventArgs.Empty);
                Assert.Null(Find(pane, m => m.Name == "二层"));
                // The removed node's Tag is still readable, so its id can be looked up on the
                // service.
                Assert.DoesNotContain(ServiceNodes(bus), n => n.Id == ((WbsModel)second.Tag).Id);
            });
        }

        [Fact]
        public void ACopiedFolderIsPastedAsANewFolderUnderTheChosenOne()
        {
            WithWbsPane((form, pane, bus) =>
            {
                AddFolders(pane, Tree(pane).Nodes[0], "复制源", "粘贴处");
                Tree(pane).SetCurrentNode(Find(pane, m => m.Name == "复制源"), true);
                Ui.Call(pane, "CopyFolderMenuItem_Click", null, EventArgs.Empty);
                var target = Find(pane, m => m.Name == "粘贴处");
                Tree(pane).SetCurrentNode(target, true);
                Ui.Call(pane, "PasteFolderMenuItem_Click", null, EventArgs.Empty);

                // The pasted copy is appended as the target's last child.
                Assert.Equal("复制源", target.LastNode.Text);
                var targetId = ((WbsModel)target.Tag).Id;
                // Exactly one child with the source's name must exist under the target on the
                // service. The source itself stays under the root.
                Assert.Equal(new[] { "复制源" }, ServiceNodes(bus).Where(n => n.ParentId == targetId).Select(n => n.Name));
            });
        }

        [Fact]
        public void DeletingAFolderTakesItsDescendantsOffTheScreenAndTheService()
        {
            WithWbsPane((form, pane, bus) =>
            {
                AddFolders(pane, Tree(pane).Nodes[0], "待删目录");
                var folder = Find(pane, m => m.Name == "待删目录");
                AddFolders(pane, folder, "子目录");
                AddFolders(pane, Find(pane, m => m.Name == "子目录"), "孙目录");
                // The ids are taken before the delete because the nodes are gone afterwards. They
                // cover three levels, so the descendants are checked as well.
                var ids = new[] { folder, Find(pane, m => m.Name == "子目录"), Find(pane, m => m.Name == "孙目录") }.Select(n => ((WbsModel)n.Tag).Id).ToList();
                // The version must rise after the delete. Since the cache path is keyed by
                // version, the pane will not reload from the old file.
                var version = bus.SendAndGetResult(new GetWbsVersionCommand { UnitProjectId = 1 }, m => m.ReturnVersion);

                Tree(pane).SetCurrentNode(folder, true);
                Ui.After(300, () => Ui.AnswerMessageBox(DialogResult.OK));
                Ui.Call(pane, "DeleteNodesMenuItem_Click", null, EventArgs.Empty);

                Assert.Null(Find(pane, m => ids.Contains(m.Id)));
                Assert.DoesNotContain(ServiceNodes(bus), n => ids.Contains(n.Id));
                Assert.True(bus.SendAndGetResult(new GetWbsVersionCommand { UnitProjectId = 1 }, m => m.ReturnVersion) > version);
            });
        }

        [Fact]
        public void MovingAFolderUpDownAGradeAndBackReachesTheService()
        {
            WithWbsPane((form, pane, bus) =>
            {
                AddFolders(pane, Tree(pane).Nodes[0], "移动甲", "移动乙");
                var first = (WbsModel)Find(pane, m => m.Name == "移动甲").Tag;
                var moved = Find(pane, m => m.Name == "移动乙");
                var model = (WbsModel)moved.Tag;
                // Queries the service again on every call, so each check sees the latest state.
                Func<WbsModel> onService = () => ServiceNodes(bus).Single(n => n.Id == model.Id);

                Tree(pane).SetCurrentNode(moved, true);
                Ui.Call(pane, "UpNodeToolStripButton_Click", null, EventArgs.Empty);
                // The two folders were added next to each other in this order, so moving "移动乙" up
                // must give it a lower SortNo than "移动甲".
                Assert.True(onService().SortNo < ServiceNodes(bus).Single(n => n.Id == first.Id).SortNo);

                // Right moves the node under a neighbouring node as its last child. The new parent
                // id must match on the service and in the same WbsModel instance the node holds.
                Ui.Call(pane, "RightNodeToolStripButton_Click", null, EventArgs.Empty);
                Assert.Same(moved, moved.Parent.LastNode);
                var newParentId = ((WbsModel)moved.Parent.Tag).Id;
                Assert.Equal(newParentId, onService().ParentId);
                Assert.Equal(newParentId, model.ParentId);

                // Left brings it back to the top node's level. Children of the top node have a
                // null ParentId, both on the service and in the model.
                Ui.Call(pane, "LeftNodeToolStripButton_Click", null, EventArgs.Empty);
                Assert.Same(Tree(pane).Nodes[0], moved.Parent);
                Assert.Null(onService().ParentId);
                Assert.Null(model.ParentId);
            });
        }

        [Fact]
        public void TheSerialNumberGoesIntoTheTableNumberCellOrClearsIt()
        {
            // Runs through Ui.Run without the main window. The cell is created by
            // CellUtils.GetCell and released at the end.
            Ui.Run(() =>
            {
                AxCell cell = CellUtils.GetCell(null);
                // Binds the handler's variable name to position (3, 2) on sheet 0, where the
                // handler finds the cell by name.
                cell.DefineCellVar(CellContentHandlers.SerialNumberVarName, 3, 2, 0);
                var handlers = new CellContentHandlers();
                handlers.Handle(new FillSerialNumberCommand { Cell = cell, SerialNumber = 7 });
                // The serial number is padded to three digits: 7 becomes "007".
                Assert.Equal("007", cell.GetCellString(3, 2, 0));
                // A null serial number clears the cell to an empty string.
                handlers.Handle(new FillSerialNumberCommand { Cell = cell, SerialNumber = null });
                Assert.Equal("", cell.GetCellString(3, 2, 0));
                CellUtils.Release(cell);
            });
        }
    }
}
