/*
 * Drives the running main window through its template tree and examples pane, reaching private
 * controls and handlers through Ui.Field and Ui.Call rather than by clicking. Each test hands its
 * steps to WithMainWindow, which runs them on the window together with the in-process bus. The
 * helpers MbTree, Examples and ExpandAllTables locate the controls the steps then act on. Table
 * nodes exist only after their libraries are expanded, so tests expand first. They then call the
 * tree-changed handler themselves so that the editor and the examples pane follow the chosen
 * table.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using GarroRa.Commands.Apis.SpaceSelfExample;
using GarroRa.Forms;
using GarroRa.Forms.Common;
using GarroRa.Models;
using GarroRa.Utils;
using NortaNia.Forms;
using SyroRex.Bus;
using SyroRex.Exceptions;
using SyroRex.Logging;
using SyroRex.WinForm.UserControls;
using Xunit;

namespace GarroRa.Tests
{
    /// <summary>The main window with its template and examples panes, against the stand-in service.</summary>
    public class PaneTests : IClassFixture<ApiServerProcess>
    {
        /// <summary>
        /// xUnit builds one ApiServerProcess for the class and passes that same instance to every
        /// test's constructor.
        /// </summary>
        private readonly ApiServerProcess _server;

        public PaneTests(ApiServerProcess server)
        {
            _server = server;
        }

        /// <summary>Shows the main window as the program starts it, and runs the steps on it.</summary>
        private void WithMainWindow(bool isManager, Action<MainForm, InProcessBus> steps)
        {
            _server.WithMainWindow(steps, isManager);
        }

        /// <summary>
        /// The template tree is a private field of the private _mbForm on the main window, so it
        /// takes two reflective lookups to reach it.
        /// </summary>
        private static MyTreeView MbTree(MainForm form)
        {
            return Ui.Field<MyTreeView>(Ui.Field<MbForm>(form, "_mbForm"), "MbTreeView");
        }

        /// <summary>
        /// Searches the whole control tree for RightTabControl and expects exactly one LiForm
        /// across its tab pages, so Single throws if there are none or several. The tab page
        /// holding it is its Parent, and the first test checks that page's text.
        /// </summary>
        private static LiForm Examples(MainForm form)
        {
            return form.Controls.Find("RightTabControl", true)[0].Controls.Cast<TabPage>().SelectMany(p => p.Controls.OfType<LiForm>()).Single();
        }

        /// <summary>Opens every library (the expand button) and gives the template tables.</summary>
        private static List<TreeNode> ExpandAllTables(MainForm form)
        {
            var tree = MbTree(form);
            foreach (TreeNode library in tree.Nodes.Cast<TreeNode>().ToList())
            {
                tree.SetCurrentNode(library, true);
                Ui.Call(Ui.Field<MbForm>(form, "_mbForm"), "ExpandTreeNodeButton_Click", null, EventArgs.Empty);
            }
            return TreeNodeUtils.GetAllNodes(tree).Cast<TreeNode>().Where(n => (n.Tag as MbNodeModel)?.CellInfoId != null).ToList();
        }

        [Fact]
        public void TemplateTreeLoadsAndATableOpensReadOnlyWithItsExamples()
        {
            WithMainWindow(true, (form, bus) =>
            {
                var tree = MbTree(form);
                Assert.Contains("自建模板", tree.Nodes.Cast<TreeNode>().Select(n => n.Text));
                var library = tree.Nodes[0];
                Assert.True(library.Tag is MbModel);
                // Expand plus DoEvents must replace the library's loading placeholder with real
                // children before the counts are checked.
                library.Expand();
                Application.DoEvents();
                Assert.True(library.Nodes.Count > 0);
                Assert.DoesNotContain("加载中...", library.Nodes.Cast<TreeNode>().Select(n => n.Text));

                // Only a table whose model already carries examples is chosen, so the example
                // count below has something to compare against. First throws if no table has any.
                var table = ExpandAllTables(form).First(n => ((MbNodeModel)n.Tag).Examples?.Count > 0);
                tree.SetCurrentNode(table, true);
                // The tree-changed handler is called directly after selecting the node. DoEvents
                // then lets the resulting editor tab and examples updates run before they are
                // checked.
                Ui.Call(Ui.Field<MbForm>(form, "_mbForm"), "MBTreeView_TreeNodeChanged", table, EventArgs.Empty);
                Application.DoEvents();

                var center = (TabControl)form.Controls.Find("CenterTabControl", true)[0];
                var editor = center.TabPages.Cast<TabPage>().SelectMany(p => p.Controls.OfType<EditFormV3>()).Single();
                // A table opened from the template tree must open read-only, and the first center
                // tab must carry the table's title.
                Assert.True(editor.GetCell().WorkbookReadonly);
                Assert.Contains(table.Text, center.TabPages[0].Text);

                var examples = Ui.Field<MyTreeView>(Examples(form), "LiTreeView");
                // The examples tree may hold more nodes than the model's own list, hence >=. The
                // tab title shows the tree's count, e.g. 3 nodes gives 示例(3).
                Assert.True(examples.Nodes.Count >= ((MbNodeModel)table.Tag).Examples.Count);
                Assert.Equal("示例(" + examples.Nodes.Count + ")", Examples(form).Parent.Text);
            });
        }

        [Fact]
        public void SearchFindsTemplatesByKeywordAndShowsTheHitInTheTree()
        {
            WithMainWindow(true, (form, bus) =>
            {
                // The last table is remembered and the tree is collapsed, so the final IsVisible
                // check proves the search hit expanded its parents.
                var table = ExpandAllTables(form).Last();
                MbTree(form).CollapseAll();
                using (var dialog = new SearchMbDialog(bus, bus, new FileLogFactory(PathUtils.GetLogFilePath())))
                {
                    dialog.Show();
                    var keyBox = Ui.Field<ComboBox>(dialog, "SearchKeyComboBox");
                    // A blank keyword makes Search throw BizException instead of searching.
                    keyBox.Text = " ";
                    Assert.Throws<BizException>(() => Ui.Call(dialog, "Search"));
                    // The keyword is three characters taken from inside the title, starting at
                    // index 1, so a match cannot rely on the title's start. A title shorter than
                    // four characters would make Substring throw.
                    keyBox.Text = table.Text.Substring(1, 3);
                    string found = null;
                    // The result message box is captured rather than shown, and its text must
                    // begin with 查找到.
                    Ui.WhenMessageBox(text => found = text);
                    Ui.Call(dialog, "Search");
                    Assert.StartsWith("查找到", found);
                    var hits = Ui.Field<MyTreeView>(dialog, "InfoTreeView").Nodes.Cast<TreeNode>().ToList();
                    var hit = hits.Single(n => n.Text == table.Text);
                    // Single-clicking the hit must select the very same TreeNode instance in the
                    // main template tree, which Assert.Same checks after the dialog is disposed.
                    Ui.Call(dialog, "InfoTreeView_TreeNodeSigleClick", hit, EventArgs.Empty);
                }
                Assert.Same(table, MbTree(form).CurrentNode);
                Assert.True(table.IsVisible);
            });
        }

        [Fact]
        public void ManagersDeleteASharedExampleFromTheServiceReadOnlyAndOthersCannot()
        {
            WithMainWindow(false, (form, bus) =>
            {
                // A window opened without manager rights hides the delete item outright.
                var item = Ui.Field<ToolStripMenuItem>(Examples(form), "DelSpaceSelfExampleMenuItem");
                Assert.False(item.Visible);
            });
            WithMainWindow(true, (form, bus) =>
            {
                // The table is chosen by asking the service, not the model, for its shared
                // examples, so the example deleted below really exists on the service.
                var table = ExpandAllTables(form).First(n => bus.SendAndGetResult(new GetSpaceSelfExampleListCommand { MbNodeId = ((MbNodeModel)n.Tag).Id }, m => m.ReturnExamples).Count > 0);
                var mbNodeId = ((MbNodeModel)table.Tag).Id;
                MbTree(form).SetCurrentNode(table, true);
                Ui.Call(Ui.Field<MbForm>(form, "_mbForm"), "MBTreeView_TreeNodeChanged", table, EventArgs.Empty);
                Application.DoEvents();
                var examples = Ui.Field<MyTreeView>(Examples(form), "LiTreeView");
                var shared = examples.Nodes.Cast<TreeNode>().First(n => n.Tag is SpaceSelfExampleModel);
                var id = ((SpaceSelfExampleModel)shared.Tag).Id;
                examples.SetCurrentNode(shared, true);
                // ClientLoginType.ReadOnly is static. It is set only for the first delete attempt
                // and cleared right after it.
                ClientLoginType.ReadOnly = true;
                string refused = null;
                // Ui.After queues the replies before the click: OK to the confirm question, then
                // capture of the refusal text. The 300 ms delay gives the confirm box time to open
                // while the click handler waits on it.
                Ui.After(300, () => { Ui.AnswerMessageBox(DialogResult.OK); Ui.WhenMessageBox(text => refused = text); });
                Ui.Call(Examples(form), "DelSpaceSelfExampleMenuItem_Click", null, EventArgs.Empty);
                ClientLoginType.ReadOnly = false;
                Assert.Equal("只读登录不能修改数据", refused);
                // The read-only refusal must leave the example on the service.
                Assert.Contains(id, bus.SendAndGetResult(new GetSpaceSelfExampleListCommand { MbNodeId = mbNodeId }, m => m.ReturnExamples).Select(e => e.Id));

                // The second attempt is not read-only. Confirming must remove the node from the
                // examples tree and the example from the service's list for that template node.
                Ui.After(300, () => Ui.AnswerMessageBox(DialogResult.OK));
                Ui.Call(Examples(form), "DelSpaceSelfExampleMenuItem_Click", null, EventArgs.Empty);
                Assert.DoesNotContain(shared, examples.Nodes.Cast<TreeNode>());
                var left = bus.SendAndGetResult(new GetSpaceSelfExampleListCommand { MbNodeId = mbNodeId }, m => m.ReturnExamples);
                Assert.DoesNotContain(id, left.Select(e => e.Id));
            });
        }
    }
}
