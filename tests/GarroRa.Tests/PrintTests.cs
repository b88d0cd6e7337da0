/*
 * Exercises printing, margin checks, ledger building and XML/PDF export of the unit project's
 * tables through the real dialogs. A PrintController installed on AxCell captures every printed
 * page as a bitmap. WithPrinter installs that recorder, opens the main window through the shared
 * server fixture and hands the steps the WBS pane from the 单位工程 tab. It removes the recorder
 * afterwards in every case. Modal dialogs are reached by queuing steps with Ui.After before the
 * click that opens them, a pattern FromWbsMenu packages for the WBS tree's menu, and pages are
 * judged by counting dark pixels in chosen areas.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;
using AxCELL50LibU;
using GarroRa.Commands.Apis.Info;
using GarroRa.Commands.Apis.Mb;
using GarroRa.Utils;
using GarroRa.Forms;
using GarroRa.Forms.Common;
using GarroRa.Handlers;
using GarroRa.Models;
using NortaNia;
using NortaNia.Models;
using NYAppCell.Links;
using SyroRex.Bus;
using SyroRex.Logging;
using SyroRex.WinForm.UserControls;
using Xunit;

namespace GarroRa.Tests
{
    /// <summary>Printing and export of the unit project's tables, as the main window and the WBS pane open them.</summary>
    public class PrintTests : IClassFixture<ApiServerProcess>
    {
        private readonly ApiServerProcess _server;

        public PrintTests(ApiServerProcess server)
        {
            _server = server;
        }

        /// <summary>Takes the printed pages as pictures (the Cell stand-in prints through it), with the copies asked for.</summary>
        private class PageRecorder : PrintController
        {
            public readonly List<Bitmap> Pages = new List<Bitmap>();
            public readonly List<int> Copies = new List<int>();

            public override void OnStartPrint(PrintDocument document, PrintEventArgs e)
            {
                Copies.Add(document.PrinterSettings.Copies);
            }

            public override Graphics OnStartPage(PrintDocument document, PrintPageEventArgs e)
            {
                // Every page is 827 by 1169 pixels. Areas such as Rectangle(400, 0, 427, 200) are
                // sized to end exactly at its right edge, since 400 + 427 = 827.
                var page = new Bitmap(827, 1169);
                Pages.Add(page);
                var g = Graphics.FromImage(page);
                g.Clear(Color.White);
                return g;
            }

            public override void OnEndPage(PrintDocument document, PrintPageEventArgs e)
            {
                // Only the Graphics made in OnStartPage is disposed here. The bitmap stays in
                // Pages for the asserts.
                e.Graphics.Dispose();
            }
        }

        private void WithPrinter(Action<MainForm, WbsForm, InProcessBus, PageRecorder> steps)
        {
            // AxCell.PrintController is static, so the recorder is set before the window opens and
            // cleared in finally even when a step throws.
            var recorder = new PageRecorder();
            AxCell.PrintController = recorder;
            try
            {
                _server.WithMainWindow((form, bus) =>
                {
                    // Single throws unless exactly one left tab is titled 单位工程 and it holds
                    // exactly one WbsForm.
                    var page = ((TabControl)form.Controls.Find("LeftTabControl", true)[0]).TabPages.Cast<TabPage>().Single(p => p.Text == "单位工程");
                    steps(form, page.Controls.OfType<WbsForm>().Single(), bus, recorder);
                });
            }
            finally
            {
                AxCell.PrintController = null;
            }
        }

        /// <summary>The printer the dialog offers: the machine's, or a name for the recorder when it has none.</summary>
        private static void ChoosePrinter(Form dialog)
        {
            var printers = Ui.Field<ComboBox>(dialog, "PrinterComboBox");
            // On a machine without printers the list is empty. A placeholder name is added so that
            // SelectedIndex 0 can be set, which would otherwise throw on an empty list.
            if (printers.Items.Count == 0)
                printers.Items.Add("recorder");
            printers.SelectedIndex = 0;
        }

        private static TreeNode Node(Form dialog, string title)
        {
            // Matches by prefix because a printed node's text gains the （已打印） suffix. It returns
            // the first match anywhere in the dialog's project tree.
            return TreeNodeUtils.GetAllNodes(Ui.Field<MyTreeView>(dialog, "ProjectTreeListView")).Cast<TreeNode>().First(n => n.Text.StartsWith(title));
        }

        private static int DarkPixels(Bitmap page, Rectangle area)
        {
            // Counts pixels with brightness below 0.3, i.e. near-black print on the white page;
            // Right and Bottom are exclusive. Rectangle(400, 0, 427, 200) covers x 400 to 826 and
            // y 0 to 199, which is 85,400 pixels.
            int dark = 0;
            for (int x = area.Left; x < area.Right; x++)
                for (int y = area.Top; y < area.Bottom; y++)
                    if (page.GetPixel(x, y).GetBrightness() < 0.3f)
                        dark++;
            return dark;
        }

        [Fact]
        public void ThePrintMenuPrintsTheTickedTablesWithTheirQrCodeAndMarksThemPrinted()
        {
            WithPrinter((form, pane, bus, recorder) =>
            {
                // The print menu first asks a question, answered No, and then opens PrintForm2.
                // Both replies are queued before PerformClick because each box is modal and the
                // click returns only once the dialog has closed.
                Ui.After(300, () =>
                {
                    Ui.AnswerMessageBox(DialogResult.No);
                    Ui.After(300, () =>
                    {
                        var dialog = Ui.Open<PrintForm2>();
                        ChoosePrinter(dialog);
                        Node(dialog, "砖砌体检验批").Checked = true;
                        // The two copies go into the printer settings rather than into extra
                        // pages. The recorder therefore sees two jobs each reporting 2, but only
                        // two pages in all.
                        Ui.Field<NumericUpDown>(dialog, "PrintNumUpDown").Value = 2;
                        Ui.Call(dialog, "SubmitButton_Click", null, EventArgs.Empty);
                        Assert.EndsWith("（已打印）", Node(dialog, "砖砌体检验批").Text);
                        dialog.Close();
                    });
                });
                form.MainMenuStrip.Items["PrintMenuItem"].PerformClick();

                // The table and its 报验单, two copies each, each page with the QR code at its top right.
                Assert.Equal(new[] { 2, 2 }, recorder.Copies);
                Assert.Equal(2, recorder.Pages.Count);
                // More than 500 dark pixels in the top-right 427 by 200 area is taken as the QR
                // code being present.
                Assert.All(recorder.Pages, page => Assert.True(DarkPixels(page, new Rectangle(400, 0, 427, 200)) > 500));
                // The printed flag is read back from the service: info 3 of unit project 1 must
                // now be marked Printed.
                var infos = bus.SendAndGetResult(new GetInfosCommand { UnitProjectId = 1 }, m => m.ReturnInfos);
                Assert.True(infos.Single(i => i.Id == 3).Printed);
            });
        }

        /// <summary>Opens a dialog from the WBS tree's menu and plays the steps into it.</summary>
        private static void FromWbsMenu<T>(WbsForm pane, string item, Action<T> steps) where T : Form
        {
            // The dialog steps are queued before the menu click because the dialog opens modally.
            // Closing it in finally lets PerformClick return even when an assert in the steps
            // fails.
            Ui.After(300, () =>
            {
                var dialog = Ui.Open<T>();
                try { steps(dialog); }
                finally { dialog.Close(); }
            });
            Ui.Field<ContextMenuStrip>(pane, "WbsMenu").Items[item].PerformClick();
        }

        [Fact]
        public void TheTreesPrintMenuPrintsTheFilteredSheetsMarksThemAndUntickingPrintedLeavesTheRest()
        {
            WithPrinter((form, pane, bus, recorder) => FromWbsMenu<PrintForm>(pane, "PrintMenuItem", dialog =>
            {
                ChoosePrinter(dialog);
                Node(dialog, "砖砌体检验批").Checked = true;
                Node(dialog, "施工日志").Checked = true;
                // The sheet filter keeps the 报验单 sheets only.
                Ui.After(300, () =>
                {
                    // The filter form is modal too, so its handling is queued before
                    // PrintSetLimitedPageButton opens it. Unticking every main table leaves a
                    // single page to print.
                    var filter = Ui.Open<PrintSelectPageForm>();
                    var tables = Ui.Field<CheckedListBox>(filter, "MainTableListBox");
                    for (int i = 0; i < tables.Items.Count; i++)
                        tables.SetItemChecked(i, false);
                    Ui.Field<Button>(filter, "OkButton").PerformClick();
                });
                Ui.Call(dialog, "PrintSetLimitedPageButton_Click", null, EventArgs.Empty);
                Ui.Call(dialog, "SubmitButton_Click", null, EventArgs.Empty);
                Assert.Equal(1, recorder.Pages.Count);
                Assert.EndsWith("（已打印）", Node(dialog, "施工日志").Text);

                // UnSelectPrintedButton unticks only nodes already marked printed. 施工日志 loses its
                // tick, while 钢筋原材料, ticked after the print, keeps it.
                Node(dialog, "钢筋原材料").Checked = true;
                Ui.Call(dialog, "UnSelectPrintedButton_Click", null, EventArgs.Empty);
                Assert.False(Node(dialog, "施工日志").Checked);
                Assert.True(Node(dialog, "钢筋原材料").Checked);
            }));
        }

        [Fact]
        public void TheMarginCheckRefusesATableThatTheMarginsSpreadOverMorePages()
        {
            WithPrinter((form, pane, bus, recorder) => FromWbsMenu<PrintForm>(pane, "PrintMenuItem", dialog =>
            {
                Node(dialog, "砖砌体检验批").Checked = true;
                string message = null;
                // The check first runs at the dialog's own margins, then again with 99 on each
                // side. Only the second run's message is captured, and it must name the table.
                Ui.Call(dialog, "PrintMarginCheckButton_Click", null, EventArgs.Empty);
                Ui.Field<NumericUpDown>(dialog, "PrintMarginLeftNumericUpDown").Value = 99;
                Ui.Field<NumericUpDown>(dialog, "PrintMarginRightNumericUpDown").Value = 99;
                Ui.WhenMessageBox(text => message = text);
                Ui.Call(dialog, "PrintMarginCheckButton_Click", null, EventArgs.Empty);
                Assert.StartsWith("检查到表格“砖砌体检验批", message);
            }));
        }

        /// <summary>Answers the next file dialog with the path, as its OK button would.</summary>
        private static void AnswerFileDialog(FileDialog fileDialog, string path)
        {
            Ui.After(500, () =>
            {
                // FileDialog keeps its file name box and its OK button in private fields, read
                // here by reflection. Setting the box's text and clicking the button accepts the
                // path. The 500 ms delay lets the modal dialog open first.
                var field = typeof(FileDialog).GetField("fileNameComboBox", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
                ((ComboBox)field.GetValue(fileDialog)).Text = path;
                ((Button)typeof(FileDialog).GetField("openSaveButton", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(fileDialog)).PerformClick();
            });
        }

        [Fact]
        public void TheTemplatePanesSummaryTakesTheTablesMadeFromTheTemplate()
        {
            WithPrinter((form, pane, bus, recorder) =>
            {
                var templates = Ui.Field<MbForm>(form, "_mbForm");
                var tree = Ui.Field<MyTreeView>(templates, "MbTreeView");
                tree.SetCurrentNode(tree.Nodes[0], true);
                Ui.Call(templates, "ExpandTreeNodeButton_Click", null, EventArgs.Empty);
                // After the first library is expanded, the template node with Id 104 is made
                // current. The summary dialog opened by CollectionMenu must list exactly ids 1 and
                // 2, in that order, read from its private _infos.
                tree.SetCurrentNode(TreeNodeUtils.GetAllNodes(tree).Cast<TreeNode>().First(n => (n.Tag as MbNodeModel)?.Id == 104), false);
                List<long> listed = null;
                Ui.After(300, () =>
                {
                    var dialog = Ui.Open<ExportSummaryDialog>();
                    listed = Ui.Field<List<ExportSummaryDialog.NodeModel>>(dialog, "_infos").Select(n => n.Id).ToList();
                    dialog.Close();
                });
                Ui.Call(templates, "CollectionMenu_Click", null, EventArgs.Empty);
                Assert.Equal(new long[] { 1, 2 }, listed);
            });
        }

        [Fact]
        public void TheLedgerListsTheTickedTablesOverPagesOfTwentyRowsAndExportsToExcel()
        {
            WithPrinter((form, pane, bus, recorder) => FromWbsMenu<ExportSummaryDialog>(pane, "ExportSummaryMenuItem", dialog =>
            {
                // Building with nothing ticked throws BizException. After SelectAll the ledger is
                // built into the private BuildCell.
                Assert.Throws<SyroRex.Exceptions.BizException>(() => Ui.Call(dialog, "BuildSummaryButton_Click", null, EventArgs.Empty));
                Ui.Call(dialog, "SelectAllButton_Click", null, EventArgs.Empty);
                Ui.Call(dialog, "BuildSummaryButton_Click", null, EventArgs.Empty);
                var ledger = Ui.Field<AxCell>(dialog, "BuildCell");
                // GetCellString takes column, row and sheet. The unit project name sits at column
                // 2, row 2 of sheet 0. The first table's row is row 4, with number, title and
                // count in columns 1, 3 and 5. Column 1 of row 7 holds 4, so row 4 to row 7 number
                // tables 1 to 4 on one sheet.
                Assert.Equal("1#楼", ledger.GetCellString(2, 2, 0));
                Assert.Equal(new[] { "1", "钢筋原材料检验批质量验收记录", "1" }, new[] { 1, 3, 5 }.Select(col => ledger.GetCellString(col, 4, 0)));
                Assert.Equal("4", ledger.GetCellString(1, 7, 0));
                Assert.Equal(1, ledger.GetTotalSheets());

                // A new Guid in the name keeps repeated runs apart. The file is deleted once its
                // existence is checked.
                var file = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "ledger-" + Guid.NewGuid() + ".xls");
                AnswerFileDialog(Ui.Field<SaveFileDialog>(dialog, "SaveSummaryFileDialog"), file);
                Ui.Call(dialog, "OutputSummaryButton_Click", null, EventArgs.Empty);
                Assert.True(System.IO.File.Exists(file));
                System.IO.File.Delete(file);
            }));
        }

        [Fact]
        public void ExportXmlWritesEachTickedTableByItsTemplateAndAsPdfNumberingTheSecondOfOneName()
        {
            var folder = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "xml-" + Guid.NewGuid());
            WithPrinter((form, pane, bus, recorder) =>
            {
                // A table made in the program, after the seed's 砖砌体 table of the same template.
                AddTableTests.OpenFirstTable(form, 113);
                AddTableTests.AddTable(form, bus, "新建的砖砌体表格");
                // A folder title with a slash still names one folder.
                var tree = Ui.Field<MyTreeView>(pane, "WbsTreeView");
                // Renaming 钢筋 to 钢筋/原材料 goes through EditTextDialog. The path asserts later expect
                // a single folder named 钢筋原材料, without the slash.
                tree.SetCurrentNode(TreeNodeUtils.GetAllNodes(tree).Cast<TreeNode>().First(n => n.Text == "钢筋"), false);
                Ui.After(300, () =>
                {
                    var rename = Ui.Open<SyroRex.WinForm.Dialogs.EditTextDialog>();
                    Ui.Field<TextBox>(rename, "TextBox").Text = "钢筋/原材料";
                    Ui.Field<Button>(rename, "SubmitButton").PerformClick();
                });
                Ui.Field<ContextMenuStrip>(pane, "WbsMenu").Items["EditNodeNameMenuItem"].PerformClick();
                FromWbsMenu<ExportXmlDialog>(pane, "ExportXmlMenuItem", dialog =>
                {
                    Ui.Call(dialog, "SelectAllButton_Click", null, EventArgs.Empty);
                    Ui.After(500, () =>
                    {
                        // The folder browser shows as a form of type DialogForm. Its private owner
                        // field is the FolderBrowserDialog, whose selectedPath is set by
                        // reflection before the form is closed with OK. The completion box must
                        // then read 导出完成.
                        var browser = Application.OpenForms.Cast<Form>().Last(f => f.GetType().Name == "DialogForm");
                        var owner = browser.GetType().GetField("owner", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(browser);
                        typeof(FolderBrowserDialog).GetField("selectedPath", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(owner, folder);
                        browser.DialogResult = DialogResult.OK;
                        Ui.WhenMessageBox(text => Assert.Equal("导出完成", text));
                    });
                    Ui.Call(dialog, "ExportXmlsButton_Click", null, EventArgs.Empty);
                });
            });
            // These checks run after the window has closed. The first table of a template gets
            // ZLSXH 001 and the plain name. The second table with the same name gets -1 on its xml
            // and pdf and ZLSXH 002. The table made in the program, second of its template, also
            // gets 002.
            var tables = System.IO.Path.Combine(folder, "1#楼", "地基与基础", "钢筋原材料");
            var xml = System.IO.File.ReadAllText(System.IO.Path.Combine(tables, "钢筋原材料检验批质量验收记录.xml"));
            Assert.Contains("<BGMC>钢筋原材料检验批质量验收记录</BGMC>", xml);
            Assert.Contains("<ZLSXH>001</ZLSXH>", xml);
            Assert.True(System.IO.File.Exists(System.IO.Path.Combine(tables, "钢筋原材料检验批质量验收记录-1.pdf")));
            Assert.Contains("<ZLSXH>002</ZLSXH>", System.IO.File.ReadAllText(System.IO.Path.Combine(tables, "钢筋原材料检验批质量验收记录-1.xml")));
            Assert.Contains("<ZLSXH>002</ZLSXH>", System.IO.File.ReadAllText(System.IO.Directory.GetFiles(folder, "新建的砖砌体表格.xml", System.IO.SearchOption.AllDirectories).Single()));
            System.IO.Directory.Delete(folder, true);
        }

        /// <summary>A one-sheet table whose cell (2,2) holds the text, linked as the acceptance situation when asked.</summary>
        private static byte[] Table(string text, bool acceptance)
        {
            // The cell's content bytes are read before Release frees it, so the byte array
            // outlives the cell. With acceptance, cell (2,2) of sheet 0 is linked with
            // PrintHandlers.YuanCheckSituationLinkCode.
            var cell = CellUtils.GetCell(null);
            cell.SetCellString(2, 2, 0, text);
            if (acceptance)
                cell.SetLinkModel(new CellPosition { Col = 2, Row = 2, Sheet = 0 }, new LinkModel { Note = PrintHandlers.YuanCheckSituationLinkCode });
            var content = cell.GetContent();
            cell.Release();
            return content;
        }

        [Fact]
        public void ThePackagePrintPrintsCollatedCopiesAndLeavesOutTheAcceptanceSituation()
        {
            var recorder = new PageRecorder();
            AxCell.PrintController = recorder;
            // This test builds its own bus with only PrintHandlers registered and logs to a fresh
            // temp file. The recorder is installed and cleared here by hand, as in WithPrinter.
            var bus = new InProcessBus(new FileLogFactory(System.IO.Path.Combine(System.IO.Path.GetTempPath(), "print-" + Guid.NewGuid() + ".log")));
            bus.Register(new PrintHandlers("http://127.0.0.1:1", "none"));
            try
            {
                Ui.Run(() =>
                {
                    var nodes = new List<PackagePrintForm.NodeModel>
                    {
                        new PackagePrintForm.NodeModel { Title = "甲", GetTableCellFunc = () => Table("验收合格合格合格", false) },
                        new PackagePrintForm.NodeModel { Title = "乙", GetYuanCellFunc = () => Table("验收合格合格合格", true) },
                    };
                    using (var dialog = new PackagePrintForm(nodes, bus))
                    {
                        dialog.Show();
                        ChoosePrinter(dialog);
                        // With one-by-one on, two copies become repeated single-copy jobs rather
                        // than one job with Copies 2. With acceptance excluded, text linked as the
                        // acceptance situation is left off.
                        Ui.Field<CheckBox>(dialog, "IncludeAcceptanceCheckBox").Checked = false;
                        Ui.Field<CheckBox>(dialog, "OneByOneCheckBox").Checked = true;
                        Ui.Field<NumericUpDown>(dialog, "PrintNumUpDown").Value = 2;
                        Ui.Call(dialog, "SubmitButton_Click", null, EventArgs.Empty);
                    }
                });
            }
            finally
            {
                AxCell.PrintController = null;
            }
            // 甲, 乙, 甲, 乙: one copy each; 乙's acceptance text is blanked.
            Assert.Equal(new[] { 1, 1, 1, 1 }, recorder.Copies);
            // In the top 300 pixel rows, 甲's page must show its text as more than 50 dark pixels.
            // 乙's page, whose only text is linked as the acceptance situation, must be blank
            // there.
            var area = new Rectangle(0, 0, 827, 300);
            Assert.True(DarkPixels(recorder.Pages[0], area) > 50);
            Assert.Equal(0, DarkPixels(recorder.Pages[1], area));
        }

        [Fact]
        public void ALedgerOfMoreTablesThanRowsGoesOnOverPagesThatKeepTheHeader()
        {
            WithPrinter((form, pane, bus, recorder) =>
            {
                // 21 identical ticked table nodes are one more than a ledger page's twenty rows,
                // so the 21st must spill onto a second sheet.
                var tables = Enumerable.Range(0, 21).Select(i => new ExportSummaryDialog.NodeModel
                {
                    NodeType = MbNodeType.Shi, Id = 3, Title = "砖砌体", IsUser = true, Checked = true, TableCellFileId = 4003
                }).ToList();
                // The dialog is built directly. File data comes from the WBS pane's private
                // GetFileData, and the tag lookup answers only UnitProjectName, with 1#楼.
                using (var dialog = new ExportSummaryDialog(bus, bus, new FileLogFactory(System.IO.Path.GetTempFileName()), tables,
                    (id, type, fileId) => (byte[])Ui.Call(pane, "GetFileData", id, type, fileId), tag => tag == "UnitProjectName" ? "1#楼" : null))
                {
                    dialog.Show();
                    Application.DoEvents();
                    Ui.Call(dialog, "BuildSummaryButton_Click", null, EventArgs.Empty);
                    var ledger = Ui.Field<AxCell>(dialog, "BuildCell");
                    // Sheet 1 is labelled 第2页 and repeats the header, with 1#楼 at column 2, row 2.
                    // Its first data row, row 4, numbers the 21st table, and row 5 stays empty.
                    Assert.Equal(new[] { "第1页", "第2页" }, Enumerable.Range(0, ledger.GetTotalSheets()).Select(ledger.GetSheetLabel));
                    Assert.Equal("21", ledger.GetCellString(1, 4, 1));
                    Assert.Equal("", ledger.GetCellString(1, 5, 1));
                    Assert.Equal("1#楼", ledger.GetCellString(2, 2, 1));
                }
            });
        }

        [Fact]
        public void AutoScaleShrinksATableThatWideMarginsWouldSpreadOverMorePages()
        {
            WithPrinter((form, pane, bus, recorder) => FromWbsMenu<PrintForm>(pane, "PrintMenuItem", dialog =>
            {
                ChoosePrinter(dialog);
                Node(dialog, "砖砌体检验批").Checked = true;
                // Margins of 60 on each side make the first print spread over more than two pages.
                // With auto scale on, the second print must add exactly two pages to the
                // recorder's total.
                Ui.Field<CheckBox>(dialog, "PageMarginSetCheckBox").Checked = true;
                Ui.Field<NumericUpDown>(dialog, "PrintMarginLeftNumericUpDown").Value = 60;
                Ui.Field<NumericUpDown>(dialog, "PrintMarginRightNumericUpDown").Value = 60;
                Ui.Call(dialog, "SubmitButton_Click", null, EventArgs.Empty);
                var spread = recorder.Pages.Count;
                Ui.Field<CheckBox>(dialog, "PrintAutoScaleCheckBox").Checked = true;
                Ui.Call(dialog, "SubmitButton_Click", null, EventArgs.Empty);
                // The table and its 报验单 on one page each.
                Assert.True(spread > 2);
                Assert.Equal(spread + 2, recorder.Pages.Count);
            }));
        }
    }
}
