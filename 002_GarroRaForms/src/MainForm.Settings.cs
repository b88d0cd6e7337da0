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
