/*
 * Drives the WBS pane of the main window by calling its own event handlers by name. It uses the
 * shared ApiServerProcess fixture, whose WithMainWindow supplies the running form and its bus.
 * Each modal dialog is answered by a callback scheduled with Ui.After before the handler that
 * opens it. That handler call returns only after the callback has answered, so the assertions read
 * what the callback captured. Results are checked twice: against the WBS nodes the service
 * returns, and against the pane's own tree.
 */
using System;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using GarroRa.Commands.Apis.Wbs;
using GarroRa.Forms;
using GarroRa.Forms.Common;
using GarroRa.Handlers;
using GarroRa.Models;
using GarroRa.Utils;
using SyroRex.Bus;
using SyroRex.Logging;
using SyroRex.WinForm.Dialogs;
using SyroRex.WinForm.UserControls;
using Xunit;

namespace GarroRa.Tests
{
    /// <summary>The WBS pane's import of the unit project's tables, through the main window.</summary>
    public class ImportTests : IClassFixture<ApiServerProcess>
    {
        private readonly ApiServerProcess _server;

        public ImportTests(ApiServerProcess server)
        {
            _server = server;
        }

        private void WithWbsPane(Action<WbsForm, InProcessBus> steps)
        {
            _server.WithMainWindow((form, bus) =>
            {
                // Finds the pane by the text of its tab. Single throws if that tab is missing or
                // appears twice.
                var page = ((TabControl)form.Controls.Find("LeftTabControl", true)[0]).TabPages.Cast<TabPage>().Single(p => p.Text == "单位工程");
                steps(page.Controls.OfType<WbsForm>().Single(), bus);
            });
        }

        private static MyTreeView Tree(WbsForm pane)
        {
            return Ui.Field<MyTreeView>(pane, "WbsTreeView");
        }

        private static TreeNode Find(WbsForm pane, Func<WbsModel, bool> match)
        {
            // Only nodes tagged with a WbsModel are matched, so untagged or placeholder nodes are
            // skipped. Returns null when nothing matches.
            return TreeNodeUtils.GetAllNodes(Tree(pane)).Cast<TreeNode>().FirstOrDefault(n => n.Tag is WbsModel && match((WbsModel)n.Tag));
        }

        [Fact]
        public void TheCheckedTablesGoUnderTheCurrentFolderWithTheirTemplateFolders()
        {
            WithWbsPane((pane, bus) =>
            {
                // The root is made current first, so the folder added next goes under it.
                Tree(pane).SetCurrentNode(Tree(pane).Nodes[0], true);
                Ui.After(300, () =>
                {
                    var dialog = Ui.Open<EditMultipleTextForm>();
                    Ui.Field<TextBox>(dialog, "ContentTextBox").Text = "导入目标";
                    Ui.Field<Button>(dialog, "SubmitButton").PerformClick();
                });
                // Opens the text dialog answered above, which names the new folder 导入目标.
                Ui.Call(pane, "AddFolderMenuItem_Click", null, EventArgs.Empty);
                var target = Find(pane, m => m.Name == "导入目标");
                Tree(pane).SetCurrentNode(target, true);
                // The node-changed handler is called directly, so the pane takes the new folder as
                // its current node before the import.
                Ui.Call(pane, "WbsTreeView_TreeNodeChanged", target, EventArgs.Empty);

                string[] shown = null;
                string message = null;
                Ui.After(500, () =>
                {
                    var dialog = Ui.Open<ImportWbsMbForm>();
                    var tree = Ui.Field<MyTreeView>(dialog, "ProjectTreeListView");
                    shown = TreeNodeUtils.GetAllNodes(tree).Cast<TreeNode>().Select(n => n.Text).ToArray();
                    // When the import finishes, its message box is captured and the dialog is
                    // closed, letting ImportMenuItem_Click return.
                    Ui.WhenMessageBox(text => { message = text; dialog.Close(); });
                    Ui.Field<Button>(dialog, "SelectAllButton").PerformClick();
                    Ui.Field<Button>(dialog, "SubmitButton").PerformClick();
                });
                Ui.Call(pane, "ImportMenuItem_Click", null, EventArgs.Empty);

                Assert.Contains("施工日志", shown);
                Assert.Equal("导入完成", message);
                var targetId = ((WbsModel)target.Tag).Id;
                // The nodes are read back from the service for unit project 1, not from the pane.
                var serviceNodes = bus.SendAndGetResult(new GetWbsNodesCommand { UnitProjectId = 1 }, m => m.ReturnWbsDatas).List;
                Func<long, System.Collections.Generic.IEnumerable<WbsModel>> under = null;
                // The lambda is declared null first so it can call itself. It yields each child of
                // an id, followed depth-first by that child's descendants.
                under = id => serviceNodes.Where(n => n.ParentId == id).SelectMany(n => new[] { n }.Concat(under(n.Id)));
                var imported = under(targetId).ToList();
                // The four imported tables carry info ids 1 to 4. Any folders come along with
                // them.
                Assert.Equal(new long[] { 1, 2, 3, 4 }, imported.Where(n => !n.IsFolder).Select(n => n.InfoId.Value).OrderBy(i => i));
                Assert.Contains(imported, n => n.IsFolder);
                // The tables keep the tree of their templates: a table's folder is a template folder.
                Assert.All(imported.Where(n => n.InfoId == 1 || n.InfoId == 3), n => Assert.NotEqual(targetId, n.ParentId));
                // Every imported node also appears in the pane's tree, so the pane was refreshed
                // after the import.
                Assert.Equal(imported.Count, TreeNodeUtils.GetAllNodes(Tree(pane)).Cast<TreeNode>().Count(n => n.Tag is WbsModel && imported.Any(i => i.Id == ((WbsModel)n.Tag).Id)));
            });
        }
    }
}
