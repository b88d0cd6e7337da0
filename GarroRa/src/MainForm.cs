/*
 * Builds the main window in code: a left tab area, a centre area for opened content, and a right
 * tab area, with a status bar below. Once the window is shown, OpenPanes registers the handlers,
 * then hosts each pane as a child form, registering it on the bus before it shows, and finally
 * publishes OpenUnitProjectEvent. Bus commands replace the centre content, set the status text and
 * widen the left area, and each one runs through Invoke on the form's thread. _openInfo holds the
 * content shown now, so its BeforeCloseAction runs before anything replaces or closes it.
 */
using System.Drawing;
using System.Windows.Forms;
using AxCELL50LibU;
using GarroRa.Commands.Apis.UnitProjects;
using GarroRa.Commands.Apis.Wbs;
using GarroRa.Commands.Mains;
using GarroRa.Events.Lis;
using GarroRa.Events.Mains;
using GarroRa.Events.UnitProjects;
using GarroRa.Handlers;
using GarroRa.Utils;
using NortaNia.Forms;
using NortaNia.Models;
using NYAppCommon.Commands.CenterForms;
using SyroRex.Bus;
using SyroRex.Extensions;
using SyroRex.Logging;

namespace GarroRa.Forms
{
    /// <summary>
    /// The main window: the panes in tabs on the left, what is opened in the centre, and the side
    /// panes on the right. The panes are child forms, created with the bus and registered on it
    /// before any command reaches them. It handles the UI commands no pane handles and publishes
    /// the events the panes wait for.
    /// </summary>
    public partial class MainForm : Form,
        ICommandHandler<OpenInfoCommand>,
        ICommandHandler<CloseInfoCommand>,
        ICommandHandler<ShowNotifyCommand>,
        ICommandHandler<ShowHasTableCommand>,
        IEventHandler<LoadLiEvent>
    {
        /// <summary>
        /// Width in pixels of the left area. ShowHasTableCommand doubles it to 600 and sets it back
        /// to 300.
        /// </summary>
        private const int LeftAreaWidth = 300;

        /// <summary>
        /// Passed to every pane as both the command sender and the event publisher, and every pane
        /// and this form are registered on it.
        /// </summary>
        private readonly InProcessBus _bus;
        private readonly ILogFactory _logFactory;
        private readonly AppSettings _settings;

        /// <summary>
        /// The nesting is: LeftSplitContainer holds the left tabs and RightSplitContainer, and
        /// RightSplitContainer holds CenterPanel (wrapping CenterTabControl) and the right tabs.
        /// </summary>
        private readonly System.Windows.Forms.SplitContainer LeftSplitContainer;
        private readonly System.Windows.Forms.SplitContainer RightSplitContainer;
        private readonly TabControl LeftTabControl;
        private readonly Panel CenterPanel;
        private readonly TabControl CenterTabControl;
        private readonly TabControl RightTabControl;
        private readonly StatusStrip StatusBar;
        private readonly ToolStripStatusLabel NotifyLabel;

        /// <summary>
        /// Stays null until OpenPanes runs; IsMbViewActive finds the active tab by checking which
        /// tab holds this form.
        /// </summary>
        private MbForm _mbForm;
        /// <summary>
        /// The right-hand tab whose title LoadLiEvent rewrites with a count.
        /// </summary>
        private TabPage _liPage;
        /// <summary>What the centre shows now; its BeforeCloseAction runs when it closes.</summary>
        private OpenInfoCommand _openInfo;

        public MainForm(InProcessBus bus, ILogFactory logFactory, AppSettings settings)
        {
            _bus = bus;
            _logFactory = logFactory;
            _settings = settings;

            LeftTabControl = new TabControl { Dock = DockStyle.Fill, Name = "LeftTabControl" };
            CenterTabControl = new TabControl { Dock = DockStyle.Fill, Name = "CenterTabControl" };
            CenterPanel = new Panel { Dock = DockStyle.Fill, Name = "CenterPanel", BackColor = Color.White };
            CenterPanel.Controls.Add(CenterTabControl);
            RightTabControl = new TabControl { Dock = DockStyle.Fill, Name = "RightTabControl" };
            // FixedPanel.Panel2 keeps the right tabs at their width when the window resizes, so
            // only the centre grows or shrinks.
            RightSplitContainer = new System.Windows.Forms.SplitContainer { Dock = DockStyle.Fill, FixedPanel = FixedPanel.Panel2 };
            RightSplitContainer.Panel1.Controls.Add(CenterPanel);
            RightSplitContainer.Panel2.Controls.Add(RightTabControl);
            LeftSplitContainer = new System.Windows.Forms.SplitContainer { Dock = DockStyle.Fill, FixedPanel = FixedPanel.Panel1 };
            LeftSplitContainer.Panel1.Controls.Add(LeftTabControl);
            LeftSplitContainer.Panel2.Controls.Add(RightSplitContainer);
            NotifyLabel = new ToolStripStatusLabel { Name = "NotifyLabel", Spring = true, TextAlign = ContentAlignment.MiddleLeft };
            StatusBar = new StatusStrip();
            StatusBar.Items.Add(NotifyLabel);
            // The status bar is added after the fill container so that it docks first and the fill
            // container takes the space that remains above it.
            Controls.Add(LeftSplitContainer);
            Controls.Add(StatusBar);

            Text = "GarroRa";
            Name = "MainForm";
            KeyPreview = true;
            StartPosition = FormStartPosition.CenterScreen;
            Size = new Size(1280, 800);
            Load += (sender, e) =>
            {
                // Splitter distances are set on Load, once the form has its size. The right area
                // is left 300 pixels wide: with a width of 980 the splitter sits at 680.
                LeftSplitContainer.SplitterDistance = LeftAreaWidth;
                RightSplitContainer.SplitterDistance = RightSplitContainer.Width - 300;
            };
            // Panes are created only after the window is shown, not in the constructor.
            Shown += (sender, e) => OpenPanes();
            AddPrintMenu();
            AddSettingsMenus();
        }

        /// <summary>
        /// Once the window shows: the handlers, then the panes (each loads when it shows), then the
        /// unit project for the panes that wait for it.
        /// </summary>
        private void OpenPanes()
        {
            // Handlers are registered before any pane exists, so the commands a pane sends while
            // it loads find a handler.
            HandlerRegistry.RegisterAll(_bus, _logFactory, _settings);
            _bus.Register(this);
            _mbForm = new MbForm(_bus, _bus, _logFactory, _settings.ProjectId, _settings.IsManager, false);
            AddPane(LeftTabControl, _mbForm, "模板");
            OpenPackagePane();
            // Stays null in custom-project mode and when UnitProjectId is 0 or less. The event at
            // the end is published in those cases too, carrying these values.
            string unitProjectName = null;
            if (_settings.IsCustomProjectMode)
            {
                // The local custom-project tree (one file under the data folder); it loads when it shows.
                AddPane(LeftTabControl, new CustomProjectForm(_bus, _bus, _logFactory, _settings.IsManager, false), "单位工程");
            }
            else if (_settings.UnitProjectId > 0)
            {
                // The unit project's WBS tree; it loads on OpenUnitProjectEvent.
                unitProjectName = _bus.SendAndGetResult(new GetUnitProjectNameCommand { UnitProjectId = _settings.UnitProjectId }, m => m.ReturnName);
                var wbsVersion = _bus.SendAndGetResult(new GetWbsVersionCommand { UnitProjectId = _settings.UnitProjectId }, m => m.ReturnVersion);
                AddPane(LeftTabControl, new WbsForm(_bus, _bus, _logFactory, _settings.UnitProjectId, unitProjectName, wbsVersion, _settings.IsManager), "单位工程");
            }
            _liPage = AddPane(RightTabControl, new LiForm(_bus, _bus, _logFactory), "示例");
            // Published last, after AddPane has registered every pane, so each pane that waits for
            // this event receives it.
            _bus.Publish(new OpenUnitProjectEvent { UnitProjectId = _settings.UnitProjectId, UnitProjectName = unitProjectName });
        }

        /// <summary>Hosts a pane as a child form in a tab of the left or right area.</summary>
        private TabPage AddPane(TabControl area, Form pane, string title)
        {
            // A form has to stop being top-level before it can be added to another control's
            // Controls.
            pane.TopLevel = false;
            pane.FormBorderStyle = FormBorderStyle.None;
            pane.Dock = DockStyle.Fill;
            var page = new TabPage(title);
            page.Controls.Add(pane);
            area.TabPages.Add(page);
            // Registered before Show, so events published while the pane loads already reach it.
            _bus.Register(pane);
            pane.Show();
            return page;
        }

        /// <summary>The view of the active left tab, for refresh and search.</summary>
        private bool IsMbViewActive
        {
            // True when no left tab is selected or the selected tab holds _mbForm. Selecting any
            // other tab, including the unit-project tab, gives the Package mode.
            get { return LeftTabControl.SelectedTab == null || LeftTabControl.SelectedTab.Controls.Contains(_mbForm); }
        }

        /// <summary>Ctrl+F searches and F5 refreshes the active left pane. Errors go to the application's handler.</summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            try
            {
                // Returning true marks the key as handled, so the focused control never receives
                // it.
                if (keyData == (Keys.Control | Keys.F))
                {
                    _bus.Publish(new OpenSearchFormEvent { Mode = IsMbViewActive ? OpenSearchFormEvent.ViewMode.Mb : OpenSearchFormEvent.ViewMode.Package });
                    return true;
                }
                if (keyData == Keys.F5)
                {
                    _bus.Publish(new RefreshDataEvent { Mode = IsMbViewActive ? RefreshDataEvent.ViewMode.Mb : RefreshDataEvent.ViewMode.Package });
                    return true;
                }
            }
            catch (System.Exception ex)
            {
                // Sends the exception to the application's thread-exception handling instead of
                // letting it escape key processing. The key still counts as handled.
                Application.OnThreadException(ex);
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        void ICommandHandler<OpenInfoCommand>.Handle(OpenInfoCommand command)
        {
            this.Invoke(() =>
            {
                // The previous content's BeforeCloseAction runs and its controls are disposed
                // before any new tab is added.
                CloseInfo();
                foreach (var info in command.Infos)
                {
                    // Each info gets its own tab. An info that is neither a page nor a cell leaves
                    // that tab empty.
                    var page = new TabPage(info.Title);
                    var pageInfo = info as OpenInfoCommand.PageInfoModel;
                    if (pageInfo != null)
                    {
                        var browser = new WebBrowser { Dock = DockStyle.Fill, ScriptErrorsSuppressed = true, ObjectForScripting = pageInfo.WebBrowserScriptObject };
                        page.Controls.Add(browser);
                        browser.Navigate(pageInfo.Url);
                    }
                    var cellInfo = info as OpenInfoCommand.CellInfoModel;
                    if (cellInfo != null)
                        page.Controls.Add(CreateCellEditor(command, cellInfo));
                    CenterTabControl.TabPages.Add(page);
                }
                // Stored only once every tab exists, and AfterOpenAction runs after that.
                _openInfo = command;
                command.AfterOpenAction?.Invoke();
            });
        }

        /// <summary>A table in the editor, read-only or with its toolbars as the command asks.</summary>
        private EditFormV3 CreateCellEditor(OpenInfoCommand command, OpenInfoCommand.CellInfoModel cellInfo)
        {
            var editor = new EditFormV3 { TopLevel = false, FormBorderStyle = FormBorderStyle.None, Dock = DockStyle.Fill, Name = "CellEditor_" + cellInfo.Id };
            // The flags combine like this: design and not read-only shows the toolbars and allows
            // sheet edits and the menu; not design and not read-only hides the toolbars but keeps
            // the menu; read-only turns off the menu and sheet edits and makes the workbook
            // read-only.
            editor.SetTool1Visible(command.IsCellDesign);
            editor.SetTool2Visible(command.IsCellDesign);
            editor.AllowEditSheet = command.IsCellDesign && !command.IsCellReadonly;
            editor.MenuEnabled = !command.IsCellReadonly;
            editor.Show();
            editor.OpenCell(cellInfo.CellContent);
            editor.GetCell().WorkbookReadonly = command.IsCellReadonly;
            // The editor's events are wired only for the actions that were given. Column, row and
            // the current sheet are turned into a CellPosition for the action.
            if (cellInfo.CellDoubleClickAction != null)
                editor.OnCellMouseDClick += (form, cell, e) => cellInfo.CellDoubleClickAction(cell, new CellPosition { Col = e.col, Row = e.row, Sheet = cell.GetCurSheet() });
            if (cellInfo.CellKeyDownAction != null)
                editor.OnCellKeyDown += (form, cell, e) => cellInfo.CellKeyDownAction(cell, new KeyDownEventModel { KeyCode = e.keyCode, Shift = e.shift });
            return editor;
        }

        void ICommandHandler<CloseInfoCommand>.Handle(CloseInfoCommand command)
        {
            this.Invoke(CloseInfo);
        }

        private void CloseInfo()
        {
            // _openInfo is cleared before BeforeCloseAction runs, so if that action leads to
            // another CloseInfo call, the nested call finds nothing and the action does not run
            // twice.
            var closing = _openInfo;
            _openInfo = null;
            closing?.BeforeCloseAction?.Invoke();
            // Disposes the browsers and table editors in every tab before the tabs are removed.
            foreach (TabPage page in CenterTabControl.TabPages)
            {
                foreach (Control control in page.Controls)
                    control.Dispose();
            }
            CenterTabControl.TabPages.Clear();
        }

        void ICommandHandler<ShowNotifyCommand>.Handle(ShowNotifyCommand command)
        {
            this.Invoke(() => NotifyLabel.Text = command.Message);
        }

        /// <summary>A pane's "已做" tree takes room beside its main tree: the left area widens while it shows.</summary>
        void ICommandHandler<ShowHasTableCommand>.Handle(ShowHasTableCommand command)
        {
            this.Invoke(() => LeftSplitContainer.SplitterDistance = command.HasTable ? LeftAreaWidth * 2 : LeftAreaWidth);
        }

        void IEventHandler<LoadLiEvent>.Handle(LoadLiEvent @event)
        {
            // Puts the count from the event into the tab title, for example "示例(3)".
            this.Invoke(() => _liPage.Text = "示例(" + @event.LiAmount + ")");
        }
    }
}
