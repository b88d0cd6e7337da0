/*
 * Lets the user pick a project from three tabbed lists, filled by one command sent when the form
 * is first shown. The constructor builds only the empty tab control and the buttons.
 * ImportFromProjectForm_Shown fetches the project groups and adds one tab per group through
 * AddTab. The 确定 button and a double-click on any list both go through Submit, which reads the
 * active tab's selection, puts the ProjectModel in Tag and closes with DialogResult.OK.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using SyroRex.Bus;
using SyroRex.Exceptions;
using SyroRex.Logging;
using GarroRa.Commands.Apis.Master;
using GarroRa.Models;

namespace GarroRa.Forms.Common
{
    /// <summary>
    /// Picks another project of the user to import from: the user's own, managed-station and
    /// joined projects in three tabs (the current project left out). OK or a double-click closes
    /// with DialogResult.OK and the chosen ProjectModel in Tag.
    /// </summary>
    public class ImportFromProjectForm : Form
    {
        private readonly ICommandSender _commandSender;
        private readonly ILog _log;
        private readonly TabControl ProjectTabControl = new TabControl();

        public ImportFromProjectForm(ICommandSender commandSender, ILogFactory logFactory)
        {
            _commandSender = commandSender;
            _log = logFactory.Create<ImportFromProjectForm>();
            Text = "选择项目";
            ShowIcon = false;
            MinimizeBox = false;
            MaximizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(420, 360);
            ProjectTabControl.Dock = DockStyle.Fill;
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };
            var cancelButton = new Button { Text = "取消", DialogResult = DialogResult.Cancel };
            var okButton = new Button { Text = "确定" };
            okButton.Click += (sender, e) => Submit();
            buttons.Controls.Add(cancelButton);
            buttons.Controls.Add(okButton);
            Controls.Add(ProjectTabControl);
            Controls.Add(buttons);
            CancelButton = cancelButton;
            // The lists load on Shown rather than in the constructor, so the command runs only
            // once the dialog is displayed.
            Shown += ImportFromProjectForm_Shown;
        }

        private void ImportFromProjectForm_Shown(object sender, EventArgs e)
        {
            // The lambda takes ReturnProjects from the command as the result; its three lists fill
            // the tabs in this fixed order.
            var projects = _commandSender.SendAndGetResult<GetProjectsWithJoinedCommand.ProjectsInfo, GetProjectsWithJoinedCommand>(new GetProjectsWithJoinedCommand(), m => m.ReturnProjects);
            AddTab("我的项目", projects.MyProjects);
            AddTab("管理的项目", projects.ManagedStations);
            AddTab("参与的项目", projects.JoinedProjects);
        }

        private void AddTab(string title, List<ProjectModel> projects)
        {
            // DisplayMember shows each model's Name property, while the item itself stays the
            // ProjectModel that Submit reads back.
            var list = new ListBox { Dock = DockStyle.Fill, DisplayMember = "Name", IntegralHeight = false };
            list.Items.AddRange(projects.ToArray());
            list.DoubleClick += (sender, e) => Submit();
            var page = new TabPage(title);
            page.Controls.Add(list);
            ProjectTabControl.TabPages.Add(page);
        }

        private void Submit()
        {
            // Each tab page holds only the ListBox added by AddTab, so Controls[0] is that list;
            // with no tab or no selection the chain yields null.
            var list = ProjectTabControl.SelectedTab?.Controls[0] as ListBox;
            var project = list?.SelectedItem as ProjectModel;
            if (project == null)
            {
                // Throwing skips the lines that set Tag and DialogResult, so the form stays open
                // for another choice.
                throw new BizException("请选择项目");
            }
            Tag = project;
            DialogResult = DialogResult.OK;
        }
    }
}
