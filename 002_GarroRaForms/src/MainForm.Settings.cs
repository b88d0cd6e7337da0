using System.Linq;
using System.Windows.Forms;
using GarroRa.Commands.Apis.Signature;
using GarroRa.Commands.UnitProjects;
using GarroRa.Forms.Common;
using SyroRex.Bus;
using SyroRex.Delegates;
using SyroRex.Extensions;

namespace GarroRa.Forms
{
    /// <summary>Submitting for archiving, the settings and the other dialogs the main window opens.</summary>
    public partial class MainForm :
        ICommandHandler<ShowSubmitCommand>
    {
        /// <summary>The main window's menus of this area: 设置 and 帮助, on the window's one menu strip.</summary>
        private void AddSettingsMenus()
        {
            AddMenuItem("设置", "SoftwareSettingMenuItem", "软件设置", ShowSoftwareSetting);
        }

        /// <summary>An item under the top menu of that title, the menu strip and the top menu made when missing.</summary>
        private ToolStripMenuItem AddMenuItem(string menuTitle, string name, string text, System.Action click)
        {
            if (MainMenuStrip == null)
            {
                MainMenuStrip = new MenuStrip { Name = "MainMenuStrip" };
                Controls.Add(MainMenuStrip);
            }
            var menu = MainMenuStrip.Items.OfType<ToolStripMenuItem>().FirstOrDefault(m => m.Text == menuTitle);
            if (menu == null)
            {
                menu = new ToolStripMenuItem(menuTitle);
                MainMenuStrip.Items.Add(menu);
            }
            var item = new ToolStripMenuItem(text) { Name = name };
            item.Click += (sender, e) => click();
            menu.DropDownItems.Add(item);
            return item;
        }

        private void ShowSoftwareSetting()
        {
            using (var dialog = new SoftwareSettingDialog(_bus, _bus, _logFactory))
            {
                dialog.ShowDialog(this);
            }
        }

        void ICommandHandler<ShowSubmitCommand>.Handle(ShowSubmitCommand command)
        {
            this.Invoke(() =>
            {
                XFunc<string, long> getXmlTemplate = id => _bus.SendAndGetResult(new GetXmlTemplateCommand { XmlTemplateId = id }, m => m.ReturnXmlTemplate);
                using (var form = command.IsSigned
                    ? (Form)new SubmitSignatureForm(_bus, _logFactory, _settings.ProjectId, _settings.UnitProjectId, command.Infos, command.IsMbViewMode, command.GetCellContentFunc, getXmlTemplate)
                    : new SubmitNotSignatureForm(_bus, _logFactory, _settings.ProjectId, _settings.UnitProjectId, command.Infos, command.IsMbViewMode, command.InfoId, command.GetCellContentFunc, getXmlTemplate))
                {
                    form.ShowDialog(this);
                }
            });
        }
    }
}
