using System.Windows.Forms;
using SyroRex.Bus;
using GarroRa.Commands.Mbs;
using GarroRa.Utils;

namespace GarroRa.Forms
{
    /// <summary>The template pane's ways into the self-built template managers.</summary>
    public partial class MbForm
    {
        /// <summary>
        /// SelfMbManageForm, the older manager of the self-built tables, has no other way in: it
        /// gets an item of the pane's menu beside the other managers, for managers.
        /// </summary>
        private void AddSelfMbManageMenuItem()
        {
            var item = new ToolStripMenuItem("管理自建模板(经典)") { Name = "SelfMbManageMenuItem", Visible = ClientLoginType.IsManager };
            item.Click += (sender, e) =>
            {
                using (var form = new SelfMbManageForm(_commandSender, _eventPublisher, _logFactory))
                {
                    form.StartPosition = FormStartPosition.CenterScreen;
                    form.ShowDialog(this);
                }
                this._commandSender.Send(new ReloadSelfMbCommand());
            };
            MbMenu.Items.Insert(MbMenu.Items.IndexOf(ManageSelfOriginalRecordMbMenuItem) + 1, item);
        }

        /// <summary>Shows the dialog modally with its handlers on the bus while it is open.</summary>
        private void ShowRegistered(Form dialog)
        {
            var bus = _commandSender as InProcessBus;
            bus?.Register(dialog);
            try
            {
                dialog.StartPosition = FormStartPosition.CenterParent;
                dialog.ShowDialog(this);
            }
            finally
            {
                bus?.Unregister(dialog);
            }
        }
    }
}
