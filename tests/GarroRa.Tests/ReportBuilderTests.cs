/*
 * Drives the main window end to end, with the ApiServerProcess fixture handing each test the
 * window and a bus through WithMainWindow. Each test queues a step for a dialog with WhenOpen
 * before the action that opens that dialog. Where the opening call is made directly, it returns
 * only after the step has submitted or closed the dialog. PumpUntil then keeps the message loop
 * running until the server shows the result. The tests cover three flows: a table package split
 * into built parts, the report sheet on node 204 feeding the evaluation table on node 205 through
 * the selector, and choosing, filling and storing a table's baoyan sheet.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using AxCELL50LibU;
using BraroRia.Utils;
using GarroRa.Commands.Apis.Info;
using GarroRa.Commands.Apis.TablePackages;
using GarroRa.Commands.Apis.Wbs;
using GarroRa.Commands.Mbs;
using GarroRa.Commands.UnitProjects;
using GarroRa.Events.UnitProjects;
using GarroRa.Commands.AppSettings;
using GarroRa.Forms;
using GarroRa.Forms.Common;
using GarroRa.Forms.Common.BaoYanDataSettings;
using GarroRa.Forms.Common.Package;
using GarroRa.Forms.Common.UnitProjects;
using GarroRa.Models;
using GarroRa.Models.UnitProjects;
using GarroRa.Utils;
using Newtonsoft.Json.Linq;
using NortaNia;
using NYAppCell.Links;
using SyroRex.Bus;
using SyroRex.WinForm.UserControls;
using Xunit;

namespace GarroRa.Tests
{
    /// <summary>The report builders and selectors in the main window, against the stand-in service's road library (204 report sheet, 205 evaluation table).</summary>
    public class ReportBuilderTests : IClassFixture<ApiServerProcess>
    {
        /// <summary>
        /// This fixture is shared by every test in the class.
        /// </summary>
        private readonly ApiServerProcess _server;

        public ReportBuilderTests(ApiServerProcess server)
        {
            _server = server;
        }

        /// <summary>
        /// Polls done every 50 ms and runs Application.DoEvents in between, so queued window work
        /// and server replies get processed. It gives up after 30 s and then asserts once more, so
        /// a timeout fails with this message instead of letting the test carry on.
        /// </summary>
        private static void PumpUntil(Func<bool> done)
        {
            var until = DateTime.Now.AddSeconds(30);
            while (!done() && DateTime.Now < until)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(50);
            }
            Assert.True(done(), "the window did not finish in time");
        }

        /// <summary>Runs the step on the window once it is open (it opens when the loop gets to it).</summary>
        private static void WhenOpen<T>(Action<T> step) where T : Form
        {
            // The check is repeated through Ui.After until an open T is visible, and only then is
            // step run. There is no limit on retries, so a dialog that never opens leaves the step
            // unrun, and the failure surfaces in the caller's later assertion or PumpUntil.
            Ui.After(200, () =>
            {
                var form = Ui.Open<T>();
                if (form != null && form.Visible)
                    step(form);
                else
                    WhenOpen(step);
            });
        }

        private static List<InfoModel> Infos(InProcessBus bus)
        {
            // Always reads unit project 1, which is where every test here adds its tables.
            return bus.SendAndGetResult(new GetInfosCommand { UnitProjectId = 1 }, m => m.ReturnInfos);
        }

        private static string CellVarText(AxCell cell, string name)
        {
            // Returns null when the sheet has no cell var of that name, so the assertions compare
            // against null instead of throwing.
            var position = cell.GetCellPositionByCellVar(name);
            return position == null ? null : cell.GetCellString(position);
        }

        [Fact]
        public void APackagesTickedTablesAreMadeOncePerBuiltPartAndAPartTakesThePackagesOthersLater()
        {
            _server.WithMainWindow((form, bus) =>
            {
                // The package is built from the official template nodes 204 and 205. The id
                // returned by the add command later filters out the infos made from this package.
                var items = new[] { 204L, 205L }.Select(id => new TablePackageItemModel { OfficialMb = true, MbNodeId = id }).ToList();
                var package = new TablePackageModel { Name = "路基", Items = items };
                package.Id = bus.SendAndGetResult(new AddTablePackageCommand { Name = package.Name, Items = items.Select(i => new AddTablePackageCommand.ItemModel { OfficialMb = true, MbNodeId = i.MbNodeId }).ToList() }, m => m.ReturnId);
                string[] lines = null;
                WhenOpen<PartBuilderDialog4Package>(dialog =>
                {
                    // Floors 1 to 2 with the part name 路基 give the first two part lines, 1层路基 and
                    // 2层路基.
                    Ui.Field<NumericUpDown>(dialog, "BuildNameForFloorEnd").Value = 2;
                    Ui.Field<TextBox>(dialog, "BuildNameForPart").Text = "路基";
                    Ui.Call(dialog, "BuildNameButton_Click", null, EventArgs.Empty);
                    // The road range 0 to 150 is split at 100, giving the two chainage lines
                    // K0+000～K0+100 and K0+100～K0+150.
                    Ui.Field<NumericUpDown>(dialog, "RoadKEndNumericUpDown").Value = 0;
                    Ui.Field<NumericUpDown>(dialog, "RoadBEndNumericUpDown").Value = 150;
                    Ui.Call(dialog, "BuildRoadPartButton_Click", null, EventArgs.Empty);
                    // Three wells per part give W1～W3 through W10～W10; the well total that ends at
                    // W10 is not set in this step.
                    Ui.Field<NumericUpDown>(dialog, "WellOnePartLongNumericUpDown").Value = 3;
                    Ui.Call(dialog, "BuildWellPartButton_Click", null, EventArgs.Empty);
                    lines = Ui.Field<TextBox>(dialog, "PartTextBox").Text.Split('\n');
                    // Unticks the second table of the package, so each built part gets only the
                    // 204 table. The check below that every made info has MbNodeId 204 depends on
                    // this.
                    Ui.Field<MyTreeView>(dialog, "AssociatedTableTreeView").Nodes[0].Nodes[1].Checked = false;
                    Ui.Call(dialog, "SubmitButton_Click", null, EventArgs.Empty);
                });
                // The step queued above fills and submits the dialog that this command opens.
                bus.Send(new ShowAddPackageCommand { TablePackage = package, MbType = MbNodeType.Folder });

                PumpUntil(() => lines != null);
                Assert.Equal(new[] { "1层路基", "2层路基", "K0+000～K0+100", "K0+100～K0+150", "W1～W3", "W4～W6", "W7～W9", "W10～W10" }, lines);
                // Waits for one info per part line, eight in all, before reading them back in
                // order.
                PumpUntil(() => Infos(bus).Count(i => i.TablePackageId == package.Id) == lines.Length);
                var made = Infos(bus).Where(i => i.TablePackageId == package.Id).ToList();
                Assert.All(made, i => Assert.Equal(204, i.MbNodeId));
                Assert.Equal(lines, made.Select(i => i.PartName));
                // Each info takes its part line as its title; the last one shows that a part
                // holding a single well keeps the W10～W10 form.
                Assert.Equal("W10～W10", made.Last().Title);

                // 检查工序新增并更新 on the first part's table in the WBS pane offers the table it lacks.
                var wbs = ((TabControl)form.Controls.Find("LeftTabControl", true)[0]).TabPages.Cast<TabPage>().Single(p => p.Text == "单位工程").Controls.OfType<WbsForm>().Single();
                // Re-run on every call so that PumpUntil can see the node once the WBS pane has
                // added it for the first made info.
                Func<TreeNode> node = () => TreeNodeUtils.GetAllNodes(Ui.Field<MyTreeView>(wbs, "WbsTreeView")).Cast<TreeNode>().FirstOrDefault(n => (n.Tag as WbsModel)?.InfoId == made[0].Id);
                PumpUntil(() => node() != null);
                List<string> offered = null;
                WhenOpen<PartBuilderDialog4Package>(dialog =>
                {
                    offered = Ui.Field<MyTreeView>(dialog, "AssociatedTableTreeView").Nodes[0].Nodes.Cast<TreeNode>().Select(n => n.Text).ToList();
                    Ui.Call(dialog, "SubmitButton_Click", null, EventArgs.Empty);
                });
                // CheckPackageTables opens the package dialog for that part. Only the unticked 205
                // table is offered, and submitting adds it, so 1层路基 ends with two infos, the newer
                // one on 205.
                Ui.Call(wbs, "CheckPackageTables", node());
                PumpUntil(() => Infos(bus).Count(i => i.PartName == "1层路基") == 2);
                Assert.Equal(new[] { "土方路基质量检验评定表" }, offered);
                Assert.Equal(205, Infos(bus).Last(i => i.PartName == "1层路基").MbNodeId);
            });
        }

        [Fact]
        public void TheReportSheetIsBuiltFromItsPageAndTheEvaluationTableTakesItThroughTheSelector()
        {
            _server.WithMainWindow((form, bus) =>
            {
                var pane = ((TabControl)form.Controls.Find("LeftTabControl", true)[0]).TabPages.Cast<TabPage>().Single(p => p.Text == "单位工程").Controls.OfType<WbsForm>().Single();
                // Adds one info per template node under part K1 and package 2003, each starting
                // from its template's cell data. It then adds WBS nodes for them and publishes
                // OpenUnitProjectEvent so the pane loads them.
                var tables = new[] { 204L, 205L }.Select(id => bus.SendAndGetResult(new AddInfoCommand
                {
                    UnitProjectId = 1, MbNodeId = id, OfficialMb = true, Title = "路基" + id, TablePackageId = 2003, PartName = "K1",
                    CellData = bus.SendAndGetResult(new GetMbNodeCellDataCommand { MbNodeId = id, OfficialMb = true }, m => m.ReturnCellData)
                }, m => m.ReturnInfo)).ToList();
                bus.Send(new AddInfoNodesCommand { UnitProjectId = 1, InfoIds = tables.Select(t => t.Id).ToList() });
                bus.Publish(new OpenUnitProjectEvent { UnitProjectId = 1, UnitProjectName = "1#楼" });
                Func<InfoModel, TreeNode> node = info => TreeNodeUtils.GetAllNodes(Ui.Field<MyTreeView>(pane, "WbsTreeView")).Cast<TreeNode>().FirstOrDefault(n => (n.Tag as WbsModel)?.InfoId == info.Id);
                PumpUntil(() => node(tables[1]) != null);
                // Reads an info's stored table cell data from the server, so the checks see what
                // was saved and not what the window shows. Every use is paired with
                // CellUtils.Release.
                Func<InfoModel, AxCell> stored = info => CellUtils.GetCell(bus.SendAndGetResult(new GetInfoCellDataCommand { InfoId = info.Id, FileId = info.TableCellFileId, CellFileType = InfoCellFileType.Table }, m => m.ReturnCellData));

                // The report sheet: capacities in, point counts by the template's rules out, the sheet built.
                JObject empty = null, computed = null, built = null;
                WhenOpen<ParameterDesignForm>(design =>
                {
                    // The page's script methods are called by name on the executer object, and
                    // LoadUserData is checked to answer code 0 before any compute call.
                    var page = Ui.Field<object>(design, "_baoGaoDangWebBrowserScriptExecuter");
                    Assert.Equal(0, (int)JObject.Parse((string)Ui.Call(page, "LoadUserData"))["code"]);
                    // A list that has names but no amounts is rejected with the message 数量不能全为空.
                    empty = JObject.Parse((string)Ui.Call(page, "ComputeCapacity", "[{\"name\":\"长度(m)\"}]"));
                    // Amounts 400 and 500 come back as point counts 2 and 5 under the template's
                    // rules.
                    computed = JObject.Parse((string)Ui.Call(page, "ComputeCapacity", "[{\"name\":\"长度(m)\",\"amount\":400},{\"name\":\"面积(m²)\",\"amount\":500}]"));
                    var model = (JObject)computed["data"].DeepClone();
                    // Design values 96 and 200 are set on the two projects, and the second also
                    // gets a non-percentage random range of -5 to 5 before BuildTable writes the
                    // sheet.
                    model["projects"][0]["designValue"] = 96;
                    model["projects"][1]["designValue"] = 200;
                    model["projects"][1]["randomSetting"] = JObject.Parse("{\"min\":-5,\"max\":5,\"isPercenty\":false}");
                    built = JObject.Parse((string)Ui.Call(page, "BuildTable", model.ToString()));
                    // Closing the form ends the ShowParameterDesignForm call below, so the
                    // assertions after that call see the JSON gathered here.
                    design.Close();
                });
                Ui.Call(pane, "ShowParameterDesignForm", node(tables[0]));
                Assert.Equal("数量不能全为空", (string)empty["message"]);
                Assert.Equal(new[] { 2, 5 }, computed["data"]["projects"].Select(p => (int)p["amount"]));
                Assert.Equal(0, (int)built["code"]);
                var sheet = stored(tables[0]);
                // The stored sheet holds 2 and 5 values per project, matching the point counts
                // computed above.
                var values = GongLuUtils.GetBaoGaoDangUserValueData(sheet).Projects;
                CellUtils.Release(sheet);
                Assert.Equal(new[] { 2, 5 }, values.Select(p => p.Values.Count));

                // The evaluation table, from the package view with its package current: the selector opens on
                // the package tab with the part's report sheet ticked (single choice); it fills the table and closes.
                var tabs = (TabControl)form.Controls.Find("LeftTabControl", true)[0];
                tabs.SelectedTab = tabs.TabPages.Cast<TabPage>().Single(p => p.Text == "工序");
                var packages = Ui.Field<MyTreeView>(tabs.SelectedTab.Controls.OfType<PackageForm>().Single(), "PackageTreeView");
                Func<string, TreeNode> package = text => TreeNodeUtils.GetAllNodes(packages).Cast<TreeNode>().FirstOrDefault(n => n.Text == text);
                // The package tree fills in after the tab switch, so PumpUntil waits for the
                // parent node before it is expanded to reach 混凝土工程.
                PumpUntil(() => package("地基与基础工序") != null);
                package("地基与基础工序").Expand();
                packages.SetCurrentNode(package("混凝土工程"), true);
                WhenOpen<ParameterDesignForm>(design =>
                {
                    Ui.Call(Ui.Field<object>(design, "_pingDingBiaoWebBrowserScriptExecuter"), "ShowBaoGaoDangSelector");
                    var selector = Ui.Open<InfoSelectorForm>();
                    var byPackage = selector.Controls.Find("PackageTabPage", true)[0].Controls.OfType<InfoSelectorPackageModeForm>().Single();
                    var tree = Ui.Field<MyTreeView>(byPackage, "InfoTreeListView");
                    PumpUntil(() => tree.Visible);
                    var all = TreeNodeUtils.GetAllNodes(tree).Cast<TreeNode>().ToList();
                    Assert.Equal(new[] { tables[0].Id }, all.Where(n => n.Checked).Select(n => ((InfoSelectorNodeModel)n.Tag).Info.Id));
                    // Ticking table 1 and then table 0 leaves exactly one tick, which shows the
                    // tree keeps a single choice by clearing the earlier tick.
                    all.Single(n => ((InfoSelectorNodeModel)n.Tag).Info?.Id == tables[1].Id).Checked = true;
                    all.Single(n => ((InfoSelectorNodeModel)n.Tag).Info?.Id == tables[0].Id).Checked = true;
                    Assert.Equal(1, all.Count(n => n.Checked));
                    Ui.Call(byPackage, "SubmitButton_Click", null, EventArgs.Empty);
                    // Submitting closes the selector before the call returns.
                    Assert.Null(Ui.Open<InfoSelectorForm>());
                    design.Close();
                });
                Ui.Call(pane, "ShowParameterDesignForm", node(tables[1]));
                var table = stored(tables[1]);
                // The design values set on the report sheet, 96 and 200, reach the evaluation
                // table's cell vars 1.设计值 and 2.设计值.
                Assert.Equal("96", CellVarText(table, "1.设计值"));
                Assert.Equal("200", CellVarText(table, "2.设计值"));
                CellUtils.Release(table);
            });
        }

        [Fact]
        public void ATablesBaoYanDanIsChosenAutoFilledAndStoredAsItsBaoYanDan()
        {
            _server.WithMainWindow((form, bus) =>
            {
                var pane = ((TabControl)form.Controls.Find("LeftTabControl", true)[0]).TabPages.Cast<TabPage>().Single(p => p.Text == "单位工程").Controls.OfType<WbsForm>().Single();
                // Uses info 2, which the server already holds, instead of adding a new one.
                var info = Infos(bus).Single(i => i.Id == 2);
                Func<TreeNode> node = () => TreeNodeUtils.GetAllNodes(Ui.Field<MyTreeView>(pane, "WbsTreeView")).Cast<TreeNode>().FirstOrDefault(n => (n.Tag as WbsModel)?.InfoId == info.Id);
                PumpUntil(() => node() != null);
                List<string> folders = null;
                string filled = null, edited = null;
                WhenOpen<SelectTableForBYDDialog>(dialog =>
                {
                    var tree = Ui.Field<TreeView>(dialog, "TableTreeView");
                    // The top-level nodes are the template folders, which are asserted in order
                    // once the dialog has closed.
                    folders = tree.Nodes.Cast<TreeNode>().Select(n => n.Text).ToList();
                    // Selecting zj001 loads it into the dialog's cell and fills link code e901
                    // with the WBS node's text.
                    tree.SelectedNode = tree.Nodes.Find("zj001", true).Single();
                    var cell = Ui.Field<AxCell>(dialog, "Cell");
                    filled = cell.GetFirstContentByLinkCode("e901");
                    // Typing into the table-name cell is refused; its settings form refills it.
                    WhenOpen<TableNameSettingsWithTableNameAndAdditionalContentForm>(settings =>
                    {
                        settings.Controls.Find("AdditionalContentTextBox", false)[0].Text = "-1";
                        ((Button)settings.Controls.Find("OkButton", true)[0]).PerformClick();
                    });
                    // The edit request for row 2, column 3 leaves approve at 0 and opens the
                    // settings form instead. The settings step queued above enters -1 and presses
                    // OK, so the e901 text becomes the filled text plus -1.
                    var edit = new _DCell2000Events_AllowEditCellEvent(2, 3, 1);
                    Ui.Call(dialog, "Cell_AllowEditCell", cell, edit);
                    Assert.Equal(0, edit.approve);
                    PumpUntil(() => cell.GetFirstContentByLinkCode("e901") != filled);
                    edited = cell.GetFirstContentByLinkCode("e901");
                    // SetDefaultMenuItem_Click records zj001 as the default, which
                    // GetDefaultBydCommand returns afterwards.
                    Ui.Call(dialog, "SetDefaultMenuItem_Click", null, EventArgs.Empty);
                    Ui.Call(dialog, "SubmitButton_Click", null, EventArgs.Empty);
                });
                Ui.Call(pane, "ShowSelectByd", node());
                Assert.Equal(new[] { "国标报验单模板", "浙江省标", "自建模板报验单" }, folders);
                Assert.Equal(node().Text, filled);
                Assert.Equal(filled + "-1", edited);
                Assert.Equal("zj001", bus.SendAndGetResult(new GetDefaultBydCommand(), m => m.ReturnTableId));
                var stored = Infos(bus).Single(i => i.Id == info.Id);
                // The stored baoyan sheet is read back through the info's BaoYanCellFileId to
                // confirm it kept the edited e901 text.
                var baoYan = CellUtils.GetCell(bus.SendAndGetResult(new GetInfoCellDataCommand { InfoId = stored.Id, FileId = stored.BaoYanCellFileId.Value, CellFileType = InfoCellFileType.BaoYan }, m => m.ReturnCellData));
                Assert.Equal(edited, baoYan.GetFirstContentByLinkCode("e901"));
                CellUtils.Release(baoYan);
            });
        }
    }
}

