/*
 * Drives the dialogs the main window opens from its WBS tree and main menu: submission for
 * archiving with or without signatures, software and project settings, link values, axes, batch
 * dates, text replacement and teaching videos, all against the fixture's service. Each test queues
 * its dialog steps through When before the click that opens the dialog, with nested When calls
 * following the order in which one dialog opens the next. Afterwards it reads back what the
 * service stored in its JSON lists and cell files, or what commands on the bus return.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using GarroRa.Forms;
using GarroRa.Forms.Common;
using GarroRa.Models;
using GarroRa.Utils;
using SyroRex.Bus;
using SyroRex.WinForm.UserControls;
using Xunit;

namespace GarroRa.Tests
{
    /// <summary>Submitting for archiving, the settings and the other dialogs the main window opens, against the stand-in.</summary>
    public class SettingsDialogTests : IClassFixture<ApiServerProcess>
    {
        /// <summary>
        /// Shared through IClassFixture, so the service and its stored lists carry over between
        /// tests; tables are told apart by InfoId or file Id.
        /// </summary>
        private readonly ApiServerProcess _server;

        public SettingsDialogTests(ApiServerProcess server)
        {
            _server = server;
        }

        /// <summary>Runs then on the UI thread once the condition holds.</summary>
        private static void When(Func<bool> condition, Action then)
        {
            // Calls itself again after each failed check, so it keeps polling until the condition
            // holds and never times out; then runs once.
            Ui.After(200, () =>
            {
                if (condition())
                    then();
                else
                    When(condition, then);
            });
        }

        private static DataGridView Grid(Form form)
        {
            // The submission and signature-setting dialogs all keep their rows in a grid field of
            // this name.
            return Ui.Field<DataGridView>(form, "SignatureGridView");
        }

        private string Stored(string list)
        {
            // Returns the raw JSON text, reread on each call; callers parse it themselves.
            return File.ReadAllText(Path.Combine(_server.DataFolder, list + ".json"));
        }

        /// <summary>提交签章归档 or 提交无签章归档 on the WBS table node of the given table.</summary>
        private void SubmitFromWbs(long infoId, bool isSigned, Action steps)
        {
            _server.WithMainWindow((form, bus) =>
            {
                // The WBS pane sits on the 单位工程 tab; Single and First throw if the tab or a node
                // with that InfoId is missing.
                var page = ((TabControl)form.Controls.Find("LeftTabControl", true)[0]).TabPages.Cast<TabPage>().Single(p => p.Text == "单位工程");
                var pane = page.Controls.OfType<WbsForm>().Single();
                var tree = Ui.Field<MyTreeView>(pane, "WbsTreeView");
                tree.SetCurrentNode(TreeNodeUtils.GetAllNodes(tree).Cast<TreeNode>().First(n => (n.Tag as WbsModel)?.InfoId == infoId), true);
                // Steps run before the submit menu click, so the When callbacks they queue are in
                // place before the dialog opens.
                steps();
                Ui.Field<ContextMenuStrip>(pane, "WbsMenu").Items[isSigned ? "SubmitSignMenuItem" : "SubmitNotSignMenuItem"].PerformClick();
            });
        }

        [Fact]
        public void ASignedSubmissionGoesWithTheSignersAndCategorySetThroughItsRow()
        {
            string message = null;
            // Waits for the submission form showing its single row for table 1.
            SubmitFromWbs(1, true, () => When(() => Ui.Open<SubmitSignatureForm>() != null && Grid(Ui.Open<SubmitSignatureForm>()).Rows.Count == 1, () =>
            {
                var submit = Ui.Open<SubmitSignatureForm>();
                When(() => Ui.Open<SignatureSettingForm>() != null && Ui.Field<System.Data.DataTable>(Ui.Open<SignatureSettingForm>(), "_companyDt").Rows.Count > 0, () =>
                {
                    var setting = Ui.Open<SignatureSettingForm>();
                    When(() => Ui.Open<SelectBodyForm>() != null && Ui.Field<ComboBox>(Ui.Open<SelectBodyForm>(), "cbCompany").Items.Count > 0, () =>
                    {
                        var body = Ui.Open<SelectBodyForm>();
                        // OK is pressed twice, once with the default company type and once with
                        // index 2, so the settings grid gets the two rows the move below works on.
                        Ui.Call(body, "OkButton_Click", null, EventArgs.Empty);
                        Ui.Field<ComboBox>(body, "cbCompanyType").SelectedIndex = 2;
                        Ui.Call(body, "OkButton_Click", null, EventArgs.Empty);
                        body.Close();
                    });
                    Ui.Call(setting, "AddBodyButton_Click", null, EventArgs.Empty);
                    // The 施工单位 moves up to the first step.
                    Grid(setting).CurrentCell = Grid(setting).Rows[1].Cells[0];
                    // The cell click is raised with the Up column's index on row 1, as a click in
                    // that column would be.
                    Ui.Call(setting, "SignatureGridView_CellClick", Grid(setting), new DataGridViewCellEventArgs(Grid(setting).Columns["SignatureGridView_Up"].Index, 1));
                    When(() => Ui.Open<ArchiveCategorySelectorForm>() != null, () =>
                    {
                        var selector = Ui.Open<ArchiveCategorySelectorForm>();
                        var tree = Ui.Field<TreeView>(selector, "CategoryTreeView");
                        // The second child of the first category node, whose path is checked right
                        // after.
                        tree.SelectedNode = tree.Nodes[0].Nodes[1];
                        Ui.Call(selector, "OkButton_Click", null, EventArgs.Empty);
                    });
                    Ui.Call(setting, "SelectArchiveCategoryButton_Click", null, EventArgs.Empty);
                    Assert.Equal("施工文件/施工质量验收记录", Ui.Field<TextBox>(setting, "tbPath").Text);
                    // The save's message box is expected to read 保存成功.
                    Ui.WhenMessageBox(text => Assert.Equal("保存成功", text));
                    Ui.Call(setting, "SaveButton_Click", null, EventArgs.Empty);
                });
                // Clicking the Setting column of row 0 opens the settings queued above; once they
                // are saved the row's SettingStauts becomes true.
                Ui.Call(submit, "SignatureGridView_CellClick", Grid(submit), new DataGridViewCellEventArgs(Grid(submit).Columns["SignatureGridView_Setting"].Index, 0));
                Assert.Equal(true, Grid(submit).Rows[0].Cells["SignatureGridView_SettingStauts"].Value);
                Ui.WhenMessageBox(text => message = text);
                Ui.Call(submit, "SaveButton_Click", null, EventArgs.Empty);
            }));

            // Message is set only by the submission's message box, so it stays null if the queued
            // steps never got that far.
            Assert.StartsWith("成功：1份，失败：0份", message);
            var submission = Newtonsoft.Json.Linq.JArray.Parse(Stored("Submissions")).Single(s => (long)s["InfoId"] == 1);
            Assert.True((bool)submission["IsSubmitFlow"]);
            Assert.Equal("C7", (string)submission["ArchiveCode"]);
            // Ordered by SignOrder the signers come as 8003, then 8001, the order left by the move
            // up.
            Assert.Equal(new long[] { 8003, 8001 }, submission["SignList"].OrderBy(s => (int)s["SignOrder"]).Select(s => (long)s["CompanyId"]));
            // TbXml is Base64 of UTF-8 XML text, which must carry ZLSXH 001.
            Assert.Contains("<ZLSXH>001</ZLSXH>", System.Text.Encoding.UTF8.GetString(Convert.FromBase64String((string)submission["TbXml"])));
        }

        [Fact]
        public void ARefusedSignatureSaveKeepsTheSettingsOpen()
        {
            string message = null;
            SubmitFromWbs(3, true, () => When(() => Ui.Open<SubmitSignatureForm>() != null && Grid(Ui.Open<SubmitSignatureForm>()).Rows.Count == 1, () =>
            {
                var submit = Ui.Open<SubmitSignatureForm>();
                When(() => Ui.Open<SignatureSettingForm>() != null && Ui.Field<System.Data.DataTable>(Ui.Open<SignatureSettingForm>(), "_companyDt").Rows.Count > 0, () =>
                {
                    var setting = Ui.Open<SignatureSettingForm>();
                    // ReadOnly is set just around the save and reset in finally, since the flag is
                    // static.
                    ClientLoginType.ReadOnly = true;
                    Ui.WhenMessageBox(text => message = text);
                    try
                    {
                        Ui.Call(setting, "SaveButton_Click", null, EventArgs.Empty);
                    }
                    finally
                    {
                        ClientLoginType.ReadOnly = false;
                    }
                    // The refused save leaves the dialog open and its DialogResult not OK; the
                    // test then closes it itself.
                    Assert.True(setting.Visible);
                    Assert.NotEqual(DialogResult.OK, setting.DialogResult);
                    setting.Close();
                });
                Ui.Call(submit, "SignatureGridView_CellClick", Grid(submit), new DataGridViewCellEventArgs(Grid(submit).Columns["SignatureGridView_Setting"].Index, 0));
                submit.Close();
            }));
            // Captured by the message-box callback during the refused save.
            Assert.Equal("只读登录不能修改数据", message);
        }

        [Fact]
        public void AnUnsignedSubmissionTakesTheFirstArchiveCategoryWhenNoneIsSet()
        {
            string message = null;
            SubmitFromWbs(2, false, () => When(() => Ui.Open<SubmitNotSignatureForm>() != null && Grid(Ui.Open<SubmitNotSignatureForm>()).Rows.Count == 1, () =>
            {
                Ui.WhenMessageBox(text => message = text);
                // Table 2 is submitted without any archive category set.
                Ui.Call(Ui.Open<SubmitNotSignatureForm>(), "SaveNotButton_Click", null, EventArgs.Empty);
            }));

            Assert.StartsWith("成功：1份，失败：0份", message);
            var submission = Newtonsoft.Json.Linq.JArray.Parse(Stored("Submissions")).Single(s => (long)s["InfoId"] == 2);
            Assert.False((bool)submission["IsSubmitFlow"]);
            // With no category set the first one's code, C, is used, and the submission is not a
            // flow.
            Assert.Equal("C", (string)submission["ArchiveCode"]);
        }

        /// <summary>Clicks the main window's menu item of that name; its dialog is driven by the steps set before.</summary>
        private static void ClickMenu(MainForm form, string name)
        {
            // Searches only the second level of the main menu; Single throws on a missing or
            // duplicated name.
            form.MainMenuStrip.Items.OfType<ToolStripMenuItem>().SelectMany(m => m.DropDownItems.OfType<ToolStripMenuItem>()).Single(i => i.Name == name).PerformClick();
        }

        [Fact]
        public void SoftwareSettingsAreKeptWithEachFontOnItsOwn()
        {
            _server.WithMainWindow((form, bus) =>
            {
                When(() => Ui.Open<SoftwareSettingDialog>() != null, () =>
                {
                    var dialog = Ui.Open<SoftwareSettingDialog>();
                    // The font assertion below expects combo indexes 1 and 2 to give the first two
                    // installed families.
                    Ui.Field<CheckBox>(dialog, "AutoFillNumberCheckBox").Checked = false;
                    Ui.Field<CheckBox>(dialog, "SigleColorPrintCheckBox").Checked = true;
                    Ui.Field<ComboBox>(dialog, "TableFontComboBox").SelectedIndex = 1;
                    Ui.Field<ComboBox>(dialog, "UserFontComboBox").SelectedIndex = 2;
                    When(() => Ui.Open<NYAppCommon.Forms.Common.JianCheckRecordFormatSetForm>() != null, () =>
                    {
                        var editor = Ui.Open<NYAppCommon.Forms.Common.JianCheckRecordFormatSetForm>();
                        // The format keeps its {0} placeholder; the editor is queued before the
                        // link click that opens it.
                        Ui.Field<TextBox>(editor, "FormatTextBox").Text = "共{0}处";
                        ((Button)editor.Controls.Find("OkButton", true)[0]).PerformClick();
                    });
                    Ui.Call(dialog, "JianCheckRecordSetLinkLabel_LinkClicked", null, null);
                    Ui.Call(dialog, "SaveCommonSettingButton_Click", null, EventArgs.Empty);
                });
                ClickMenu(form, "SoftwareSettingMenuItem");

                // The settings are read back through the bus once the dialog has closed.
                var setting = bus.SendAndGetResult(new GarroRa.Commands.AppSettings.GetSettingsCommand(), m => m.ReturnSetting);
                Assert.False(setting.AutoFillTableNumber);
                Assert.True(setting.SigleColorPrint);
                Assert.Equal("共{0}处", setting.JianCheckRecordFormat);
                var fonts = new System.Drawing.Text.InstalledFontCollection().Families;
                Assert.Equal(new[] { fonts[0].Name, fonts[1].Name }, new[] { setting.TableFont, setting.UserFont });
            });
        }

        private static System.Collections.Generic.Dictionary<string, string> LinkValues(InProcessBus bus)
        {
            return bus.SendAndGetResult(new GarroRa.Commands.Links.GetLinkValuesCommand { UnitProjectId = 1 }, m => m.ReturnValues);
        }

        [Fact]
        public void TheProjectOverviewKeepsItsValuesAcrossBothTemplatesAndSavesTheOneShown()
        {
            _server.WithMainWindow((form, bus) =>
            {
                When(() => Ui.Open<ProjectSettingDialog>() != null, () =>
                {
                    var dialog = Ui.Open<ProjectSettingDialog>();
                    var cell = Ui.Field<AxCELL50LibU.AxCell>(dialog, "Cell");
                    // Moves to the cell linked as a01 and starts editing it with a key press,
                    // which brings up the cell's visible inline TextBox.
                    var name = NYAppCell.Links.LinkUtils.GetCellLinkModels(cell).First(l => l.Note == "a01");
                    cell.MoveToCell(name.Col, name.Row);
                    Ui.Call(cell, "OnKeyPress", new KeyPressEventArgs('示'));
                    var box = cell.Controls.OfType<TextBox>().Single(b => b.Visible);
                    box.Text = "示范大楼";
                    // Enter in the cell is the cell's: the next cell, not the dialog's OK.
                    Assert.False(Ui.PressKey(box, Keys.Enter));
                    Assert.Equal(DialogResult.None, dialog.DialogResult);
                    Assert.Equal(name.Row + 1, cell.GetCurrentRow());
                    // Tab 1 switches to the other template, yet the value typed for a01 is still
                    // in the cell.
                    Ui.Field<TabControl>(dialog, "ProjectInformationTypeTabControl").SelectedIndex = 1;
                    var unit = NYAppCell.Links.LinkUtils.GetCellLinkModels(cell).First(l => l.Note == "a10");
                    Assert.Equal("示范大楼", cell.GetCellString(name.Col, name.Row, name.Sheet));
                    // a10 is written straight into the cell.
                    cell.SetCellString(unit.Col, unit.Row, unit.Sheet, "常减压装置");
                    Ui.Call(dialog, "OKButton_Click", null, EventArgs.Empty);
                });
                ClickMenu(form, "ProjectSettingMenuItem");

                Assert.Equal("示范大楼", LinkValues(bus)["a01"]);
                Assert.Equal("常减压装置", LinkValues(bus)["a10"]);
                // The stored information type is 1, the tab shown when OK was pressed.
                Assert.Equal(1, bus.SendAndGetResult(new GarroRa.Commands.Links.GetProjectInformationTypeCommand { ProjectId = 1 }, m => m.ReturnType));
            });
        }

        [Fact]
        public void ProjectLinksSaveEachEditOnceOnEveryTab()
        {
            // Counts the SaveLinkValues POSTs in the server's output; before and after give the
            // saves this test made.
            Func<int> saves = () => _server.Output.Split('\n').Count(l => l.Contains("POST /clientApi/link/SaveLinkValues"));
            var before = saves();
            _server.WithMainWindow((form, bus) =>
            {
                When(() => Ui.Open<Form>()?.GetType().Name == "UnitProjectLinksSettingDialog", () =>
                {
                    var dialog = Ui.Open<Form>();
                    Func<string, TreeView> tree = page => (TreeView)((System.Windows.Forms.SplitContainer)Ui.Field<TabPage>(dialog, page).Controls[0]).Panel1.Controls[0];
                    Func<string, TextBox> box = page => (TextBox)((System.Windows.Forms.SplitContainer)Ui.Field<TabPage>(dialog, page).Controls[0]).Panel2.Controls[0];
                    // a02 is edited on page A and b01 on page B, with a tab switch between them.
                    tree("TabPageA").SelectedNode = tree("TabPageA").Nodes.Find("a02", true)[0];
                    box("TabPageA").Text = "示范建设有限公司";
                    Ui.Field<TabControl>(dialog, "Tab").SelectedIndex = 1;
                    tree("TabPageB").SelectedNode = tree("TabPageB").Nodes.Find("b01", true)[0];
                    box("TabPageB").Text = "合格";
                    // Back on the first page, its still-selected link is edited again.
                    Ui.Field<TabControl>(dialog, "Tab").SelectedIndex = 0;
                    box("TabPageA").Text = "示范建设集团";
                    dialog.Close();
                });
                ClickMenu(form, "UnitProjectLinksMenuItem");

                Assert.Equal("示范建设集团", LinkValues(bus)["a02"]);
                Assert.Equal("合格", LinkValues(bus)["b01"]);
            });
            // Three edits give exactly three saves: a02, b01, then a02 again.
            Assert.Equal(before + 3, saves());
        }

        /// <summary>Types the name into the next name dialog and submits it.</summary>
        private static void NameAs(string name)
        {
            // Queued before the button that opens the name dialog; it fills TextBox and submits.
            When(() => Ui.Open<SyroRex.WinForm.Dialogs.EditTextDialog>() != null, () =>
            {
                var dialog = Ui.Open<SyroRex.WinForm.Dialogs.EditTextDialog>();
                Ui.Field<TextBox>(dialog, "TextBox").Text = name;
                Ui.Field<Button>(dialog, "SubmitButton").PerformClick();
            });
        }

        [Fact]
        public void AxesAreAddedEditedRenamedAndDeletedWithoutEmptyItems()
        {
            _server.WithMainWindow((form, bus) =>
            {
                When(() => Ui.Open<AxesManageForm4CloudEdition>() != null, () =>
                {
                    var dialog = Ui.Open<AxesManageForm4CloudEdition>();
                    var tree = Ui.Field<TreeView>(dialog, "AxesTreeView");
                    // Adds 横轴 and gives it two items, each line ending in a line break.
                    NameAs("横轴");
                    ((Button)dialog.Controls.Find("AddButton", true)[0]).PerformClick();
                    Ui.Field<TextBox>(dialog, "AxesListContentTextBox").Text = "1\r\n2\r\n";
                    NameAs("纵轴");
                    ((Button)dialog.Controls.Find("AddButton", true)[0]).PerformClick();
                    // Reselecting the first axis shows its list unchanged, the trailing break
                    // included.
                    tree.SelectedNode = tree.Nodes[0];
                    Assert.Equal("1\r\n2\r\n", Ui.Field<TextBox>(dialog, "AxesListContentTextBox").Text);
                    // Renames the selected axis to A轴.
                    NameAs("A轴");
                    ((Button)dialog.Controls.Find("RenameButton", true)[0]).PerformClick();
                    tree.SelectedNode = tree.Nodes.Cast<TreeNode>().Single(n => n.Text == "纵轴");
                    // The OK to the confirmation is queued before 纵轴 is deleted.
                    When(() => Application.OpenForms.Cast<Form>().Any(f => f.GetType().Name == "MessageBoxForm"), () => Ui.AnswerMessageBox(DialogResult.OK));
                    ((Button)dialog.Controls.Find("DeleteButton", true)[0]).PerformClick();
                    dialog.Close();
                });
                ClickMenu(form, "AxesMenuItem");

                // Exactly one axis remains, and the trailing line break yields no empty item.
                var axis = bus.SendAndGetResult(new GarroRa.Commands.Axes.GetAxesCommand { UnitProjectId = 1 }, m => m.ReturnAxes).Single();
                Assert.Equal("A轴", axis.AxisName);
                Assert.Equal(new[] { "1", "2" }, axis.AxisItems);
            });
        }

        /// <summary>The text of a cell of the table file as the stand-in keeps it.</summary>
        private string StoredCell(long fileId, int col, int row)
        {
            // Reads sheet 0 of the stored file; the cell is released in finally even when the read
            // throws.
            var cell = NortaNia.CellUtils.GetCell(File.ReadAllBytes(Path.Combine(_server.DataFolder, "files", fileId + ".cell")));
            try
            {
                return cell.GetCellString(col, row, 0);
            }
            finally
            {
                NortaNia.CellUtils.Release(cell);
            }
        }

        [Fact]
        public void DatesAreSetForManyTablesAtOnceOnTheKindsTicked()
        {
            _server.WithMainWindow((form, bus) =>
            {
                When(() => Ui.Open<SetDateForm>() != null, () =>
                {
                    var dialog = Ui.Open<SetDateForm>();
                    // With none of the three kinds ticked, submit is refused with BizException.
                    Ui.Field<CheckBox>(dialog, "BaoYanCheckBox").Checked = false;
                    Ui.Field<CheckBox>(dialog, "PrimaryCheckBox").Checked = false;
                    Ui.Field<CheckBox>(dialog, "YuanCheckBox").Checked = false;
                    Assert.Throws<SyroRex.Exceptions.BizException>(() => Ui.Call(dialog, "SubmitButton_Click", null, EventArgs.Empty));
                    // Only the BaoYan kind is ticked, then every table is selected.
                    Ui.Field<CheckBox>(dialog, "BaoYanCheckBox").Checked = true;
                    Ui.Call(dialog, "ALLSelectLable_LinkClicked", null, null);
                    When(() => Ui.Open<SelectDateForm>() != null, () =>
                    {
                        var calendar = Ui.Field<MonthCalendar>(Ui.Open<SelectDateForm>(), "Calendar");
                        // The chosen day is applied to all selected tables through the batch-date
                        // link.
                        calendar.SetDate(new DateTime(2026, 1, 5));
                        ((Button)Ui.Open<SelectDateForm>().Controls.Find("OkButton", true)[0]).PerformClick();
                    });
                    Ui.Call(dialog, "BatchSetDateLabel_LinkClicked", null, null);
                    Ui.Call(dialog, "SubmitButton_Click", null, EventArgs.Empty);
                });
                ClickMenu(form, "SetDateMenuItem");

                // Table 4004 gets the day as year-month-day text at col 2, row 9, while 4003 stays
                // empty as a table outside the ticked kind.
                Assert.Equal("2026年1月5日", StoredCell(4004, 2, 9));
                Assert.Equal("", StoredCell(4003, 2, 9));
            });
        }

        [Fact]
        public void TextIsReplacedInTheTablesExactlyOrWithinAndAnEmptyKeywordIsRefused()
        {
            _server.WithMainWindow((form, bus) =>
            {
                // Queues the dialog steps, then opens it from the menu; each call runs one
                // replacement.
                Action<string, string, bool> replace = (keyword, text, exact) =>
                {
                    When(() => Ui.Open<TextReplaceForm>() != null, () =>
                    {
                        var dialog = Ui.Open<TextReplaceForm>();
                        Ui.Field<ComboBox>(dialog, "ReplaceKeywordsComboBox").Text = keyword;
                        Ui.Field<ComboBox>(dialog, "ReplaceToWrodsComboBox").Text = text;
                        Ui.Field<RadioButton>(dialog, exact ? "ReplaceMatchFullRadioButton" : "ReplaceMatchFuzzyRadioButton").Checked = true;
                        Ui.Call(dialog, "OKButton_Click", null, EventArgs.Empty);
                    });
                    ClickMenu(form, "TextReplaceMenuItem");
                };
                string refused = null;
                // A keyword of spaces is refused with a message, and the dialog is closed from
                // inside the message callback.
                When(() => Ui.Open<TextReplaceForm>() != null, () =>
                {
                    Ui.WhenMessageBox(message =>
                    {
                        refused = message;
                        Ui.Open<TextReplaceForm>().Close();
                    });
                    Ui.Field<ComboBox>(Ui.Open<TextReplaceForm>(), "ReplaceKeywordsComboBox").Text = "  ";
                    Ui.Call(Ui.Open<TextReplaceForm>(), "OKButton_Click", null, EventArgs.Empty);
                });
                ClickMenu(form, "TextReplaceMenuItem");
                Assert.Equal("请输入原内容", refused);

                // An exact match changes only cells whose whole text is 部, so a cell reading 部位
                // stays as it is.
                replace("部", "位置", true);
                // A fuzzy match replaces inside the text, in every table that holds it, as tables
                // 4001 and 4005 show.
                replace("示范项目", "演示项目", false);
            });
            Assert.Equal("部位", StoredCell(4001, 1, 3));
            Assert.Equal("演示项目1#楼", StoredCell(4001, 2, 2));
            Assert.Equal("演示项目1#楼", StoredCell(4005, 2, 2));
        }

        [Fact]
        public void TheTeachingVideosArePlayedAsChosenFromTheList()
        {
            // The teacher folder beside the running program, which the dialog lists.
            var folder = Path.Combine(Application.StartupPath, "teacher");
            // Two empty .mp4 files are enough for the list; finally deletes the folder again.
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "01 新建工程.mp4"), "");
            File.WriteAllText(Path.Combine(folder, "02 填写表格.mp4"), "");
            try
            {
                _server.WithMainWindow((form, bus) =>
                {
                    When(() => Ui.Open<NewTeachingDialog>() != null, () =>
                    {
                        var dialog = Ui.Open<NewTeachingDialog>();
                        var list = Ui.Field<ListBox>(dialog, "lstNewTeacherPlayList");
                        var player = Ui.Field<AxWMPLib.AxWindowsMediaPlayer>(dialog, "awmNewTeacher");
                        // Compared after sorting, so the list's own order doesn't matter.
                        Assert.Equal(new[] { "01 新建工程.mp4", "02 填写表格.mp4" }, list.Items.Cast<object>().Select(i => i.ToString()).OrderBy(n => n));
                        // The first listed plays on opening; the second is chosen.
                        var chosen = list.Items[1].ToString();
                        var item = list.GetItemRectangle(1);
                        // The double click is raised at a point inside item 1's rectangle, as a
                        // mouse would give it.
                        Ui.Call(dialog, "LstNewTeacherPlayList_MouseDoubleClick", list, new MouseEventArgs(MouseButtons.Left, 2, item.X + 2, item.Y + 2, 0));
                        // The whole list is loaded as the playlist and the chosen file plays; its
                        // media name has no extension.
                        Assert.Equal(list.Items.Count, player.currentPlaylist.count);
                        Assert.True(player.IsPlaying);
                        Assert.Equal(Path.GetFileNameWithoutExtension(chosen), player.currentMedia.name);
                        dialog.Close();
                    });
                    ClickMenu(form, "NewTeachingMenuItem");
                });
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }
    }
}
