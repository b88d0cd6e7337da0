/*
 * Exercises the package pane (工序) and its dialogs inside the main window, using the shared
 * ApiServerProcess fixture. Each test gets the pane from the form's private _packageForm field.
 * Handlers are invoked by name through Ui.Call, and modal dialogs are answered by callbacks queued
 * with Ui.After before the call that opens them. That call returns after the dialog closes, so
 * values captured in a callback are asserted afterwards. What the pane changes is checked through
 * bus commands such as Stored and GetInfosCommand, not just through the pane's tree.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using GarroRa.Commands.Apis.Info;
using GarroRa.Commands.Apis.TablePackages;
using GarroRa.Commands.PageUrls;
using GarroRa.Commands.UnitProjects;
using GarroRa.Commands.Wbs;
using GarroRa.Events.Mains;
using GarroRa.Events.UnitProjects;
using GarroRa.Forms;
using GarroRa.Forms.Common;
using GarroRa.Forms.Common.Package;
using GarroRa.Forms.Default;
using GarroRa.Models;
using GarroRa.Utils;
using Newtonsoft.Json.Linq;
using NortaNia.Forms;
using SyroRex.Bus;
using SyroRex.Exceptions;
using SyroRex.Securitys;
using SyroRex.WinForm.Dialogs;
using SyroRex.WinForm.UserControls;
using Xunit;

namespace GarroRa.Tests
{
    /// <summary>The package pane (工序) and its dialogs in the main window, against the stand-in service (project 1's packages).</summary>
    public class PackageTests : IClassFixture<ApiServerProcess>
    {
        private readonly ApiServerProcess _server;

        public PackageTests(ApiServerProcess server)
        {
            _server = server;
        }

        private void WithPackagePane(Action<MainForm, PackageForm, InProcessBus> steps, bool isManager = true)
        {
            // isManager goes to WithMainWindow and defaults to true. Only the non-manager test
            // passes false.
            _server.WithMainWindow((form, bus) => steps(form, Ui.Field<PackageForm>(form, "_packageForm"), bus), isManager);
        }

        private static MyTreeView Tree(Form owner)
        {
            return Ui.Field<MyTreeView>(owner, "PackageTreeView");
        }

        private static TreeNode Node(TreeView tree, string text)
        {
            // Returns the first node anywhere in the tree with this text, or null. The tests rely
            // on package and table names being unique.
            return TreeNodeUtils.GetAllNodes(tree).Cast<TreeNode>().FirstOrDefault(n => n.Text == text);
        }

        private static List<string> Texts(TreeNodeCollection nodes)
        {
            return nodes.Cast<TreeNode>().Select(n => n.Text).ToList();
        }

        private static List<GetAllTablePackageCommand.TablePackageModel> Stored(InProcessBus bus)
        {
            // Reads the package list as stored, through GetAllTablePackageCommand.
            return bus.SendAndGetResult(new GetAllTablePackageCommand(), m => m.ReturnList);
        }

        /// <summary>The part builder that 新建工序表格 opens makes the tables for this one part.</summary>
        private static void AnswerPartBuilder(string part)
        {
            // Polls every 300 ms until the builder dialog is open and visible, because it may
            // appear only after the command that creates tables has started. There is no limit on
            // the retries.
            Ui.After(300, () =>
            {
                var parts = Ui.Open<PartBuilderDialog4Package>();
                if (parts == null || !parts.Visible)
                {
                    AnswerPartBuilder(part);
                    return;
                }
                Ui.Field<TextBox>(parts, "PartTextBox").Text = part;
                // The submit handler is called directly, so the dialog builds tables for this
                // single part.
                Ui.Call(parts, "SubmitButton_Click", null, EventArgs.Empty);
            });
        }

        private static void PumpUntil(Func<bool> done)
        {
            // Pumps the message loop every 50 ms for up to 30 seconds, so that work posted back to
            // the UI thread can finish. The final assertion reports a timeout.
            var until = DateTime.Now.AddSeconds(30);
            while (!done() && DateTime.Now < until)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(50);
            }
            Assert.True(done(), "the window did not finish in time");
        }

        [Fact]
        public void TheTreeLoadsTopPackagesWithPlaceholdersExpandsLazilyAndReloadsFromTheEncryptedCache()
        {
            WithPackagePane((form, pane, bus) =>
            {
                var root = Node(Tree(pane), "地基与基础工序");
                Assert.Null(root.Parent);
                // An unexpanded top package holds a single placeholder child tagged "loading".
                // Expanding it swaps the placeholder for the real children.
                Assert.Equal("loading", root.Nodes.Cast<TreeNode>().Single().Tag);
                root.Expand();
                Assert.Equal(new[] { "钢筋工程", "混凝土工程" }, Texts(root.Nodes));
                root.Nodes[0].Expand();
                Assert.Equal(new[] { "钢筋原材料检验批质量验收记录", "钢筋加工检验批质量验收记录" }, Texts(root.Nodes[0].Nodes));

                // While the version stays, a reload reads the cache file, which holds no plain text.
                var cache = Directory.GetFiles(Path.Combine(PathUtils.DataFolder, "tablepackages")).Single();
                var text = File.ReadAllText(cache, Encoding.UTF8);
                // The package name is missing from the file's raw text, so the file is not stored
                // as plain text.
                Assert.DoesNotContain("钢筋工程", text);
                // The cache is decrypted, the root is renamed, and the result is encrypted again.
                // If the renamed root shows up after a refresh, the tree came from this file and
                // not from the service.
                File.WriteAllText(cache, SecurityHelper.Encrypt(SecurityHelper.Decrypt(text).Replace("地基与基础工序", "缓存的工序")), Encoding.UTF8);
                // A RefreshDataEvent in Package mode reloads the pane.
                bus.Publish(new RefreshDataEvent { Mode = RefreshDataEvent.ViewMode.Package });
                Assert.Contains("缓存的工序", Texts(Tree(pane).Nodes));
                // The reload button also brings up the 云上资料 tab first in the center area. Its tree
                // still shows the cached name.
                Ui.Call(pane, "ReladToolButton_Click", null, EventArgs.Empty);
                Assert.Equal("云上资料", ((TabControl)form.Controls.Find("CenterTabControl", true)[0]).TabPages[0].Text);
                Assert.Contains("缓存的工序", Texts(Tree(pane).Nodes));
            });
        }

        [Fact]
        public void APackageTableOpensReadOnlyWithItsExamplesAndAPackagesTablesJoinTheUnitProject()
        {
            WithPackagePane((form, pane, bus) =>
            {
                var tree = Tree(pane);
                Node(tree, "地基与基础工序").Expand();
                Node(tree, "钢筋工程").Expand();
                var table = Node(tree, "钢筋原材料检验批质量验收记录");
                tree.SetCurrentNode(table, true);
                // The node-changed handler opens the table. DoEvents then lets the editor control
                // be created before it is looked up.
                Ui.Call(pane, "PackageTreeView_TreeNodeChanged", table, EventArgs.Empty);
                Application.DoEvents();
                var editor = (EditFormV3)form.Controls.Find("CellEditor_", true).Single();
                // A package table opens in a read-only workbook, titled with the prefix 工序表格 and
                // the table's name.
                Assert.True(editor.GetCell().WorkbookReadonly);
                Assert.Equal("工序表格：钢筋原材料检验批质量验收记录", editor.Parent.Text);
                // The examples tab counts the two examples of this table.
                Assert.Equal("示例(2)", Ui.Field<TabPage>(form, "_liPage").Text);

                // 新建工序表格 on a package: all its tables, each made from its template and counted.
                tree.SetCurrentNode(Node(tree, "混凝土工程"), true);
                // Lists the infos of unit project 1 that were made from package 2003, which is
                // 混凝土工程.
                Func<List<InfoModel>> fromPackage = () => bus.SendAndGetResult(new GetInfosCommand { UnitProjectId = 1 }, m => m.ReturnInfos).Where(i => i.TablePackageId == 2003).ToList();
                var before = fromPackage().Count;
                // The answer is queued before the menu call, because the call blocks while the
                // part builder is open.
                AnswerPartBuilder("一层");
                Ui.Call(pane, "AddTableMenu_Click", null, EventArgs.Empty);
                // Waits until two new infos exist, one for each table of the package.
                PumpUntil(() => fromPackage().Count == before + 2);
                // Skip(before) expects the new infos to follow the existing ones. They were made
                // from template nodes 107 and 121.
                Assert.Equal(new long[] { 107, 121 }, fromPackage().Skip(before).Select(i => i.MbNodeId).OrderBy(id => id));
                // The package's used count rises by the same two.
                Assert.Equal(before + 2, bus.SendAndGetResult(new GetTablePackageUsedCountCommand { TablePackeageId = 2003 }, m => m.ReturnCount));
                Assert.Contains(2003L, bus.SendAndGetResult(new GetInfoTablePackageIdsCommand(), m => m.ReturnTablePackageIds));
                // The split container is enabled again once the tables are made.
                Assert.True(Ui.Field<Control>(pane, "PackageSplitContainer").Enabled);
            });
        }

        [Fact]
        public void PrintInThePackageMenuListsThePackagesTables()
        {
            WithPackagePane((form, pane, bus) =>
            {
                var tree = Tree(pane);
                Node(tree, "地基与基础工序").Expand();
                tree.SetCurrentNode(Node(tree, "钢筋工程"), true);
                List<string> listed = null;
                Ui.After(500, () =>
                {
                    var print = Ui.Open<PackagePrintForm>();
                    listed = Ui.Field<CheckedListBox>(print, "NodeCheckedListBox").Items.Cast<object>().Select(i => i.ToString()).ToList();
                    print.Close();
                });
                // The print item of the context menu opens PackagePrintForm, and the callback
                // reads its list before closing it.
                Ui.Field<ContextMenuStrip>(pane, "PackageMenu").Items["PrintMenuItem"].PerformClick();
                Assert.Equal(new[] { "钢筋原材料检验批质量验收记录", "钢筋加工检验批质量验收记录" }, listed);
            });
        }

        [Fact]
        public void ManagersMakeRenameAndDeletePackagesAndThePaneReloads()
        {
            WithPackagePane((form, pane, bus) =>
            {
                Exception noNode = null;
                Ui.After(500, () =>
                {
                    var manage = Ui.Open<PackageManageForm>();
                    var tree = Tree(manage);
                    // Renaming with no node selected throws. Record.Exception keeps the throw
                    // inside the callback so it can be asserted later on the test side.
                    noNode = Record.Exception(() => Ui.Call(manage, "EditPackageNameMenuItem_Click", null, EventArgs.Empty));
                    tree.SetCurrentNode(Node(tree, "主体结构工序"), true);
                    Ui.After(300, () =>
                    {
                        var dialog = Ui.Open<EditMultipleTextForm>();
                        // Each line becomes one package, so two packages are added under 主体结构工序.
                        Ui.Field<TextBox>(dialog, "ContentTextBox").Text = "新工序甲\r\n新工序乙";
                        Ui.Field<Button>(dialog, "SubmitButton").PerformClick();
                    });
                    Ui.Call(manage, "AddPackageMenuItem_Click", null, EventArgs.Empty);

                    tree.SetCurrentNode(Node(tree, "新工序乙"), true);
                    Ui.After(300, () =>
                    {
                        var dialog = Ui.Open<EditTextDialog>();
                        Ui.Field<TextBox>(dialog, "TextBox").Text = "改名工序";
                        Ui.Field<Button>(dialog, "SubmitButton").PerformClick();
                    });
                    Ui.Call(manage, "EditPackageNameMenuItem_Click", null, EventArgs.Empty);

                    tree.SetCurrentNode(Node(tree, "新工序甲"), true);
                    // Confirms the delete prompt with OK.
                    Ui.After(300, () => Ui.AnswerMessageBox(DialogResult.OK));
                    Ui.Call(manage, "DeletePackageMenu_Click", null, EventArgs.Empty);
                    // The deleted package is gone from the manager's tree right away.
                    Assert.Null(Node(tree, "新工序甲"));
                    manage.Close();
                });
                Ui.Call(pane, "ManageToolButton_Click", null, EventArgs.Empty);

                Assert.IsType<BizException>(noNode);
                var stored = Stored(bus);
                Assert.DoesNotContain(stored, p => p.Name == "新工序甲");
                // The renamed package keeps 主体结构工序 as its parent, whose id is 2004.
                Assert.Equal(2004, stored.Single(p => p.Name == "改名工序").ParentId);
                // The pane reloaded after the manager closed, so the new package appears on
                // expand.
                var parent = Node(Tree(pane), "主体结构工序");
                parent.Expand();
                Assert.Contains("改名工序", Texts(parent.Nodes));
            });
        }

        /// <summary>The tree rules of the manager: moves renumber siblings, grades re-parent; a paste after a copy keeps what was cut before.</summary>
        [Fact]
        public void MovesRenumberGradesReparentAndACopyDropsAPendingCut()
        {
            WithPackagePane((form, pane, bus) =>
            {
                var steps = new List<string>();
                Ui.After(500, () =>
                {
                    var manage = Ui.Open<PackageManageForm>();
                    var tree = Tree(manage);
                    // Each step clears the selection, selects one node, runs a handler, and
                    // records the stored parent:sort number of that package. Ids of 10000 or more
                    // are filtered out, which leaves out a pasted copy with the same name.
                    Action<string, string> call = (text, handler) =>
                    {
                        tree.SelectedNodes.Clear();
                        tree.SetCurrentNode(Node(tree, text), true);
                        Ui.Call(manage, handler, null, EventArgs.Empty);
                        var moved = Stored(bus).Single(p => p.Name == text && p.Id < 10000);
                        steps.Add(moved.ParentId + ":" + moved.SortNo);
                    };
                    call("混凝土工程", "UpPackageMenuItem_Click");
                    call("钢筋工程", "RightPackageMenuItem_Click");
                    call("钢筋工程", "LeftPackageMenuItem_Click");
                    call("钢筋工程", "UpPackageMenuItem_Click");
                    call("日常记录", "CutPackageMenuItem_Click");
                    call("钢筋工程", "CopyPackageMenuItem_Click");
                    call("主体结构工序", "PastePackageMenuItem_Click");
                    manage.Close();
                });
                Ui.Call(pane, "ManageToolButton_Click", null, EventArgs.Empty);

                // Trace: 混凝土工程 moves up to first under 2001. 钢筋工程 is graded right, first under its
                // old previous sibling 2003. Grading it left puts it back under 2001 at 2, just
                // after 2003, and up moves it back to 1. The cut and the copy move nothing. The
                // last step records 主体结构工序 itself, at the top level with no parent and sort number
                // 2.
                Assert.Equal(new[] { "2001:1", "2003:1", "2001:2", "2001:1", "2005:1", "2001:1", ":2" }, steps);
                var stored = Stored(bus);
                // The paste placed a copy of 钢筋工程 under 2004 that keeps its tables 104 and 105.
                Assert.Equal(new long[] { 104, 105 }, stored.Single(p => p.Name == "钢筋工程" && p.ParentId == 2004).Items.Select(i => i.MbNodeId));
                // 日常记录 still exists exactly once, so the copy dropped the pending cut and the
                // paste did not move it.
                Assert.Single(stored, p => p.Name == "日常记录");
            });
        }

        [Fact]
        public void ThePagesCopyOfAnOfficialPackageJoinsTheTree()
        {
            WithPackagePane((form, pane, bus) =>
            {
                Ui.After(500, () =>
                {
                    var fetch = Ui.Open<GetPackagesWith3TabsForm>();
                    // The callback gets the script object that the browser exposes to the official
                    // page, so the page's calls can be made directly.
                    var script = (GetPackagesWith3TabsForm.WebBrowserScriptExecuter4OfficialWebsite)Ui.Field<WebBrowser>(fetch, "_officialWebsiteWb").ObjectForScripting;
                    var page = new WebClient { Encoding = Encoding.UTF8 }.DownloadString(bus.SendAndGetResult(new GetOfficialPackagePageCommand(), m => m.ReturnUrl));
                    // Takes the array assigned to "var packages" in the downloaded page, and
                    // passes its first element to CopyPackages as the page's script would.
                    script.CopyPackages(JArray.Parse(Regex.Match(page, @"var packages = (\[.*\]);").Groups[1].Value)[0].ToString());
                    fetch.Close();
                });
                Ui.Call(pane, "GetOfficialPackageToolButton_Click", null, EventArgs.Empty);

                var copied = Node(Tree(pane), "市政道路工序");
                copied.Expand();
                Assert.Equal(new[] { "路基", "基层" }, Texts(copied.Nodes));
                // The copy stores the id of the package it came from, 2101, as DBTablePackageId.
                Assert.Equal(2101, Stored(bus).Single(p => p.Name == "市政道路工序").DBTablePackageId);
            });
        }

        /// <summary>Posts a form of a stand-in page as the user's press on it would.</summary>
        private static string PostPage(string url, string form)
        {
            // Sends a form-urlencoded POST as UTF-8 and returns the response body, which is the
            // script the page would run.
            return new WebClient { Encoding = Encoding.UTF8, Headers = { [HttpRequestHeader.ContentType] = "application/x-www-form-urlencoded" } }.UploadString(url, form);
        }

        [Fact]
        public void TheEditPageRemovesAndAddsAPackagesTablesAndTellsTheManager()
        {
            WithPackagePane((form, pane, bus) =>
            {
                // The edit page URL for package 2002, which is 钢筋工程, selected in the manager
                // below.
                var url = bus.SendAndGetResult(new GetTablePackageEditPageCommand { TablePackageId = 2002 }, m => m.ReturnUrl);
                List<long> local = null;
                Ui.After(500, () =>
                {
                    var manage = Ui.Open<PackageManageForm>();
                    var tree = Tree(manage);
                    var steel = Node(tree, "钢筋工程");
                    tree.SetCurrentNode(steel, true);
                    Ui.Call(manage, "PackageTreeView_TreeNodeChanged", steel, EventArgs.Empty);
                    var script = (PackageManageForm.PackageEditPageWebBrowserScriptExecuter)Ui.Field<WebBrowser>(manage, "PackageEditWebBrowser").ObjectForScripting;
                    // The server's reply to a remove names the RemoveTablePackageItem call. The
                    // test then makes that call itself on the manager's script object.
                    Assert.Contains("window.external.RemoveTablePackageItem(105)", PostPage(url, "action=remove&mbNodeId=105&isSelf=False"));
                    script.RemoveTablePackageItem(105);
                    // NotifyPackageIsEdit tells the manager the package changed. The model on the
                    // node has already lost table 105.
                    script.NotifyPackageIsEdit();
                    local = ((TablePackageModel)steel.Tag).Items.Select(i => i.MbNodeId).ToList();
                    manage.Close();
                });
                Ui.Call(pane, "ManageToolButton_Click", null, EventArgs.Empty);

                Assert.Equal(new long[] { 104 }, local);
                Node(Tree(pane), "地基与基础工序").Expand();
                Node(Tree(pane), "钢筋工程").Expand();
                // Once the manager closes, the pane shows the package with only its remaining
                // table.
                Assert.Equal(new[] { "钢筋原材料检验批质量验收记录" }, Texts(Node(Tree(pane), "钢筋工程").Nodes));
                // Adding 105 back through the page restores both tables in the stored package.
                PostPage(url, "action=add&mbNodeId=105&isSelf=false");
                Assert.Equal(new long[] { 104, 105 }, Stored(bus).Single(p => p.Id == 2002).Items.Select(i => i.MbNodeId));
            });
        }

        [Fact]
        public void InEnterpriseModeAPackageCopiedOnTheEnterprisePageJoinsTheTree()
        {
            WithPackagePane((form, pane, bus) =>
            {
                // The flag is static, so the finally block resets it even when the test fails, and
                // later tests keep the default mode.
                ClientLoginType.IsEnterpriseMode = true;
                try
                {
                    Ui.After(500, () =>
                    {
                        var fetch = Ui.Open<GetPackages4EnterpriseForm>();
                        // The browser sits in the first page of the tab control.
                        var browser = fetch.Controls.Find("PackageTabControl", true)[0].Controls[0].Controls.OfType<WebBrowser>().Single();
                        var url = bus.SendAndGetResult(new GetTemplatePackagePageCommand(), m => m.ReturnUrl);
                        // The page's reply carries the NotifyPackageIsEdit call. The test then
                        // makes that call directly on the browser's script object.
                        Assert.Contains("NotifyPackageIsEdit", PostPage(url, "packageId=2301"));
                        ((GetPackagesWith3TabsForm.WebBrowserScriptExecuter4NewTwoWebsite)browser.ObjectForScripting).NotifyPackageIsEdit();
                        fetch.Close();
                    });
                    Ui.Call(pane, "GetOfficialPackageToolButton_Click", null, EventArgs.Empty);
                }
                finally
                {
                    ClientLoginType.IsEnterpriseMode = false;
                }
                // After the dialog closes, the package copied from the enterprise page appears in
                // the pane.
                Assert.NotNull(Node(Tree(pane), "企业标准工序"));
            });
        }

        [Fact]
        public void UntickedPackagesStayHiddenAlsoOnLazyExpandAndTickingAllDeletesTheFilter()
        {
            WithPackagePane((form, pane, bus) =>
            {
                // Opens PackageSetting through the filter button, applies the given change to its
                // tree and saves. The setting reaches the pane when the dialog closes.
                Action<Action<TreeView>> filter = change =>
                {
                    Ui.After(500, () =>
                    {
                        var setting = Ui.Open<PackageSetting>();
                        change(Tree(setting));
                        Ui.Call(setting, "SaveToolButton_Click", null, EventArgs.Empty);
                    });
                    Ui.Call(pane, "FilterToolButton_Click", null, EventArgs.Empty);
                };
                filter(tree =>
                {
                    Node(tree, "资料管理").Checked = false;
                    Node(tree, "钢筋工程").Checked = false;
                });
                // An unticked top package is left out of the pane.
                Assert.Null(Node(Tree(pane), "资料管理"));
                Node(Tree(pane), "地基与基础工序").Expand();
                // An unticked child stays hidden when its parent is expanded lazily.
                Assert.Equal(new[] { "混凝土工程" }, Texts(Node(Tree(pane), "地基与基础工序").Nodes));
                var root = Node(Tree(pane), "地基与基础工序");
                Tree(pane).SetCurrentNode(root, true);
                // The expand button expands everything under the current node with the filter
                // still applied. The collapse button collapses that node again.
                Ui.Call(pane, "ExpandPackageTreeNodeButton_Click", null, EventArgs.Empty);
                Assert.Equal(new[] { "混凝土工程" }, Texts(root.Nodes));
                Assert.True(root.Nodes[0].IsExpanded);
                Ui.Call(pane, "CollapsePackageTreeNodeButton_Click", null, EventArgs.Empty);
                Assert.False(root.IsExpanded);

                filter(tree => TreeNodeUtils.GetAllNodes(tree).Cast<TreeNode>().ToList().ForEach(n => n.Checked = true));
                // Ticking every package deletes the filter file instead of saving a list of all
                // ids, and the hidden package returns.
                Assert.False(File.Exists(PathUtils.GetTablePackageIdsFilePath()));
                Assert.NotNull(Node(Tree(pane), "资料管理"));
            });
        }

        [Fact]
        public void APlannedDateIsStoredAndShownAgain()
        {
            WithPackagePane((form, pane, bus) =>
            {
                var shown = new List<string>();
                // With set true, selects 资料管理, picks a date and saves. With false, only reopens
                // the form and reads what is shown.
                Action<bool> plan = set =>
                {
                    Ui.After(500, () =>
                    {
                        var planned = Ui.Open<PlannedManagerForm>();
                        var item = Ui.Field<TreeListView>(planned, "PackageListView").Items.Single(i => i.Text == "资料管理");
                        if (set)
                        {
                            item.Selected = true;
                            Ui.Field<DateTimePicker>(planned, "PlannedDateTimePicker").Value = new DateTime(2027, 3, 1);
                            Ui.Call(planned, "SaveButton_Click", null, EventArgs.Empty);
                        }
                        shown.Add(item.SubItems[1].Text);
                        planned.Close();
                    });
                    Ui.Call(pane, "PlannedDateToolButton_Click", null, EventArgs.Empty);
                };
                plan(true);
                plan(false);

                // Both openings show the same formatted date, so the saved date is shown again
                // when the form reopens.
                Assert.Equal(new[] { "2027年03月01日", "2027年03月01日" }, shown);
                // The date is stored on package 2005, 资料管理.
                Assert.Equal(new DateTime(2027, 3, 1), Stored(bus).Single(p => p.Id == 2005).PlannedCompletionDate);
            });
        }

        [Fact]
        public void SearchFindsPackagesAndTablesAndAHitOpensInTheTree()
        {
            WithPackagePane((form, pane, bus) =>
            {
                // Publishing the event opens the search dialog. The dialog is taken as soon as
                // Publish returns.
                bus.Publish(new GarroRa.Events.Mains.OpenSearchFormEvent { Mode = GarroRa.Events.Mains.OpenSearchFormEvent.ViewMode.Package });
                var dialog = Ui.Open<SearchPackageDialog>();
                Ui.Field<ComboBox>(dialog, "SearchKeyComboBox").Text = "混凝土";
                string found = null;
                Ui.WhenMessageBox(text => found = text);
                Ui.Call(dialog, "SearchButton_Click", null, EventArgs.Empty);
                var hits = Ui.Field<MyTreeView>(dialog, "InfoTreeView").Nodes.Cast<TreeNode>().ToList();
                // The message box reports the number of hits. The hits are one package followed by
                // two tables.
                Assert.Equal("查找到3个结果", found);
                Assert.Equal(new[] { "混凝土工程", "混凝土施工检验批质量验收记录", "混凝土试块抗压强度试验报告" }, hits.Select(n => n.Text));

                // A single click on a hit makes that node current in the pane's tree.
                Ui.Call(dialog, "InfoTreeView_TreeNodeSigleClick", hits[2], EventArgs.Empty);
                Assert.Equal("混凝土试块抗压强度试验报告", Tree(pane).CurrentNode.Text);
                dialog.Close();
            });
        }

        [Fact]
        public void NonManagersCannotManageFetchOrPlanAndReadOnlyDisablesTheMenu()
        {
            WithPackagePane((form, pane, bus) =>
            {
                // For a non-manager, the buttons for manage, fetch and plan are all disabled.
                Assert.False(Ui.Field<ToolStripButton>(pane, "ManageToolButton").Enabled);
                Assert.False(Ui.Field<ToolStripButton>(pane, "GetOfficialPackageToolButton").Enabled);
                Assert.False(Ui.Field<ToolStripButton>(pane, "PlannedDateToolButton").Enabled);
                // Calling the handler directly still raises BizException, so the rule does not
                // depend on the button's state alone.
                Assert.Throws<BizException>(() => Ui.Call(pane, "ManageToolButton_Click", null, EventArgs.Empty));
                // ReadOnly is true only while the unit project opens, and the menu is still
                // disabled afterwards. The menu's state is therefore set when a unit project
                // opens.
                ClientLoginType.ReadOnly = true;
                bus.Publish(new OpenUnitProjectEvent { UnitProjectId = 1 });
                ClientLoginType.ReadOnly = false;
                Assert.False(Ui.Field<ContextMenuStrip>(pane, "PackageMenu").Enabled);
            }, false);
        }

        [Fact]
        public void InPackageModeTheWbsImportOffersTheTablesUnderTheirPackages()
        {
            WithPackagePane((form, pane, bus) =>
            {
                var tabs = (TabControl)form.Controls.Find("LeftTabControl", true)[0];
                // Selecting the 工序 tab makes the left pane work on packages.
                tabs.SelectedTab = tabs.TabPages.Cast<TabPage>().Single(p => p.Text == "工序");
                // Package 2006 with one template node, 903, added as the folder type with the part
                // 一层.
                var package = new TablePackageModel { Id = 2006, Name = "日常记录", Items = new List<TablePackageItemModel> { new TablePackageItemModel { MbNodeId = 903 } } };
                AnswerPartBuilder("一层");
                bus.Send(new ShowAddPackageCommand { TablePackage = package, MbType = MbNodeType.Folder });
                // Waits until an info made from package 2006 exists.
                PumpUntil(() => bus.SendAndGetResult(new GetInfosCommand { UnitProjectId = 1 }, m => m.ReturnInfos).Any(i => i.TablePackageId == 2006));

                List<string> offered = null;
                Ui.After(500, () =>
                {
                    var import = Ui.Open<ImportWbsPackageForm>();
                    offered = TreeNodeUtils.GetAllNodes(Ui.Field<MyTreeView>(import, "ProjectTreeListView")).Cast<TreeNode>().Select(n => n.Text).ToList();
                    import.Close();
                });
                // ImportWbsCommand opens ImportWbsPackageForm. Its tree lists packages, with each
                // table named with its part in brackets.
                bus.Send(new ImportWbsCommand());
                Assert.Contains("资料管理", offered);
                Assert.Contains("日常记录", offered);
                Assert.Contains("技术交底记录(一层)", offered);
            });
        }
    }
}
