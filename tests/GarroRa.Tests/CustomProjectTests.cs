/*
 * Exercises the main window's custom-project pane against a shared API server process, with the
 * project tree seeded from a JSON file of CustomProjectModel rows. WithPane writes the seed into a
 * fresh data folder, sets the static login flags, opens MainForm on a new bus, selects the 单位工程
 * tab and hands the pane to the test's steps. Its finally block restores the flags and deletes the
 * folder. The helpers reach the pane's private tree and menu handlers by name, and InFile reads
 * the saved JSON back, so each change is checked both in the tree and on disk.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using GarroRa.Forms;
using GarroRa.Forms.Common;
using GarroRa.Handlers;
using GarroRa.Models;
using GarroRa.Utils;
using Newtonsoft.Json;
using NortaNia.Forms;
using SyroRex.Bus;
using SyroRex.Logging;
using SyroRex.WinForm.Dialogs;
using SyroRex.WinForm.UserControls;
using Xunit;

namespace GarroRa.Tests
{
    /// <summary>The custom-project mode's pane ("单位工程"): the local tree in one file, through the main window.</summary>
    public class CustomProjectTests : IClassFixture<ApiServerProcess>
    {
        /// <summary>
        /// One server is shared by every test in the class through the class fixture, while each
        /// test still gets its own data folder.
        /// </summary>
        private readonly ApiServerProcess _server;

        public CustomProjectTests(ApiServerProcess server)
        {
            _server = server;
        }

        /// <summary>A folder "工程甲" with a folder "子目录" holding a form (the seed's table file 4001), and a folder "工程乙".</summary>
        private static readonly List<CustomProjectModel> Seed = new List<CustomProjectModel>
        {
            new CustomProjectModel { Id = 11, Name = "工程甲", NodeType = MbNodeType.Folder, SortNo = 1 },
            new CustomProjectModel { Id = 12, ParentId = 11, Name = "子目录", NodeType = MbNodeType.Folder, SortNo = 1 },
            new CustomProjectModel { Id = 13, ParentId = 12, Name = "钢筋原材料", NodeType = MbNodeType.Shi, SortNo = 1, TableCellFileId = 4001 },
            new CustomProjectModel { Id = 21, Name = "工程乙", NodeType = MbNodeType.Folder, SortNo = 2 },
        };

        /// <summary>
        /// readOnly sets the static login flag before the form is built. restart runs the steps
        /// twice, each time on a new bus and a new MainForm over the same data folder, so the
        /// second pass sees only what the first wrote to disk.
        /// </summary>
        private void WithPane(Action<MainForm, CustomProjectForm> steps, bool readOnly = false, bool restart = false)
        {
            var dataFolder = Path.Combine(Path.GetTempPath(), "garrora-" + Guid.NewGuid());
            // The settings come from string pairs through AppSettings.Load, so the ids and flags
            // are given as text and parsed there.
            var settings = AppSettings.Load(new NameValueCollection
            {
                { "SiteUrl", _server.SiteUrl }, { "TokenId", "demo-token" }, { "ProjectId", "1" }, { "UnitProjectId", "1" },
                { "DataFolder", dataFolder }, { "IsManager", "true" }, { "IsCustomProjectMode", "true" }
            });
            // The data folder is set before any path helper is called, so the seed write, InFile
            // and the log file all use this test's folder.
            PathUtils.DataFolder = settings.DataFolder;
            // A fresh temp folder has no subfolders yet, so the data file's directory is created
            // before writing.
            Directory.CreateDirectory(Path.GetDirectoryName(PathUtils.GetProjectDataFilePath()));
            // The file starts as exactly the four seed rows, serialized with the same JSON library
            // InFile reads it with.
            File.WriteAllText(PathUtils.GetProjectDataFilePath(), JsonConvert.SerializeObject(Seed));
            // IsManager and ReadOnly are static, so the finally block below resets them whatever
            // the steps do.
            ClientLoginType.IsManager = true;
            ClientLoginType.ReadOnly = readOnly;
            var logFactory = new FileLogFactory(PathUtils.GetLogFilePath());
            try
            {
                Ui.Run(() =>
                {
                    // Two passes when restart is set, otherwise one.
                    for (var run = 0; run < (restart ? 2 : 1); run++)
                    {
                        var bus = new InProcessBus(logFactory);
                        using (var form = new MainForm(bus, logFactory, settings))
                        {
                            form.Show();
                            // Pending messages are processed before the controls are searched.
                            Application.DoEvents();
                            var tabs = (TabControl)form.Controls.Find("LeftTabControl", true)[0];
                            // Single fails the test if the 单位工程 tab is missing or appears more
                            // than once.
                            var page = tabs.TabPages.Cast<TabPage>().Single(p => p.Text == "单位工程");
                            // As the user does: the tab shows, so the pane's windows are made on the UI thread.
                            tabs.SelectedTab = page;
                            Application.DoEvents();
                            steps(form, page.Controls.OfType<CustomProjectForm>().Single());
                        }
                    }
                }, 120);
            }
            finally
            {
                ClientLoginType.IsManager = false;
                ClientLoginType.ReadOnly = false;
                // The folder is deleted recursively even when an assertion inside the steps
                // throws.
                Directory.Delete(dataFolder, true);
            }
        }

        private static MyTreeView Tree(CustomProjectForm pane)
        {
            // The pane's tree is a private field, reached by its name.
            return Ui.Field<MyTreeView>(pane, "ProjectTreeView");
        }

        private static TreeNode Find(CustomProjectForm pane, string name)
        {
            // Searches nodes at every depth and returns null when no node has that text, which the
            // delete test relies on.
            return TreeNodeUtils.GetAllNodes(Tree(pane)).Cast<TreeNode>().FirstOrDefault(n => n.Text == name);
        }

        private static List<CustomProjectModel> InFile()
        {
            // Reads the saved rows straight from disk, so assertions see what the pane wrote
            // rather than its in-memory nodes.
            return JsonConvert.DeserializeObject<List<CustomProjectModel>>(File.ReadAllText(PathUtils.GetProjectDataFilePath()));
        }

        private static void Select(CustomProjectForm pane, TreeNode node)
        {
            // Both steps are needed: the tree takes the node as current, and the pane's change
            // handler is then run directly with it.
            Tree(pane).SetCurrentNode(node, true);
            Ui.Call(pane, "ProjectTreeView_TreeNodeChanged", node, EventArgs.Empty);
        }

        /// <summary>Types the names into the "新建工程" dialog that the menu item opens.</summary>
        private static void AddProjects(CustomProjectForm pane, string menuHandler, params string[] names)
        {
            // The dialog steps are set up before the menu handler is called, because that handler
            // shows the dialog and does not return until it closes.
            Ui.After(300, () =>
            {
                var dialog = Ui.Open<EditMultipleTextForm>();
                // Several names are joined with NewLine, one new project per line.
                Ui.Field<TextBox>(dialog, "ContentTextBox").Text = string.Join(Environment.NewLine, names);
                Ui.Field<Button>(dialog, "SubmitButton").PerformClick();
            });
            // A null sender and empty event args are passed because the handler is called
            // directly.
            Ui.Call(pane, menuHandler, null, EventArgs.Empty);
        }

        private static void Rename(CustomProjectForm pane, string name)
        {
            Ui.After(300, () =>
            {
                var dialog = Ui.Open<EditTextDialog>();
                Ui.Field<TextBox>(dialog, "TextBox").Text = name;
                Ui.Field<Button>(dialog, "SubmitButton").PerformClick();
            });
            Ui.Call(pane, "EditProjectNameMenuItem_Click", null, EventArgs.Empty);
        }

        [Fact]
        public void TheTreeLoadsFromTheLocalFile()
        {
            WithPane((form, pane) =>
            {
                // Only the two rows without a ParentId sit at the top level, in the seed's order.
                Assert.Equal(new[] { "工程甲", "工程乙" }, Tree(pane).Nodes.Cast<TreeNode>().Select(n => n.Text));
                // Nesting follows ParentId: 钢筋原材料 (parent 12) sits under 子目录, which itself sits
                // under 工程甲 (id 11).
                Assert.Equal("钢筋原材料", Find(pane, "子目录").Nodes[0].Text);
            });
        }

        [Fact]
        public void AFolderOpensThePageAndAFormOpensReadOnlyInTheCentre()
        {
            WithPane((form, pane) =>
            {
                var center = (TabControl)form.Controls.Find("CenterTabControl", true)[0];
                // Selecting a folder puts the 云上资料 page, holding a WebBrowser, in the first centre
                // tab.
                Select(pane, Find(pane, "工程甲"));
                Assert.Equal("云上资料", center.TabPages[0].Text);
                Assert.Single(center.TabPages[0].Controls.OfType<WebBrowser>());

                Select(pane, Find(pane, "钢筋原材料"));
                // Selecting a node with a TableCellFileId opens an editor in a tab titled with its
                // name, and the workbook is read-only.
                Assert.Equal("工程表格：钢筋原材料", center.TabPages[0].Text);
                var editor = center.TabPages[0].Controls.OfType<EditFormV3>().Single();
                Assert.True(editor.GetCell().WorkbookReadonly);
            });
        }

        [Fact]
        public void NewRootSiblingAndChildFoldersGoIntoTheFile()
        {
            WithPane((form, pane) =>
            {
                // Adds a root, then a sibling of 子目录 under 工程甲, then two children under 子目录; the
                // selection is set again before each menu call.
                AddProjects(pane, "CreateRootButton_Click", "工程丙");
                Select(pane, Find(pane, "子目录"));
                AddProjects(pane, "SameLevelAddProjectMenuItem_Click", "同级甲");
                Select(pane, Find(pane, "子目录"));
                AddProjects(pane, "AddProjectMenuItem_Click", "下级甲", "下级乙");

                // The new root comes after the two seeded roots, third at the top level.
                Assert.Equal("工程丙", Tree(pane).Nodes[2].Text);
                Assert.Same(Find(pane, "工程甲"), Find(pane, "同级甲").Parent);
                Assert.Same(Find(pane, "子目录"), Find(pane, "下级乙").Parent);
                var file = InFile();
                // A root row is written with a null ParentId.
                Assert.Null(file.Single(m => m.Name == "工程丙").ParentId);
                Assert.Equal(11, file.Single(m => m.Name == "同级甲").ParentId);
                Assert.Equal(new long?[] { 12, 12 }, file.Where(m => m.Name.StartsWith("下级")).Select(m => m.ParentId));
                // 子目录 already holds 钢筋原材料 at SortNo 1, so the two new children get SortNo 2 and 3,
                // in the order they were typed.
                Assert.Equal(new[] { 2, 3 }, file.Where(m => m.Name.StartsWith("下级")).Select(m => m.SortNo));
            });
        }

        [Fact]
        public void ARenameGoesIntoTheFileAndAnEmptyNameIsRefused()
        {
            WithPane((form, pane) =>
            {
                var node = Find(pane, "工程乙");
                // The rename handler acts on the current node, so the node is selected first.
                Select(pane, node);
                Rename(pane, "工程乙改");
                Assert.Equal("工程乙改", node.Text);
                Assert.Equal("工程乙改", InFile().Single(m => m.Id == 21).Name);

                // The second rename submits an empty name; the message box text is captured and
                // the dialog is closed so that the handler returns.
                string message = null;
                Ui.After(300, () =>
                {
                    var dialog = Ui.Open<EditTextDialog>();
                    Ui.Field<TextBox>(dialog, "TextBox").Text = "";
                    Ui.WhenMessageBox(text => { message = text; dialog.Close(); });
                    Ui.Field<Button>(dialog, "SubmitButton").PerformClick();
                });
                Ui.Call(pane, "EditProjectNameMenuItem_Click", null, EventArgs.Empty);
                Assert.Equal("请输入名称", message);
                // The refused name leaves the earlier rename in the file.
                Assert.Equal("工程乙改", InFile().Single(m => m.Id == 21).Name);
            });
        }

        [Fact]
        public void DeletingAFolderTakesItsDescendantsFromTheTreeAndTheFile()
        {
            WithPane((form, pane) =>
            {
                Select(pane, Find(pane, "子目录"));
                // The delete asks for confirmation, which the queued step answers with OK.
                Ui.After(300, () => Ui.AnswerMessageBox(DialogResult.OK));
                Ui.Call(pane, "DeleteProjectMenuItem_Click", null, EventArgs.Empty);

                Assert.Null(Find(pane, "子目录"));
                Assert.Null(Find(pane, "钢筋原材料"));
                // 子目录 (id 12) and its child 钢筋原材料 (id 13) are gone from the file, leaving only the
                // roots 11 and 21.
                Assert.Equal(new long[] { 11, 21 }, InFile().Select(m => m.Id).OrderBy(i => i));
            });
        }

        [Fact]
        public void TheCheckedTablesAreImportedUnderTheFolder()
        {
            WithPane((form, pane) =>
            {
                var target = Find(pane, "工程乙");
                Select(pane, target);
                string[] shown = null;
                Ui.After(500, () =>
                {
                    var dialog = Ui.Open<ImportTemplateForm>();
                    // The dialog's template tree is read before anything is chosen, so the test
                    // can check that 施工日志 is offered.
                    shown = TreeNodeUtils.GetAllNodes(Ui.Field<MyTreeView>(dialog, "ProjectTreeListView")).Cast<TreeNode>().Select(n => n.Text).ToArray();
                    Ui.Field<Button>(dialog, "SelectAllButton").PerformClick();
                    Ui.Field<Button>(dialog, "SubmitButton").PerformClick();
                    dialog.Close();
                });
                Ui.Call(pane, "ImportMenuItem_Click", null, EventArgs.Empty);

                Assert.Contains("施工日志", shown);
                var file = InFile();
                // under is declared null first so that the lambda can call itself: for an id it
                // yields each row whose ParentId matches, followed by every row beneath that row.
                Func<long?, IEnumerable<CustomProjectModel>> under = null;
                under = id => file.Where(m => m.ParentId == id).SelectMany(m => new[] { m }.Concat(under(m.Id)));
                var imported = under(21).ToList();
                // Folders are left out and the ids are sorted, so the check covers which tables
                // were imported, not their order or nesting.
                Assert.Equal(new long?[] { 4001, 4002, 4003, 4005 }, imported.Where(m => m.NodeType != MbNodeType.Folder).Select(m => m.TableCellFileId).OrderBy(i => i));
                // Counts the tree nodes whose FullPath begins with the target's path plus the
                // separator; the separator keeps 工程乙 itself out of the count, which must equal the
                // number of imported rows.
                Assert.Equal(imported.Count, TreeNodeUtils.GetAllNodes(Tree(pane)).Cast<TreeNode>().Count(n => n.FullPath.StartsWith(target.FullPath + Tree(pane).PathSeparator)));
                // The main window's status label shows 导入完成 once the import ends.
                Assert.Equal("导入完成", ((ToolStripStatusLabel)form.Controls.OfType<StatusStrip>().Single().Items["NotifyLabel"]).Text);
            });
        }

        [Fact]
        public void ChangesStayAfterAReloadAndARestart()
        {
            // run counts the WithPane passes: the first pass renames and reloads, and both passes
            // then run the same checks.
            var run = 0;
            WithPane((form, pane) =>
            {
                if (run++ == 0)
                {
                    Select(pane, Find(pane, "工程甲"));
                    Rename(pane, "工程甲改");
                    // The assertions below see the tree after the reload on the first pass, and
                    // after a new bus and form on the second.
                    Ui.Call(pane, "ReladToolButton_Click", null, EventArgs.Empty);
                }
                Assert.Equal(new[] { "工程甲改", "工程乙" }, Tree(pane).Nodes.Cast<TreeNode>().Select(n => n.Text));
                // 钢筋原材料 is still in the tree, so neither the reload nor the restart lost nested
                // rows.
                Assert.NotNull(Find(pane, "钢筋原材料"));
            }, restart: true);
        }

        [Fact]
        public void AReadOnlyLoginChangesNothing()
        {
            WithPane((form, pane) =>
            {
                // When read-only, both the root button and the whole context menu are disabled, so
                // no editing handler can be reached from the pane.
                Assert.False(Ui.Field<ToolStripButton>(pane, "CreateRootButton").Enabled);
                Assert.False(Ui.Field<ContextMenuStrip>(pane, "ProjectMenu").Enabled);
            }, readOnly: true);
        }
    }
}
