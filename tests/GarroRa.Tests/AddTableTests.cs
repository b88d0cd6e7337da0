/*
 * Drives the main window through its template and WBS panes to create tables from a template, then
 * checks the result by querying the service over the bus. OpenFirstTable expands every template
 * library, picks a node that has a CellInfoId and fires the pane's selection handler. AddTable
 * hands over the dialog answer, invokes the add-table menu handler, and pumps the message loop
 * until the new info is both listed by GetInfosCommand and shown in the WBS tree. All facts share
 * one server process, so data made by one test stays visible to the next, while each
 * WithMainWindow call gets its own window.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using GarroRa.Commands.Apis.Info;
using GarroRa.Commands.Mbs;
using GarroRa.Commands.UnitProjects;
using GarroRa.Forms;
using GarroRa.Models;
using GarroRa.Utils;
using NortaNia;
using SyroRex.Bus;
using SyroRex.Exceptions;
using SyroRex.Logging;
using SyroRex.WinForm.Dialogs;
using SyroRex.WinForm.UserControls;
using Xunit;

namespace GarroRa.Tests
{
    /// <summary>新建表格 from a template of the template pane into unit project 1, against the stand-in service.</summary>
    public class AddTableTests : IClassFixture<ApiServerProcess>
    {
        /// <summary>
        /// xUnit creates this fixture once for the whole class, which is why every test uses a
        /// title of its own when it looks up its new table.
        /// </summary>
        private readonly ApiServerProcess _server;

        public AddTableTests(ApiServerProcess server)
        {
            _server = server;
        }

        /// <summary>
        /// Every test runs inside this call, so the window is new for each test while the server
        /// and its data are shared.
        /// </summary>
        private void WithMainWindow(Action<MainForm, InProcessBus> steps)
        {
            _server.WithMainWindow(steps);
        }

        /// <summary>
        /// The pane is looked up by the name "_mbForm" given as a string, so the compiler does not
        /// catch a rename of that field in MainForm.
        /// </summary>
        private static MbForm Templates(MainForm form)
        {
            return Ui.Field<MbForm>(form, "_mbForm");
        }

        private static MyTreeView WbsTree(MainForm form)
        {
            // Find searches all descendants; Single throws unless exactly one page has the text
            // "单位工程" and exactly one WbsForm sits on it.
            var page = ((TabControl)form.Controls.Find("LeftTabControl", true)[0]).TabPages.Cast<TabPage>().Single(p => p.Text == "单位工程");
            return Ui.Field<MyTreeView>(page.Controls.OfType<WbsForm>().Single(), "WbsTreeView");
        }

        /// <summary>The first official template table (or the one of the id), current and open in the centre.</summary>
        internal static MbNodeModel OpenFirstTable(MainForm form, long? id = null)
        {
            var tree = Ui.Field<MyTreeView>(Templates(form), "MbTreeView");
            // The loop works on a ToList copy, so it never enumerates the live collection while
            // the expand handlers run.
            foreach (TreeNode library in tree.Nodes.Cast<TreeNode>().ToList())
            {
                tree.SetCurrentNode(library, true);
                Ui.Call(Templates(form), "ExpandTreeNodeButton_Click", null, EventArgs.Empty);
            }
            // With id null, the first matching node in GetAllNodes order wins; First throws
            // InvalidOperationException when nothing matches.
            var table = TreeNodeUtils.GetAllNodes(tree).Cast<TreeNode>().First(n => (n.Tag as MbNodeModel)?.CellInfoId != null && (id == null || ((MbNodeModel)n.Tag).Id == id));
            tree.SetCurrentNode(table, true);
            // The selection handler gets the node as its sender, and DoEvents lets the window
            // messages it queued run before the model is returned.
            Ui.Call(Templates(form), "MBTreeView_TreeNodeChanged", table, EventArgs.Empty);
            Application.DoEvents();
            return (MbNodeModel)table.Tag;
        }

        private static List<InfoModel> Infos(InProcessBus bus)
        {
            // Unit project 1 matches the "UnitProjectId" that WithMainWindow puts in the settings.
            return bus.SendAndGetResult(new GetInfosCommand { UnitProjectId = 1 }, m => m.ReturnInfos);
        }

        private static int UsedCount(InProcessBus bus, long mbNodeId)
        {
            int count;
            // TryGetValue leaves count at 0 when the template has no entry, so a template never
            // used reports 0 instead of throwing.
            bus.SendAndGetResult(new GetMbHasTableCommand(), m => m.ReturnUsedCounts).TryGetValue(mbNodeId, out count);
            return count;
        }

        /// <summary>Runs the window's queued work (the handler goes through BeginInvoke) until the condition holds.</summary>
        private static void PumpUntil(Func<bool> done)
        {
            // Polls every 50 ms for up to 30 s. The final assert evaluates done once more, so a
            // condition that turns true on the last round still passes.
            var until = DateTime.Now.AddSeconds(30);
            while (!done() && DateTime.Now < until)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(50);
            }
            Assert.True(done(), "the window did not finish in time");
        }

        /// <summary>
        /// 新建表格 on the open template under the title (offered gets the name the dialog offered first);
        /// the new table once the WBS pane shows it.
        /// </summary>
        internal static InfoModel AddTable(MainForm form, InProcessBus bus, string title, Action<string> offered = null)
        {
            // The dialog steps are handed over before the menu handler is called. They read the
            // prefilled name into offered before replacing it with title, which is how a caller
            // learns what the dialog offered.
            Ui.After(300, () =>
            {
                var dialog = Ui.Open<EditTextDialog>();
                offered?.Invoke(Ui.Field<TextBox>(dialog, "TextBox").Text);
                Ui.Field<TextBox>(dialog, "TextBox").Text = title;
                Ui.Field<Button>(dialog, "SubmitButton").PerformClick();
            });
            Ui.Call(Templates(form), "AddTableMenu_Click", null, EventArgs.Empty);
            // added queries the service again on every call, and SingleOrDefault throws if two
            // infos share the title. The wait ends only when the WBS tree also has a node with
            // that InfoId, so the method returns after the pane has refreshed.
            Func<InfoModel> added = () => Infos(bus).SingleOrDefault(i => i.Title == title);
            PumpUntil(() => added() != null && TreeNodeUtils.GetAllNodes(WbsTree(form)).Cast<TreeNode>().Any(n => (n.Tag as WbsModel)?.InfoId == added().Id));
            return added();
        }

        [Fact]
        public void ANewTableFromTheTemplateMenuLandsInTheCurrentWbsFolderAndIsCounted()
        {
            WithMainWindow((form, bus) =>
            {
                var mbNode = OpenFirstTable(form);
                var usedBefore = UsedCount(bus, mbNode.Id);
                // Making "主体结构" current decides where the new table lands; the new node's ParentId
                // is compared with folderId further down.
                var folder = TreeNodeUtils.GetAllNodes(WbsTree(form)).Cast<TreeNode>().First(n => (n.Tag as WbsModel)?.Name == "主体结构");
                var folderId = ((WbsModel)folder.Tag).Id;
                WbsTree(form).SetCurrentNode(folder, true);

                string offered = null;
                var info = AddTable(form, bus, "新建的表格", name => offered = name);

                // The dialog's prefilled name is the title of the open template.
                Assert.Equal(mbNode.Title, offered);
                Assert.Equal(mbNode.Id, info.MbNodeId);
                Assert.True(info.OfficialMb);
                var shown = TreeNodeUtils.GetAllNodes(WbsTree(form)).Cast<TreeNode>().Single(n => (n.Tag as WbsModel)?.InfoId == info.Id);
                Assert.Equal(folderId, ((WbsModel)shown.Tag).ParentId);
                // Adding one table raises the template's used count by exactly one: 2 before gives
                // 3 after.
                Assert.Equal(usedBefore + 1, UsedCount(bus, mbNode.Id));
            });
        }

        [Fact]
        public void ANewTableFromAnExampleBelongsToTheTemplateWhoseExamplesShow()
        {
            WithMainWindow((form, bus) =>
            {
                var mbNode = OpenFirstTable(form);
                // Cast assumes every child of RightTabControl is a TabPage, and Single requires
                // exactly one LiForm across all pages.
                var examples = form.Controls.Find("RightTabControl", true)[0].Controls.Cast<TabPage>().SelectMany(p => p.Controls.OfType<LiForm>()).Single();
                // Takes the first top-level node whose Tag is an MbExampleModel.
                var example = Ui.Field<MyTreeView>(examples, "LiTreeView").Nodes.Cast<TreeNode>().First(n => n.Tag is MbExampleModel);

                Ui.After(300, () =>
                {
                    var dialog = Ui.Open<EditTextDialog>();
                    Ui.Field<TextBox>(dialog, "TextBox").Text = "示例新建的表格";
                    Ui.Field<Button>(dialog, "SubmitButton").PerformClick();
                });
                // The double-click handler gets the example node as its sender; the dialog steps
                // above answer the name dialog it opens.
                Ui.Call(examples, "LiTreeView_TreeNodeDoubleClick", example, EventArgs.Empty);
                PumpUntil(() => Infos(bus).Any(i => i.Title == "示例新建的表格"));

                // The table is credited to the template open in the template pane, which is the
                // one whose examples are listed.
                Assert.Equal(mbNode.Id, Infos(bus).Single(i => i.Title == "示例新建的表格").MbNodeId);
            });
        }

        [Fact]
        public void ANewTableGetsTheUnitProjectsInformationInItsLinkedCells()
        {
            WithMainWindow((form, bus) =>
            {
                // The seed's first template has its project-name and part cells linked (a01, d01).
                OpenFirstTable(form);
                var info = AddTable(form, bus, "带工程信息的表格");
                // The stored file is read from the server's data folder, under "files" and named
                // by TableCellFileId with ".cell", so the check covers what was uploaded rather
                // than the window's copy.
                using (var stored = CellUtils.CreateCell(File.ReadAllBytes(Path.Combine(_server.DataFolder, "files", info.TableCellFileId + ".cell"))))
                {
                    Assert.Equal("示范项目1#楼", stored.GetCellString(2, 2, 0));
                    // The first line of the unit project's value "基础底板\r\n承台".
                    Assert.Equal("基础底板", stored.GetCellString(2, 3, 0));
                }
            });
        }

        [Fact]
        public void AReadOnlyLoginAddsNoTable()
        {
            WithMainWindow((form, bus) =>
            {
                var mbNode = OpenFirstTable(form);
                var before = Infos(bus).Count;
                // The flag is static, so it affects everything that reads ClientLoginType until it
                // is set back.
                ClientLoginType.ReadOnly = true;
                // ShowAddTableCommand is sent directly with one byte of cell data, bypassing the
                // menu.
                bus.Send(new ShowAddTableCommand
                {
                    GetCellDataFunc = () => new byte[] { 1 },
                    MbNode = new UniteMbNodeModel { Id = mbNode.Id, Title = mbNode.Title, OfficialMb = true }
                });
                // Ten message-loop rounds give a dialog the chance to appear before the test
                // asserts that none did.
                for (var i = 0; i < 10; i++)
                {
                    Application.DoEvents();
                }
                Assert.Null(Ui.Open<EditTextDialog>());
                // The AddInfoCommand handler refuses on its own, so read-only mode is enforced at
                // the command as well as in the window.
                Assert.Throws<BizException>(() => bus.Send(new AddInfoCommand { UnitProjectId = 1, MbNodeId = mbNode.Id, OfficialMb = true, Title = "只读", CellData = new byte[] { 1 } }));
                ClientLoginType.ReadOnly = false;
                Assert.Equal(before, Infos(bus).Count);
            });
        }
    }
}
