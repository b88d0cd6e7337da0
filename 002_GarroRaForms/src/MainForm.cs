using System.Drawing;
using System.Windows.Forms;
using GarroRa.Utils;
using SyroRex.Bus;
using SyroRex.Logging;

namespace GarroRa.Forms
{
    /// <summary>
    /// The main window: the panes in tabs on the left, what is opened in the centre, and the side
    /// panes on the right. The panes are child forms, created with the bus and registered on it
    /// before any command reaches them.
    /// </summary>
    public class MainForm : Form
    {
        private readonly InProcessBus _bus;
        private readonly ILogFactory _logFactory;
        private readonly AppSettings _settings;

        private readonly System.Windows.Forms.SplitContainer LeftSplitContainer;
        private readonly System.Windows.Forms.SplitContainer RightSplitContainer;
        private readonly TabControl LeftTabControl;
        private readonly Panel CenterPanel;
        private readonly TabControl RightTabControl;

        public MainForm(InProcessBus bus, ILogFactory logFactory, AppSettings settings)
        {
            _bus = bus;
            _logFactory = logFactory;
            _settings = settings;

            LeftTabControl = new TabControl { Dock = DockStyle.Fill, Name = "LeftTabControl" };
            CenterPanel = new Panel { Dock = DockStyle.Fill, Name = "CenterPanel", BackColor = Color.White };
            RightTabControl = new TabControl { Dock = DockStyle.Fill, Name = "RightTabControl" };
            RightSplitContainer = new System.Windows.Forms.SplitContainer { Dock = DockStyle.Fill, FixedPanel = FixedPanel.Panel2 };
            RightSplitContainer.Panel1.Controls.Add(CenterPanel);
            RightSplitContainer.Panel2.Controls.Add(RightTabControl);
            LeftSplitContainer = new System.Windows.Forms.SplitContainer { Dock = DockStyle.Fill, FixedPanel = FixedPanel.Panel1 };
            LeftSplitContainer.Panel1.Controls.Add(LeftTabControl);
            LeftSplitContainer.Panel2.Controls.Add(RightSplitContainer);
            Controls.Add(LeftSplitContainer);

            Text = "GarroRa";
            Name = "MainForm";
            StartPosition = FormStartPosition.CenterScreen;
            Size = new Size(1280, 800);
            Load += (sender, e) =>
            {
                LeftSplitContainer.SplitterDistance = 300;
                RightSplitContainer.SplitterDistance = RightSplitContainer.Width - 300;
            };
        }

        /// <summary>Hosts a pane as a child form in a tab of the left or right area.</summary>
        private void AddPane(TabControl area, Form pane, string title)
        {
            pane.TopLevel = false;
            pane.FormBorderStyle = FormBorderStyle.None;
            pane.Dock = DockStyle.Fill;
            var page = new TabPage(title);
            page.Controls.Add(pane);
            area.TabPages.Add(page);
            _bus.Register(pane);
            pane.Show();
        }
    }
}
