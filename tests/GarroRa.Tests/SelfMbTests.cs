/*
 * Drives the self-built template managers and their dialogs end to end against the service run by
 * the ApiServerProcess fixture, then checks what that service wrote to its JSON lists and cell
 * files under DataFolder. Most tests go through WithManager, which opens the pane's manage menu,
 * picks a manager type and hands the loaded manager to the steps. Every dialog's steps are queued
 * through When before the handler call that opens the dialog, and When keeps re-checking until the
 * dialog is there. Stored rereads a list from disk on each call, so it always reflects the latest
 * write, and tests find rows by title or Id rather than by position.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using AxCELL50LibU;
using GarroRa.Commands.Apis.SelfMbs;
using GarroRa.Commands.MbCellCache.SelfMbCells;
using GarroRa.Commands.PageUrls;
using GarroRa.Forms;
using GarroRa.Forms.Common;
using GarroRa.Forms.Common.MbManager;
using GarroRa.Forms.Self.Mb.MbManager;
using NYAppCommon.Forms.CellSetting;
using GarroRa.Handlers;
using GarroRa.Models;
using GarroRa.Utils;
using NortaNia;
using NortaNia.Forms;
using NortaNia.Models;
using Newtonsoft.Json.Linq;
using NYAppCell.Links;
using SyroRex.Bus;
using SyroRex.Exceptions;
using SyroRex.Logging;
using SyroRex.Securitys;
using SyroRex.WinForm.Dialogs;
using SyroRex.WinForm.UserControls;
using Xunit;

namespace GarroRa.Tests
{
    /// <summary>The self-built template managers, opened from the template pane's menu, against the stand-in service.</summary>
    public class SelfMbTests : IClassFixture<ApiServerProcess>
    {
        /// <summary>
        /// Shared by every test of the class through IClassFixture, so the service and its data
        /// folder carry over from test to test; looking rows up by title or Id keeps the checks
        /// valid whatever earlier tests added.
        /// </summary>
        private readonly ApiServerProcess _server;

        public SelfMbTests(ApiServerProcess server)
        {
            _server = server;
        }

        /// <summary>What the stand-in keeps in a list (e.g. "SelfMbNodes").</summary>
        private JArray Stored(string list)
        {
            // Parses the list's whole file again on every call, so a JToken taken from an earlier
            // call is a snapshot and must be read again to see later changes; a list with no file
            // makes File.ReadAllText throw.
            return JArray.Parse(File.ReadAllText(Path.Combine(_server.DataFolder, list + ".json")));
        }

        /// <summary>Runs the steps once the condition holds, polling on the UI loop.</summary>
        private static void When(Func<bool> ready, Action step)
        {
            // Re-registers itself with the same condition whenever the check fails, so it keeps
            // polling until the condition holds and has no timeout; the step runs once, on the
            // first check that passes.
            Ui.After(200, () =>
            {
                if (ready()) step();
                else When(ready, step);
            });
        }

        /// <summary>
        /// The template pane's manage menu, then the dialog's option: the manager's steps run once its
        /// tree is loaded, and the manager closes after them.
        /// </summary>
        private void WithManager<T>(string option, Action<T, InProcessBus> steps) where T : Form
        {
            // The outer When is queued before the menu click and the inner ones before the option
            // call, because each of those calls leads to the next dialog. The manager counts as
            // ready only when its MBTreeView is visible and holds nodes, so the steps never see a
            // half-loaded tree.
            _server.WithMainWindow((form, bus) =>
            {
                When(() => Ui.Open<SelectMbManagerTypeDialog>() != null, () =>
                {
                    When(() => Ui.Open<T>() != null && Ui.Field<MyTreeView>(Ui.Open<T>(), "MBTreeView").Visible
                        && Ui.Field<MyTreeView>(Ui.Open<T>(), "MBTreeView").Nodes.Count > 0, () =>
                    {
                        var manager = Ui.Open<T>();
                        // Close in finally means the manager is closed even when a step's
                        // assertion throws.
                        try { steps(manager, bus); }
                        finally { manager.Close(); }
                    });
                    Ui.Call(Ui.Open<SelectMbManagerTypeDialog>(), option, null, EventArgs.Empty);
                });
                Ui.Call(Ui.Field<MbForm>(form, "_mbForm"), "ManageSelfMbMenuItem_Click", null, EventArgs.Empty);
                // Once the menu handler returns, the type-selection dialog is expected to be gone
                // again.
                Assert.Null(Ui.Open<SelectMbManagerTypeDialog>());
            });
        }

        private static TreeNode Node(MyTreeView tree, string title)
        {
            // First throws when no node has the title; with duplicate titles the first one in
            // GetAllNodes order wins.
            return TreeNodeUtils.GetAllNodes(tree).Cast<TreeNode>().First(n => n.Text == title);
        }

        /// <summary>Selects the node (null: the root) as a click does.</summary>
        private static void Select(Form manager, string title)
        {
            var tree = Ui.Field<MyTreeView>(manager, "MBTreeView");
            // Null picks Nodes[0], the top node, which the tests select to add or paste at the top
            // level.
            tree.SetCurrentNode(title == null ? tree.Nodes[0] : Node(tree, title), true);
        }

        /// <summary>Selects the node, then runs the menu item; a dialog it opens gets the steps.</summary>
        private static void Menu(Form manager, string title, string handler, Action dialogSteps = null)
        {
            Select(manager, title);
            // The dialog steps are queued before the handler call and fire once the last open form
            // is a DialogBase; handlers that open no dialog are called without steps.
            if (dialogSteps != null) When(() => Application.OpenForms.Count > 0 && Application.OpenForms[Application.OpenForms.Count - 1] is DialogBase, dialogSteps);
            Ui.Call(manager, handler, null, EventArgs.Empty);
        }

        private static void EnterTitles(params string[] titles)
        {
            var form = Ui.Open<EditMultipleTextForm>();
            // One title per line; two titles give two new folders, as the table-manager test
            // relies on.
            Ui.Field<TextBox>(form, "ContentTextBox").Text = string.Join("\n", titles);
            Ui.Call(form, "SubmitButton_Click", null, EventArgs.Empty);
        }

        private static void EditNode<TForm>(string title) where TForm : Form
        {
            var form = Ui.Open<TForm>();
            Ui.Field<TextBox>(form, "TitleTextBox").Text = title;
            // Sets the title and calls EnterHandler; a refused title makes this call throw
            // BizException, which AnEmptyNameIsRefused expects.
            Ui.Call(form, "EnterHandler");
        }

        [Fact]
        public void AnOfficialTableIsAddedToTheSelfBuiltTablesAndBaoYanDans()
        {
            _server.WithMainWindow((form, bus) =>
            {
                var pane = Ui.Field<MbForm>(form, "_mbForm");
                var tree = Ui.Field<MyTreeView>(pane, "MbTreeView");
                // Every top-level library is expanded first so the search below can reach table
                // nodes inside them; ToList copies the node list before the loop works on the
                // tree.
                foreach (TreeNode library in tree.Nodes.Cast<TreeNode>().ToList())
                {
                    tree.SetCurrentNode(library, true);
                    Ui.Call(pane, "ExpandTreeNodeButton_Click", null, EventArgs.Empty);
                }
                // Nodes without an MbNodeModel tag, or with a null CellInfoId, are skipped; the
                // first remaining node is the table to add.
                var table = TreeNodeUtils.GetAllNodes(tree).Cast<TreeNode>().First(n => (n.Tag as MbNodeModel)?.CellInfoId != null);
                tree.SetCurrentNode(table, false);
                // The same table goes both to the self-built tables and to the BaoYanDans list.
                Ui.Call(pane, "AddToTemplateTableToolStripMenuItem_Click", null, EventArgs.Empty);
                Ui.Call(pane, "AddToTemplateBydToolStripMenuItem_Click", null, EventArgs.Empty);

                // The new node is expected at the end of SelfMbNodes, with its content stored as
                // files/<CellFileId>.cell.
                var added = Stored("SelfMbNodes").Last();
                Assert.Equal(table.Text, (string)added["Title"]);
                Assert.True(File.Exists(Path.Combine(_server.DataFolder, "files", added["CellFileId"] + ".cell")));
                Assert.Equal(table.Text, (string)Stored("BaoYanDans").Last()["Title"]);
            });
        }

        [Fact]
        public void TableManagerAddsEditsRenamesMovesAndDeletesOnTheService()
        {
            WithManager<UserTableMbManager>("UserTableMbManagerOption_Click", (manager, bus) =>
            {
                var tree = Ui.Field<MyTreeView>(manager, "MBTreeView");
                // In the fixture's data the folder 项目自建表格 holds 施工日志 as its first table.
                Assert.Equal("施工日志", Node(tree, "项目自建表格").Nodes[0].Text);

                // Adds 甲目录 then 乙目录 at the top level, in that order, which the move-up check below
                // depends on.
                Menu(manager, null, "AddFolderMenuItem_Click", () => EnterTitles("甲目录", "乙目录"));
                Menu(manager, "甲目录", "AddTableMenuItem_Click", () => EditNode<NodeEditForm>("新表"));
                var added = Stored("SelfMbNodes").Single(n => (string)n["Title"] == "新表");
                // The table added with 甲目录 selected takes that folder's Id as ParentId, and its
                // cell file is also cached locally at GetSelfMbCellPath.
                Assert.Equal((long)Stored("SelfMbNodes").Single(n => (string)n["Title"] == "甲目录")["Id"], (long)added["ParentId"]);
                Assert.True(File.Exists(PathUtils.GetSelfMbCellPath((long)added["CellFileId"])));

                // The editor takes input inside the modal manager; an edit is uploaded when another node is chosen.
                var cell = Ui.Field<EditFormV3>(manager, "_cellForm").GetCell();
                Assert.True(cell.Enabled);
                // Writes into col 1, row 1 of sheet 0 of the open table.
                cell.SetCellString(1, 1, 0, "改过");
                Select(manager, "施工日志");
                var saved = Stored("SelfMbNodes").Single(n => (string)n["Title"] == "新表");
                // The upload gets a new CellFileId rather than overwriting the old file; that new
                // file is then read back to find the written text.
                Assert.NotEqual((long)added["CellFileId"], (long)saved["CellFileId"]);
                var content = File.ReadAllBytes(Path.Combine(_server.DataFolder, "files", saved["CellFileId"] + ".cell"));
                using (var uploaded = CellUtils.CreateCell(content))
                {
                    Assert.Equal("改过", uploaded.GetCellString(1, 1, 0));
                }

                Menu(manager, "新表", "RenameMenuItem_Click", () => EditNode<NodeEditForm>("改名表"));
                // The rename keeps the node's Id and changes only Title.
                Assert.Equal("改名表", (string)Stored("SelfMbNodes").Single(n => (long)n["Id"] == (long)added["Id"])["Title"]);

                // Moving 乙目录 up swaps the two folders' SortNo, so ordering by SortNo now puts it
                // first.
                Menu(manager, "乙目录", "ToolMoveUp_Click");
                var folders = Stored("SelfMbNodes").Where(n => (string)n["Title"] == "甲目录" || (string)n["Title"] == "乙目录").OrderBy(n => (int)n["SortNo"]);
                Assert.Equal(new[] { "乙目录", "甲目录" }, folders.Select(n => (string)n["Title"]));
                Func<string, JToken> folder = title => Stored("SelfMbNodes").Single(n => (string)n["Title"] == title);
                // Moving right nests 甲目录 under 乙目录, the sibling now above it, both on the service
                // and in the tree.
                Menu(manager, "甲目录", "ToolMoveRight_Click");
                Assert.Equal((long)folder("乙目录")["Id"], (long)folder("甲目录")["ParentId"]);
                Assert.Same(Node(tree, "乙目录"), Node(tree, "甲目录").Parent);
                // Moving left brings it back to the top level, stored as a null ParentId.
                Menu(manager, "甲目录", "ToolMoveLeft_Click");
                Assert.Equal(JTokenType.Null, folder("甲目录")["ParentId"].Type);

                // The OK answer to the delete confirmation is queued before the delete asks for
                // it.
                When(() => Application.OpenForms.Cast<Form>().Any(f => f.GetType().Name == "MessageBoxForm"), () => Ui.AnswerMessageBox(DialogResult.OK));
                Menu(manager, "甲目录", "DeleteMenuItem_Click");
                // Deleting the folder also removes the table inside it and that table's uploaded
                // cell file.
                Assert.DoesNotContain(Stored("SelfMbNodes"), n => (string)n["Title"] == "甲目录" || (long)n["Id"] == (long)added["Id"]);
                Assert.False(File.Exists(Path.Combine(_server.DataFolder, "files", saved["CellFileId"] + ".cell")));
            });
        }

        /// <summary>Picks the project in the project list, then ticks the template in the list of its templates and imports.</summary>
        private static void ImportFrom<TSelect>(string projectName, string template) where TSelect : Form
        {
            // Waits for the picker's three tabs, then selects the tab whose ListBox holds the
            // project. The inner When is queued before Submit, which leads to the template
            // selector; the import must report exactly one table, after which the selector is
            // closed. Callers queue this before the menu handler that opens the picker.
            When(() => Ui.Open<ImportFromProjectForm>()?.Controls.OfType<TabControl>().Single().TabPages.Count == 3, () =>
            {
                var picker = Ui.Open<ImportFromProjectForm>();
                var tabs = picker.Controls.OfType<TabControl>().Single();
                tabs.SelectedTab = tabs.TabPages.Cast<TabPage>().First(p => p.Controls.OfType<ListBox>().Single().Items.Cast<ProjectModel>().Any(m => m.Name == projectName));
                var list = tabs.SelectedTab.Controls.OfType<ListBox>().Single();
                list.SelectedItem = list.Items.Cast<ProjectModel>().First(m => m.Name == projectName);
                When(() => Ui.Open<TSelect>() != null && Ui.Field<MyTreeView>(Ui.Open<TSelect>(), "MBTreeView").Visible
                    && Ui.Field<MyTreeView>(Ui.Open<TSelect>(), "MBTreeView").Nodes.Count > 0, () =>
                {
                    var select = Ui.Open<TSelect>();
                    Node(Ui.Field<MyTreeView>(select, "MBTreeView"), template).Checked = true;
                    Ui.WhenMessageBox(text =>
                    {
                        Assert.Equal("成功导入1张。", text);
                        select.Close();
                    });
                    Ui.Call(select, "InputToolStripButton_Click", null, EventArgs.Empty);
                });
                Ui.Call(picker, "Submit");
            });
        }

        [Fact]
        public void TablesAreImportedFromAnotherProjectWithTheirContent()
        {
            WithManager<UserTableMbManager>("UserTableMbManagerOption_Click", (manager, bus) =>
            {
                // The selected folder is the import target; 901 below is its Id, as the
                // classic-manager test's add also shows.
                Select(manager, "项目自建表格");
                ImportFrom<SelectSelfMbForm>("滨江花园二期", "混凝土浇筑记录");
                // ImportFrom's steps are already queued, so this one call runs the whole
                // picker-and-selector sequence.
                Ui.Call(manager, "ImportFromProjectMenuItem_Click", null, EventArgs.Empty);

                // The source stays in project 2; the copy in project 1 gets its own CellFileId but
                // a byte-for-byte equal cell file.
                var source = Stored("SelfMbNodes").Single(n => (string)n["Title"] == "混凝土浇筑记录" && (long)n["ProjectId"] == 2);
                var copy = Stored("SelfMbNodes").Single(n => (string)n["Title"] == "混凝土浇筑记录" && (long)n["ProjectId"] == 1);
                Assert.Equal(901, (long)copy["ParentId"]);
                Assert.NotEqual((long)source["CellFileId"], (long)copy["CellFileId"]);
                var files = Path.Combine(_server.DataFolder, "files");
                Assert.Equal(File.ReadAllBytes(Path.Combine(files, source["CellFileId"] + ".cell")), File.ReadAllBytes(Path.Combine(files, copy["CellFileId"] + ".cell")));
                Assert.Contains("混凝土浇筑记录", Node(Ui.Field<MyTreeView>(manager, "MBTreeView"), "项目自建表格").Nodes.Cast<TreeNode>().Select(n => n.Text));
            });
        }

        [Fact]
        public void BaoYanDanManagerAddsRenamesCopiesAndImportsOnTheService()
        {
            WithManager<BaoYanDanMbManager>("BaoYanDanMbManagerOption_Click", (manager, bus) =>
            {
                // Added under 报验单, whose Id is 921; the cell is cached locally at
                // GetBaoYanDanCellPath, keyed by CellCloudFileId.
                Menu(manager, "报验单", "AddTableMenuItem_Click", () => EditNode<NodeEditForm2>("新报验单"));
                var added = Stored("BaoYanDans").Single(n => (string)n["Title"] == "新报验单");
                Assert.Equal(921, (long)added["ParentId"]);
                Assert.True(File.Exists(PathUtils.GetBaoYanDanCellPath((long)added["CellCloudFileId"])));

                Menu(manager, "新报验单", "RenameMenuItem_Click", () => EditNode<NodeEditForm2>("改名报验单"));
                Assert.Equal("改名报验单", (string)Stored("BaoYanDans").Single(n => (long)n["Id"] == (long)added["Id"])["Title"]);
                Func<JToken> renamed = () => Stored("BaoYanDans").Single(n => (long)n["Id"] == (long)added["Id"]);
                Menu(manager, "改名报验单", "ToolMoveUp_Click");
                // Rows with a null ParentId are filtered out first, since casting a null JToken
                // value to long throws; within folder 921 the moved-up table now sorts before
                // 工程报验申请表.
                Assert.Equal(new[] { "改名报验单", "工程报验申请表" }, Stored("BaoYanDans").Where(n => n["ParentId"].Type != JTokenType.Null && (long)n["ParentId"] == 921)
                    .OrderBy(n => (int)n["SortNo"]).Select(n => (string)n["Title"]));
                Menu(manager, "改名报验单", "ToolMoveLeft_Click");
                // Moving left puts the renamed table at the top level.
                Assert.Equal(JTokenType.Null, renamed()["ParentId"].Type);

                // Copy, then paste with the top node selected, gives a second 工程报验申请表 in project
                // 1, placed at the top level.
                Menu(manager, "工程报验申请表", "CopyMenuItem_Click");
                Menu(manager, null, "PasteMenuItem_Click");
                var pasted = Stored("BaoYanDans").Where(n => (string)n["Title"] == "工程报验申请表" && (long)n["ProjectId"] == 1).ToList();
                Assert.Equal(2, pasted.Count);
                Assert.Contains(pasted, n => n["ParentId"].Type == JTokenType.Null);

                // With the top node selected, the table imported from the other project lands in
                // project 1.
                Select(manager, null);
                ImportFrom<SelectBaoYanDanForm>("滨江花园二期", "材料报验单");
                Ui.Call(manager, "ImportFromProjectMenuItem_Click", null, EventArgs.Empty);
                Assert.Contains(Stored("BaoYanDans"), n => (string)n["Title"] == "材料报验单" && (long)n["ProjectId"] == 1);
            });
        }

        [Fact]
        public void LinksAreSetClearedShownAndSavedWithTheTable()
        {
            WithManager<UserTableMbManager>("UserTableMbManagerOption_Click", (manager, bus) =>
            {
                Select(manager, "技术交底记录");
                var cell = Ui.Field<EditFormV3>(manager, "_cellForm").GetCell();
                var status = Ui.Field<TextBox>(manager, "CurrentCellTagNameTextBox");
                // Columns 1 to 4 of rows 2 to 3 are 8 cells, hence 8 link models noted a01 after
                // the link is set.
                cell.SelectRange(1, 2, 4, 3);
                When(() => Ui.Open<LinkSelectDialog>() != null, () =>
                {
                    var dialog = Ui.Open<LinkSelectDialog>();
                    var links = Ui.Field<TreeView>(dialog, "LinkTreeView");
                    // The group node a is refused with BizException while the dialog stays open;
                    // a01, found among the descendants, is then accepted.
                    links.SelectedNode = links.Nodes.Find("a", false)[0];
                    Assert.Throws<BizException>(() => Ui.Call(dialog, "EnterHandler"));
                    links.SelectedNode = links.Nodes.Find("a01", true)[0];
                    Ui.Call(dialog, "EnterHandler");
                });
                Ui.Call(manager, "CellLinkSetReLinkButton_Click", null, EventArgs.Empty);
                // The status box shows the link's group and title joined by an arrow.
                Assert.Equal("工程概况→工程名称", status.Text);
                Assert.Equal(8, cell.GetCellLinkModels().Count(m => m.Note == "a01"));

                // Clearing row 3 alone leaves only row 2's links and empties the status box.
                cell.SelectRange(1, 3, 4, 3);
                Ui.Call(manager, "CellLinkSetClearButton_Click", null, EventArgs.Empty);
                Assert.Equal("", status.Text);
                Assert.Equal(new[] { 2 }, cell.GetCellLinkModels().Select(m => m.Row).Distinct());

                // Choosing another node uploads the table, and the 4 links of row 2 go with it.
                Select(manager, "施工日志");
                var saved = Stored("SelfMbNodes").Single(n => (string)n["Title"] == "技术交底记录");
                using (var uploaded = CellUtils.CreateCell(File.ReadAllBytes(Path.Combine(_server.DataFolder, "files", saved["CellFileId"] + ".cell"))))
                {
                    Assert.Equal(4, uploaded.GetCellLinkModels().Count);
                }

                Select(manager, "技术交底记录");
                // The cell is fetched again after reselecting the table, and
                // ClearAllCellLinkButton_Click must leave it with no links.
                cell = Ui.Field<EditFormV3>(manager, "_cellForm").GetCell();
                Ui.Call(manager, "ClearAllCellLinkButton_Click", null, EventArgs.Empty);
                Assert.Empty(cell.GetCellLinkModels());
            });
        }

        /// <summary>Links stay with their sheet when the editor deletes or copies sheets.</summary>
        [Fact]
        public void LinksFollowTheirSheetsWhenSheetsAreDeletedOrCopied()
        {
            Ui.Run(() =>
            {
                // A manager built directly, with null as its second argument and loggers on
                // temporary files; only its sheet handlers are used here.
                using (var form = new UserTableMbManager(new InProcessBus(new FileLogFactory(Path.GetTempFileName())), null, new FileLogFactory(Path.GetTempFileName())))
                using (var cell = CellUtils.CreateCell())
                {
                    // After InsertSheet the cell has sheets 0 to 2, each given one link at col 1,
                    // row 1, noted a plus its sheet number.
                    cell.InsertSheet(1, 2);
                    var links = new List<LinkModel>();
                    for (var sheet = 0; sheet < 3; sheet++)
                        links.Add(new LinkModel { Sheet = sheet, Col = 1, Row = 1, Note = "a" + sheet });
                    cell.SetCellLinkModels(links);

                    // Deleting sheet 1 drops its link a1 and shifts a2 down to sheet 1.
                    cell.DeleteSheet(1, 1);
                    Ui.Call(form, "_cellForm_OnCellSheetDeleted", null, cell, 1);
                    Assert.Equal(new[] { "0:a0", "1:a2" }, cell.GetCellLinkModels().Select(m => m.Sheet + ":" + m.Note));

                    // Sheet 2 added as a copy of sheet 0 gets a copy of a0's link; the add with a
                    // null source adds no link and leaves the others where the assertion expects
                    // them.
                    cell.InsertSheet(2, 1);
                    Ui.Call(form, "_cellForm_OnCellSheetAdded", null, cell, 2, (int?)0);
                    Ui.Call(form, "_cellForm_OnCellSheetAdded", null, cell, 1, null);
                    Assert.Equal(new[] { "0:a0", "1:a2", "2:a0" }, cell.GetCellLinkModels().Select(m => m.Sheet + ":" + m.Note));
                }
            });
        }

        /// <summary>
        /// The managers share the self-built cell cache: what one stores (encrypted) another reads
        /// as the content; a read-only login stores nothing and changes nothing on the service.
        /// </summary>
        [Fact]
        public void TheCellCacheRoundTripsBetweenManagersAndReadOnlyChangesNothing()
        {
            // Uses its own data folder and bus, registered through HandlerRegistry against the
            // fixture's site, so the cache files checked here sit under that folder, which finally
            // deletes.
            var dataFolder = Path.Combine(Path.GetTempPath(), "garrora-" + Guid.NewGuid());
            var logFactory = new FileLogFactory(Path.Combine(dataFolder, "GarroRa.log"));
            var bus = new InProcessBus(logFactory);
            HandlerRegistry.RegisterAll(bus, logFactory, new AppSettings { SiteUrl = _server.SiteUrl, TokenId = "demo-token", ProjectId = 1, DataFolder = dataFolder });
            try
            {
                Ui.Run(() =>
                {
                    var content = CellUtils.GetBlankCellContent();
                    bus.Send(new SaveCellCommand { CellFileId = 77, CellData = content.EncryptCell() });
                    // The stored file holds the encrypted bytes, so it differs from the plain
                    // content.
                    Assert.NotEqual(content, File.ReadAllBytes(PathUtils.GetSelfMbCellPath(77)));
                    using (var original = new OriginalRecordMbManager(bus, bus, logFactory))
                    {
                        // Another manager reads cell 77 back through GetMbCellContent and gets the
                        // plain content, so reading decrypts what saving encrypted.
                        Assert.Equal(content, (byte[])Ui.Call(original, "GetMbCellContent", 77L));
                    }

                    // With the static ReadOnly flag on, a save writes no file, and adding a node
                    // throws BizException and leaves the service's list unchanged.
                    ClientLoginType.ReadOnly = true;
                    bus.Send(new SaveCellCommand { CellFileId = 78, CellData = content });
                    Assert.False(File.Exists(PathUtils.GetSelfMbCellPath(78)));
                    Assert.Throws<BizException>(() => bus.Send(new AddNodeCommand { NodeType = MbNodeType.Folder, Title = "只读" }));
                    Assert.DoesNotContain(Stored("SelfMbNodes"), n => (string)n["Title"] == "只读");
                });
            }
            finally
            {
                // ReadOnly is static and seen by every later test, so it is reset even when an
                // assertion fails.
                ClientLoginType.ReadOnly = false;
                Directory.Delete(dataFolder, true);
            }
        }

        [Fact]
        public void AnEmptyNameIsRefused()
        {
            WithManager<UserTableMbManager>("UserTableMbManagerOption_Click", (manager, bus) =>
            {
                // A title of a single space is refused inside the edit form, which is then closed
                // by hand; the node count must stay the same.
                var count = Stored("SelfMbNodes").Count;
                Menu(manager, null, "AddTableMenuItem_Click", () =>
                {
                    Assert.Throws<BizException>(() => EditNode<NodeEditForm>(" "));
                    Ui.Open<NodeEditForm>().Close();
                });
                Assert.Equal(count, Stored("SelfMbNodes").Count);
                // The command itself refuses an empty title too, without any form involved.
                Assert.Throws<BizException>(() => bus.Send(new AddNodeCommand { NodeType = MbNodeType.Folder, Title = "" }));
            });
        }

        [Fact]
        public void TheClassicManagerOpensFromThePaneMenuAndKeepsItsTablesAndSettings()
        {
            _server.WithMainWindow((form, bus) =>
            {
                // Queued before the pane's menu click below, which opens SelfMbManageForm;
                // readiness is judged by its tree as in WithManager.
                When(() => Ui.Open<SelfMbManageForm>() != null && Ui.Field<MyTreeView>(Ui.Open<SelfMbManageForm>(), "MBTreeView").Visible
                    && Ui.Field<MyTreeView>(Ui.Open<SelfMbManageForm>(), "MBTreeView").Nodes.Count > 0, () =>
                {
                    var manager = Ui.Open<SelfMbManageForm>();
                    try
                    {
                        Menu(manager, "项目自建表格", "AddTableMenuItem_Click", () => EditNode<NodeEditForm>("经典表"));
                        var added = Stored("SelfMbNodes").Single(n => (string)n["Title"] == "经典表");
                        // Added under 项目自建表格, Id 901.
                        Assert.Equal(901, (long)added["ParentId"]);

                        Select(manager, "经典表");
                        // The random-setting dialog gets 5 through its only NumericUpDown and its
                        // only Button, and is closed afterwards.
                        Ui.Call(manager, "SetRandomButton_Click", null, EventArgs.Empty);
                        var random = Ui.Open<RandomSettingForm>();
                        random.Controls.OfType<NumericUpDown>().Single().Value = 5;
                        random.Controls.OfType<Button>().Single().PerformClick();
                        random.Close();
                        // Switching to another node uploads the table, whose RandomSetting then
                        // reads back as the single value 5.
                        Select(manager, "施工日志");
                        var saved = Stored("SelfMbNodes").Single(n => (string)n["Title"] == "经典表");
                        using (var uploaded = CellUtils.CreateCell(File.ReadAllBytes(Path.Combine(_server.DataFolder, "files", saved["CellFileId"] + ".cell"))))
                        {
                            Assert.Equal(new[] { 5 }, CellStringVarForm.Read(uploaded, "RandomSetting", 1));
                        }

                        When(() => Application.OpenForms.Cast<Form>().Any(f => f.GetType().Name == "MessageBoxForm"), () => Ui.AnswerMessageBox(DialogResult.OK));
                        Menu(manager, "经典表", "DeleteMenuItem_Click");
                        Assert.DoesNotContain(Stored("SelfMbNodes"), n => (string)n["Title"] == "经典表");
                    }
                    finally
                    {
                        // Closed in finally so the manager goes away even when an assertion fails.
                        manager.Close();
                    }
                });
                // The pane's context menu item SelfMbManageMenuItem opens this manager, apart from
                // the manage menu WithManager uses.
                Ui.Field<ContextMenuStrip>(Ui.Field<MbForm>(form, "_mbForm"), "MbMenu").Items["SelfMbManageMenuItem"].PerformClick();
            });
        }

        /// <summary>In enterprise mode the project comes from the service's page, which hands the chosen one to the window's script object.</summary>
        [Fact]
        public void InEnterpriseModeTablesAreImportedFromTheProjectThePageHandsOver()
        {
            // IsEnterpriseMode is static, so it is restored in finally for the tests that follow.
            ClientLoginType.IsEnterpriseMode = true;
            try
            {
                WithManager<UserTableMbManager>("UserTableMbManagerOption_Click", (manager, bus) =>
                {
                    Select(manager, null);
                    // The service returns the URL of its enterprise project page, and that page
                    // must name the project.
                    var url = bus.SendAndGetResult(new GetProjects4EnterprisePageCommand(), m => m.ReturnUrl);
                    using (var client = new System.Net.WebClient { Encoding = System.Text.Encoding.UTF8 })
                    {
                        Assert.Contains("企业标准化项目", client.DownloadString(url));
                    }
                    When(() => Ui.Open<ImportFromProject4EnterpriseForm>() != null, () =>
                    {
                        When(() => Ui.Open<SelectSelfMbForm>() != null && Ui.Field<MyTreeView>(Ui.Open<SelectSelfMbForm>(), "MBTreeView").Visible
                            && Ui.Field<MyTreeView>(Ui.Open<SelectSelfMbForm>(), "MBTreeView").Nodes.Count > 0, () =>
                        {
                            var select = Ui.Open<SelectSelfMbForm>();
                            Node(Ui.Field<MyTreeView>(select, "MBTreeView"), "企业标准表格").Checked = true;
                            Ui.WhenMessageBox(text => select.Close());
                            Ui.Call(select, "InputToolStripButton_Click", null, EventArgs.Empty);
                        });
                        // The page's script object gets the project as JSON with Id 4, which leads
                        // to the template selector queued above.
                        dynamic page = Ui.Field<WebBrowser>(Ui.Open<ImportFromProject4EnterpriseForm>(), "_getProjectsWb").ObjectForScripting;
                        page.SelectProject("{\"Id\":4,\"Name\":\"企业标准化项目\"}");
                    });
                    Ui.Call(manager, "ImportFromProjectMenuItem_Click", null, EventArgs.Empty);
                    // The imported table lands in project 1 at the top level, since the top node
                    // was selected.
                    Assert.Contains(Stored("SelfMbNodes"), n => (string)n["Title"] == "企业标准表格" && (long)n["ProjectId"] == 1 && n["ParentId"].Type == JTokenType.Null);
                });
            }
            finally
            {
                ClientLoginType.IsEnterpriseMode = false;
            }
        }
    }
}
