using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using GarroRa.Commands.Apis.Master;
using GarroRa.Commands.Axes;
using GarroRa.Commands.Apis.Signature;
using GarroRa.Commands.Links;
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
            AddMenuItem("设置", "ProjectSettingMenuItem", "工程概况", ShowProjectSetting);
            AddMenuItem("设置", "UnitProjectLinksMenuItem", "工程信息", ShowUnitProjectLinks);
            AddMenuItem("设置", "AxesMenuItem", "轴线", ShowAxes);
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

        /// <summary>
        /// 工程概况: the project's template (通用 or 石油化工) filled with the unit project's link values; OK
        /// saves the values and the template chosen.
        /// </summary>
        private void ShowProjectSetting()
        {
            var values = _bus.SendAndGetResult(new GetLinkValuesCommand { UnitProjectId = _settings.UnitProjectId }, m => m.ReturnValues);
            var type = _bus.SendAndGetResult(new GetProjectInformationTypeCommand { ProjectId = _settings.ProjectId }, m => m.ReturnType);
            XFunc<string, string> getValue = note =>
            {
                string value;
                return values.TryGetValue(note, out value) ? value : null;
            };
            XAction<Form, Dictionary<string, string>> save = (form, tagValues) =>
            {
                _bus.Send(new SaveLinkValuesCommand { UnitProjectId = _settings.UnitProjectId, Values = tagValues });
                _bus.Send(new SaveProjectInformationTypeCommand { ProjectId = _settings.ProjectId, Type = (string)form.Tag == ShiYouHuaGong ? 1 : 0 });
                form.DialogResult = DialogResult.OK;
            };
            using (var dialog = new ProjectSettingDialog(_bus, _bus, _logFactory, "工程概况", getValue, save, type == 1 ? ShiYouHuaGong : "TONG_YONG"))
            {
                dialog.ShowDialog(this);
            }
        }

        private const string ShiYouHuaGong = "SHI_YOU_HUA_GONG";

        /// <summary>工程信息: the link dictionary's three groups; each edit is saved as the unit project's value.</summary>
        private void ShowUnitProjectLinks()
        {
            var links = _bus.SendAndGetResult(new GetLinksCommand(), m => m.ReturnLinks);
            var values = _bus.SendAndGetResult(new GetLinkValuesCommand { UnitProjectId = _settings.UnitProjectId }, m => m.ReturnValues);
            XFunc<string, string> getValue = id =>
            {
                string value;
                return values.TryGetValue(id, out value) ? value : null;
            };
            XAction<string, string> save = (id, text) =>
            {
                _bus.Send(new SaveLinkValuesCommand { UnitProjectId = _settings.UnitProjectId, Values = new Dictionary<string, string> { { id, text } } });
                values[id] = text;
            };
            using (var dialog = new UnitProjectLinksSettingDialog(links, getValue, save))
            {
                dialog.ShowDialog(this);
            }
        }

        /// <summary>轴线: the unit project's axes, kept by the web service.</summary>
        private void ShowAxes()
        {
            using (var form = new AxesManageForm4CloudEdition(
                () => _bus.SendAndGetResult(new GetAxesCommand { UnitProjectId = _settings.UnitProjectId }, m => m.ReturnAxes),
                model => _bus.Send(new DeleteAxisCommand { AxisId = model.AxisId }),
                model => model.ReturnAxisId = _bus.SendAndGetResult(new AddAxisCommand { UnitProjectId = _settings.UnitProjectId, AxisName = model.AxisName }, m => m.ReturnAxisId),
                model => _bus.Send(new UpdateAxisCommand { AxisId = model.AxisId, AxisItemNames = model.AxisItemNames })))
            {
                form.ShowDialog(this);
            }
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
