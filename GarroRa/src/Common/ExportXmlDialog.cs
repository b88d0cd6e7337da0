/*
 * Shows a checkable tree of NodeModel items and exports each checked table as an XML file plus a
 * PDF into a folder the user picks. When the dialog is shown, BindProjectTree recursively mirrors
 * _infos into tree nodes whose Tag holds the model. The buttons and context menu then toggle check
 * marks on children, siblings or every node, and AfterCheck pushes each change down to
 * descendants. On export, GetSelectedTableNodes gathers checked user tables. A progress task then
 * loads each table's workbook through the injected delegates, fills template values, builds the
 * XML and writes both files under a path rebuilt from the node's ancestor titles.
 */
using AxCELL50LibU;
using NortaNia;
using SyroRex.Bus;
using SyroRex.Delegates;
using SyroRex.Exceptions;
using SyroRex.Extensions;
using SyroRex.Logging;
using SyroRex.Utils;
using SyroRex.WinForm.Dialogs;
using SyroRex.WinForm.Forms;
using NYAppCell.Utils;
using GarroRa.Commands.AppSettings;
using GarroRa.Models;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace GarroRa.Forms.Common
{
    public partial class ExportXmlDialog : DialogBase
    {
        /// <summary>
        /// Model carried in each TreeNode.Tag; it describes either a folder or a table, and only
        /// nodes with IsUser set and a NodeType other than Folder are exported.
        /// </summary>
        public class NodeModel
        {
            public MbNodeType NodeType { get; set; }
            public long Id { get; set; }
            public string Title { get; set; }
            public long TableCellFileId { get; set; }
            public long? BaoYanCellFileId { get; set; }
            public long? YuanShiCellFileId { get; set; }
            /// <summary>
            /// Export reads this with .Value, so a selected table needs it set.
            /// </summary>
            public long? XmlTemplateId { get; set; }
            /// <summary>
            /// Initial check state copied onto the tree node when binding; later check changes live
            /// only on the TreeNode and are not written back here.
            /// </summary>
            public bool Checked { get; set; }
            /// <summary>
            /// When false the node gets the folder image and is never exported, whatever its
            /// NodeType.
            /// </summary>
            public bool IsUser { get; set; }
            public List<NodeModel> ChildNodes { get; set; }
            public NodeModel()
            {
                Id = 0;
                Checked = false;
                IsUser = false;
                // ChildNodes starts as an empty list, though binding also tolerates null through
                // ?.Count.
                ChildNodes = new List<NodeModel>();
            }
        }

        private ICommandSender _commandSender;
        private IEventPublisher _eventPublisher;
        private ILogFactory _logFactory;
        private List<NodeModel> _infos;
        /// <summary>
        /// Called with the table id, InfoCellFileType.Table and TableCellFileId; the result is
        /// loaded into the working cell with CellUtils.SetContent.
        /// </summary>
        private XFunc<byte[], long, InfoCellFileType, long> _getCellContentFunc;
        /// <summary>
        /// Given XmlTemplateId, returns the template passed to TemplateUtils.Build.
        /// </summary>
        private XFunc<string, long> _getXmlTemplateFunc;
        /// <summary>
        /// Given the table id, returns the integer that is written as the three-digit ZLSXH value.
        /// </summary>
        private XFunc<int, long> _getInfoSerialNumberFunc;
        public ExportXmlDialog(ICommandSender commandSender, IEventPublisher eventPublisher, ILogFactory logFactory,  List<NodeModel> infos, XFunc<byte[], long, InfoCellFileType, long> getCellContentFunc, XFunc<string, long> getXmlTemplateFunc, XFunc<int, long> getInfoSerialNumberFunc)
        {
            _commandSender = commandSender;
            _eventPublisher = eventPublisher;
            _logFactory = logFactory;
            _infos = infos;
            _getCellContentFunc = getCellContentFunc;
            _getXmlTemplateFunc = getXmlTemplateFunc;
            _getInfoSerialNumberFunc = getInfoSerialNumberFunc;
            InitializeComponent();
            helpProvider1.SetShowHelp(this, true);
            // Width and Height are set after InitializeComponent so they replace the size the
            // designer applied.
            Width = 800;
            Height = 500;
        }

        /// <summary>
        /// Rebuilds the tree from _infos; clearing first means a second run does not duplicate
        /// nodes. Each root is expanded after its subtree has been added.
        /// </summary>
        private void BindProjectTree()
        {
            ProjectTreeListView.Nodes.Clear();

            foreach (var table in _infos)
            {
                // Name is "xml_" plus the model id, e.g. id 42 gives "xml_42"; Tag keeps the model
                // so later code can cast back to NodeModel.
                var item = new TreeNode(table.Title) { Tag = table, Name = "xml_" + table.Id };
                // Non-user nodes always get the Folder image; user nodes use their NodeType's
                // name, which is matched against the image list keys.
                var imageKey = table.IsUser ? table.NodeType.ToString() : MbNodeType.Folder.ToString();
                item.ImageKey = imageKey;
                item.SelectedImageKey = imageKey;
                item.Checked = table.Checked;
                ProjectTreeListView.Nodes.Add(item);

                if (table.ChildNodes?.Count > 0)
                {
                    BindProjectTree2(item, table);
                }

                item.Expand();
            }
        }

        /// <summary>
        /// Depth-first worker for every level below the roots: it repeats the root logic for each
        /// child and descends while a child has children.
        /// </summary>
        private void BindProjectTree2(TreeNode treeItem, NodeModel parentPrintNode)
        {
            foreach (var child in parentPrintNode.ChildNodes)
            {
                var item = new TreeNode(child.Title) { Tag = child, Name = "xml_" + child.Id };
                var imageKey = child.IsUser ? child.NodeType.ToString() : MbNodeType.Folder.ToString();
                item.ImageKey = imageKey;
                item.SelectedImageKey = imageKey;
                item.Checked = child.Checked;
                treeItem.Nodes.Add(item);

                if (child.ChildNodes?.Count > 0)
                {
                    BindProjectTree2(item, child);
                }

                item.Expand();
            }
        }

        /// <summary>
        /// Resets every toggle to disabled except the select-all and unselect-all pair. It then
        /// enables the sibling toggles when a current node exists, and the child toggles only when
        /// that node has children. Runs on each TreeNodeChanged; before that first fires, the
        /// controls keep whatever Enabled state the designer gave them.
        /// </summary>
        private void UpdateSelectButtonStatus()
        {
            MenuItemSelectLevel.Enabled = false;
            MenuItemSelectChild.Enabled = false;
            MenuItemSelectAll.Enabled = true;

            MenuItemUnSelectLevel.Enabled = false;
            MenuItemUnSelectChild.Enabled = false;
            MenuItemUnSelectAll.Enabled = true;

            SelectLevelButton.Enabled = false;
            SelectChildButton.Enabled = false;
            SelectAllButton.Enabled = true;

            UnSelectLevelButton.Enabled = false;
            UnSelectChildButton.Enabled = false;
            UnSelectAllButton.Enabled = true;

            var currentNode = ProjectTreeListView.CurrentNode;

            if (currentNode != null)
            {
                MenuItemSelectLevel.Enabled = true;
                MenuItemUnSelectLevel.Enabled = true;
                SelectLevelButton.Enabled = true;
                UnSelectLevelButton.Enabled = true;

                if (currentNode.Nodes.Count > 0)
                {
                    MenuItemSelectChild.Enabled = true;
                    MenuItemUnSelectChild.Enabled = true;
                    SelectChildButton.Enabled = true;
                    UnSelectChildButton.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Sets the check on the current node's children through EachChildsDo, leaving the current
        /// node's own check unchanged; each assignment raises AfterCheck, which carries the value
        /// further down.
        /// </summary>
        private void SelectChild(bool check)
        {
            var currentNode = ProjectTreeListView.CurrentNode;

            if (currentNode != null)
            {
                currentNode.EachChildsDo(m => m.Nodes, m => m.Checked = check);
            }
        }

        /// <summary>
        /// Checks or unchecks the current node together with all its siblings. Root nodes have no
        /// Parent, so for them the call does nothing.
        /// </summary>
        private void SelectLevel(bool check)
        {
            var currentNode = ProjectTreeListView.CurrentNode;

            if (currentNode != null && currentNode.Parent != null)
            {
                currentNode.Parent.Nodes.Mapping(m => (TreeNode)m).EachDo(m => m.Checked = check);
            }
        }

        /// <summary>
        /// The children of each root are set first and the root last; setting the root raises
        /// AfterCheck, which sets its children again to the same value.
        /// </summary>
        private void SelectAll(bool check)
        {
            foreach (TreeNode parent in ProjectTreeListView.Nodes)
            {
                parent.EachChildsDo(m => m.Nodes, m => m.Checked = check);
                parent.Checked = check;
            }
        }

        /// <summary>
        /// Collects checked user nodes that are not folders. Each root is tested on its own, then
        /// the nodes GetChilds returns for it are filtered with the same test. The list order
        /// becomes the export order.
        /// </summary>
        private IList<TreeNode> GetSelectedTableNodes()
        {
            var tables = new List<TreeNode>();

            foreach (TreeNode parent in ProjectTreeListView.Nodes)
            {
                if (parent.Checked)
                {
                    var parentModel = (NodeModel)parent.Tag;

                    if (parentModel.NodeType != MbNodeType.Folder && parentModel.IsUser)
                    {
                        tables.Add(parent);
                    }
                }

                var childs = parent
                    .GetChilds(m => m.Nodes.Mapping(m2 => (TreeNode)m2))
                    .FindAll(m =>
                    {
                        var model = (NodeModel)m.Tag;
                        return m.Checked && model.NodeType != MbNodeType.Folder && model.IsUser;
                    });

                if (childs.HasLength())
                {
                    tables.AddRange(childs);
                }
            }

            return tables;
        }

        /// <summary>
        /// Creates the folder if needed and exports the cell to name.pdf; when that file exists,
        /// the first free name among name-1.pdf onward is used. For example, with Report.pdf and
        /// Report-1.pdf present, Report-2.pdf is written.
        /// </summary>
        private void SavePdf(string folderPath, string name, AxCell cell, bool hasColor)
        {
            if (!Directory.Exists(folderPath))
            {
                Directory.CreateDirectory(folderPath);
            }

            var pdfPath = Path.Combine(folderPath, name + ".pdf");

            if (File.Exists(pdfPath))
            {
                for (var i = 1; i < 100; i++)
                {
                    var pdfPath2 = Path.Combine(folderPath, $"{name}-{i}.pdf");

                    if (!File.Exists(pdfPath2))
                    {
                        CellUtils.ExportPdf(cell, pdfPath2, hasColor);
                        break;
                    }
                }
            }
            else
            {
                CellUtils.ExportPdf(cell, pdfPath, hasColor);
            }
        }

        private void SaveXml(string folderPath, string name, string xml)
        {
            if (!Directory.Exists(folderPath))
            {
                Directory.CreateDirectory(folderPath);
            }

            var xmlPath = Path.Combine(folderPath, name + ".xml");
            // As SavePdf: an existing XML is never overwritten; name-1.xml through name-99.xml are tried in order.
            for (var i = 1; i < 100 && File.Exists(xmlPath); i++)
            {
                xmlPath = Path.Combine(folderPath, $"{name}-{i}.xml");
            }
            if (!File.Exists(xmlPath))
            {
                // File.WriteAllText with Encoding.UTF8 writes a byte order mark before the text.
                File.WriteAllText(xmlPath, xml, Encoding.UTF8);
            }
        }

        /// <summary>
        /// Returns the relative folder built from the node's ancestor titles, or null for a root
        /// node, which the export turns into the chosen root folder itself.
        /// </summary>
        private string GetNodeFolderPath(TreeNode node)
        {
            var parents = node.GetParents(m => m.Parent);

            if (!parents.HasLength())
            {
                return null;
            }

            // The ancestors are reversed so the outermost comes first: a table under folder A then
            // B yields "A/B" (the system's separator).
            parents.Reverse();

            var names = parents
                .Mapping(m =>
                {
                    var model = (NodeModel)m.Tag;
                    // Titles are cleaned of invalid file name characters and then trimmed; a null
                    // title gives an empty segment.
                    return ClearFileNameInvalidChars(model.Title ?? string.Empty).Trim();
                })
                .ToArray();

            return Path.Combine(names);
        }

        /// <summary>
        /// Removes each character returned by Path.GetInvalidPathChars; null or empty input is
        /// returned unchanged.
        /// </summary>
        private string ClearFolderNameInvalidChars(string input)
        {
            if (string.IsNullOrEmpty(input))
            {
                return input;
            }

            var arr = Path.GetInvalidPathChars();

            foreach (var item in arr)
            {
                input = input.Replace(item.ToString(), string.Empty);
            }

            return input;
        }

        /// <summary>
        /// Removes each character returned by Path.GetInvalidFileNameChars, e.g. "A/B:C" becomes
        /// "ABC" on Windows; null or empty input is returned unchanged.
        /// </summary>
        private string ClearFileNameInvalidChars(string input)
        {
            if (string.IsNullOrEmpty(input))
            {
                return input;
            }

            var arr = Path.GetInvalidFileNameChars();

            foreach (var item in arr)
            {
                input = input.Replace(item.ToString(), string.Empty);
            }

            return input;
        }


        /// <summary>
        /// Fills the tree once the dialog is displayed.
        /// </summary>
        private void ExportXmlDialog_Shown(object sender, EventArgs e)
        {
            BindProjectTree();
        }

        private void MenuItemSelectChild_Click(object sender, EventArgs e)
        {
            SelectChild(true);
        }

        private void MenuItemSelectLevel_Click(object sender, EventArgs e)
        {
            SelectLevel(true);
        }

        private void MenuItemSelectAll_Click(object sender, EventArgs e)
        {
            SelectAll(true);
        }

        private void MenuItemUnSelectChild_Click(object sender, EventArgs e)
        {
            SelectChild(false);
        }

        private void MenuItemUnSelectLevel_Click(object sender, EventArgs e)
        {
            SelectLevel(false);
        }

        private void MenuItemUnSelectAll_Click(object sender, EventArgs e)
        {
            SelectAll(false);
        }

        /// <summary>
        /// MyTreeView raises this when its current node changes, so the toggle buttons and menu
        /// items stay in step with the current node.
        /// </summary>
        private void ProjectTreeListView_TreeNodeChanged(TreeNode node, EventArgs args)
        {
            UpdateSelectButtonStatus();
        }

        private void SelectAllChildButton_Click(object sender, EventArgs e)
        {
            SelectChild(true);
        }

        private void UnSelectChildButton_Click(object sender, EventArgs e)
        {
            SelectChild(false);
        }

        private void SelectLevelButton_Click(object sender, EventArgs e)
        {
            SelectLevel(true);
        }

        private void UnSelectLevelButton_Click(object sender, EventArgs e)
        {
            SelectLevel(false);
        }

        private void SelectAllButton_Click(object sender, EventArgs e)
        {
            SelectAll(true);
        }

        private void UnSelectAllButton_Click(object sender, EventArgs e)
        {
            SelectAll(false);
        }

        /// <summary>
        /// Stops with a BizException when nothing is checked, then asks for a root folder;
        /// cancelling the folder dialog ends the click without exporting anything.
        /// </summary>
        private void ExportXmlsButton_Click(object sender, EventArgs e)
        {
            var selectedTables = GetSelectedTableNodes();

            if (!selectedTables.HasLength())
            {
                throw new BizException("请选择表格");
            }

            var folderBrowser = new FolderBrowserDialog();

            if (folderBrowser.ShowDialog(this) == DialogResult.OK)
            {
                var rootFolder = folderBrowser.SelectedPath;

                ProgressTaskForm.Start("正在导出XML...", true, (progressReport, checkCancel, form) =>
                {
                    progressReport(-1, null);

                    var current = 0;
                    var total = selectedTables.Count;
                    // The print setting is read once per export; SigleColorPrint set to true makes
                    // hasColor false for every PDF.
                    var setting = _commandSender.SendAndGetResult<GetSettingsCommand.Setting, GetSettingsCommand>(new GetSettingsCommand(), m => m.ReturnSetting);
                    var hasColor = !setting.SigleColorPrint;

                    // Both cells are created once and reused for every table, with each table's
                    // content replacing the previous one; both are disposed when the loop ends or
                    // returns on cancel.
                    using (var cell = CellUtils.CreateCell(null))
                    {
                        using (var exportCell = CellUtils.CreateCell(null))
                        {
                            foreach (var tableNode in selectedTables)
                            {
                                current++;
                                // Progress is reported before each table is processed, with text
                                // such as "2/4" for the second of four tables.
                                progressReport(NumberUtils.GetPercentage(current, total), $"{current}/{total}");

                                // Cancellation is checked once per table, after reporting; files
                                // already written for earlier tables stay in place.
                                if (checkCancel())
                                {
                                    return;
                                }

                                var tableModel = (NodeModel)tableNode.Tag;
                                // A root table has a null folder path, so its files go straight
                                // into rootFolder; a table under folders A then B goes to
                                // rootFolder/A/B.
                                var folderPath = Path.Combine(rootFolder, GetNodeFolderPath(tableNode) ?? string.Empty);

                                CellUtils.SetContent(cell, _getCellContentFunc(tableModel.Id, InfoCellFileType.Table, tableModel.TableCellFileId));
                                // The workbook is loaded into cell and its content copied into
                                // exportCell; the XML and the PDF are both produced from exportCell.
                                CellUtils.SetContent(exportCell, CellUtils.GetContent(cell));

                                // Template values are set before Build: BGID is the id passed
                                // through ToGuid, BGMC is the title, and ZLSXH is the serial
                                // padded to three digits, e.g. 7 gives "007" while 1234 stays
                                // "1234".
                                TemplateUtils.SetValue("BGID", tableModel.Id.ToString().ToGuid());
                                TemplateUtils.SetValue("BGMC", tableModel.Title);
                                TemplateUtils.SetValue("ZLSXH", _getInfoSerialNumberFunc(tableModel.Id).ToString("000"));

                                var xml = TemplateUtils.Build(exportCell, _getXmlTemplateFunc(tableModel.XmlTemplateId.Value));

                                // The XML, like the PDF below, picks a free suffixed name, so tables
                                // with equal cleaned titles in one folder each keep their own files.
                                SaveXml(folderPath, ClearFileNameInvalidChars(tableModel.Title), xml);
                                SavePdf(folderPath, ClearFileNameInvalidChars(tableModel.Title), exportCell, hasColor);
                            }
                        }
                    }
                }, form =>
                {
                    // Runs after the export work completes: it confirms the export and opens the
                    // chosen root folder.
                    MessageBox.Show(form, "导出完成");
                    IOUtils.OpenFolder(rootFolder);
                }, null, null, _logFactory.Create<ExportDialog>(), 500);
            }
        }

        /// <summary>
        /// Does not call the base method, so HelpButtonClicked subscribers are not raised, and the
        /// event is marked cancelled.
        /// </summary>
        protected override void OnHelpButtonClicked(CancelEventArgs e)
        {
            e.Cancel = true;
        }

        protected override bool HandleEnterKey
        {
            get { return false; }
        }

        /// <summary>
        /// Cascades a node's check state to all its descendants: each child assignment raises
        /// AfterCheck for that child, which repeats the step one level lower. Parents are never
        /// updated from their children.
        /// </summary>
        private void ProjectTreeListView_AfterCheck(object sender, TreeViewEventArgs e)
        {
            e.Node.EachChildsDo(m => m.Nodes, m => m.Checked = e.Node.Checked);
        }
    }
}
