/*
 * Loads the application settings when the dialog first appears and copies them into its controls.
 * The check boxes hold the flags, the format strings live in control Tag properties, and two combo
 * boxes list the installed font families. Each "设置" link opens an editor seeded from one Tag and
 * writes the result back to that Tag only when the editor returns OK. Nothing is saved until
 * Confirm, which builds a SaveSettingsCommand from the same controls. Because the Tags are first
 * filled in Shown, the save and the editors see null formats until that handler has run.
 */
using SyroRex.Bus;
using SyroRex.Delegates;
using SyroRex.Logging;
using SyroRex.Models;
using SyroRex.Utils;
using NYAppCommon.Forms.Common;
using GarroRa.Commands.AppSettings;
using System;
using System.Drawing.Text;
using System.Windows.Forms;

namespace GarroRa.Forms.Common
{
    /// <summary>
    /// 软件设置对话框
    /// </summary>
    public partial class SoftwareSettingDialog : SyroRex.WinForm.Dialogs.DialogBase
    {
        /// <summary>
        /// Used both to read the settings in Shown and to send the save command on Confirm.
        /// </summary>
        private readonly ICommandSender _commandSender;
        private readonly IEventPublisher _eventPublisher;
        private readonly ILogFactory _logFactory;
        public SoftwareSettingDialog(ICommandSender commandSender, IEventPublisher eventPublisher, ILogFactory logFactory) : base()
        {
            _commandSender = commandSender;
            _eventPublisher = eventPublisher;
            _logFactory = logFactory;
            InitializeComponent();
            // The caption-bar help button can show only because the designer turns off both
            // MaximizeBox and MinimizeBox.
            this.HelpButton = true;
        }
        private void SoftwareSettingDialog_Shown(object sender, EventArgs e)
        {
            // Shown fires only on the first display, so the settings are read once per dialog
            // instance.
            var result = _commandSender.SendAndGetResult<GetSettingsCommand.Setting, GetSettingsCommand>(new GetSettingsCommand(), m => m.ReturnSetting);
            AutoFillNumberCheckBox.Checked = result.AutoFillTableNumber;
            AutoFillDateCheckBox.Checked = result.AutoFillCurrentDataTime;
            AutoFillRandomCheckBox.Checked = result.AutoFillRandom;
            AutoAddQrCodeToPdfCheckBox.Checked = result.AutoAddQrCodeToPdf;
            AutoAddQrCodeToPrintCheckBox.Checked = result.AutoAddQrCodeToPrint;
            CenterPrintCheckBox.Checked = result.CenterPrint;
            SigleColorPrintCheckBox.Checked = result.SigleColorPrint;
            // The format strings have no visible control of their own; they travel in Tag from
            // here to the editors and then to the save.
            JianCheckRecordLabel.Tag = result.JianCheckRecordFormat;
            JianTFCheckRecordLabel.Tag = result.JianTFCheckRecordFormat;
            JianCheckRecordAllCapacityLabel.Tag = result.JianCheckRecordAllCapacityFormat;
            JianCheckResultLabel.Tag = result.JianCheckResultFormat;
            // This format sits on the link label's Tag, not on YuanCheckSituationLabel; its editor
            // handler and the save both read that same link label.
            YuanCheckSituationLinkLabel.Tag = result.YuanCheckSituationFormat;
            // Index 0 is a null-Tag entry that stands for keeping the original font, ahead of
            // every installed family.
            var items = ComboBoxItem<System.Drawing.FontFamily>.CreateList(new InstalledFontCollection().Families, item => item.Name);
            items.Insert(0, new ComboBoxItem<System.Drawing.FontFamily>(null, "-原字体-"));
            ComboBoxUtils.BindList(TableFontComboBox, items);
            ComboBoxUtils.BindList(UserFontComboBox, items);
            // An empty or null saved name selects the null-Tag entry; any other name must equal a
            // family name. For example, "Arial" selects the Arial item.
            ComboBoxUtils.SetSelect(TableFontComboBox, item => (item.Tag == null && string.IsNullOrEmpty(result.TableFont)) || item?.Tag?.Name == result.TableFont);
            ComboBoxUtils.SetSelect(UserFontComboBox, item => (item.Tag == null && string.IsNullOrEmpty(result.UserFont)) || item?.Tag?.Name == result.UserFont);
        }
        private void SaveCommonSettingButton_Click(object sender, EventArgs e)
        {
            // This reverses the load mapping: the null-Tag entry or no selection becomes an empty
            // string, which the next load maps back to "-原字体-".
            var tableFont = (TableFontComboBox.SelectedItem as ComboBoxItem<System.Drawing.FontFamily>)?.Tag?.Name ?? string.Empty;
            var userFont = (UserFontComboBox.SelectedItem as ComboBoxItem<System.Drawing.FontFamily>)?.Tag?.Name ?? string.Empty;
            // The Tags are read with direct (string) casts, so a Tag that was never set is saved
            // as null rather than throwing.
            _commandSender.Send<SaveSettingsCommand>(new SaveSettingsCommand()
            {
                AutoFillTableNumber = AutoFillNumberCheckBox.Checked,
                AutoFillCurrentDataTime = AutoFillDateCheckBox.Checked,
                AutoFillRandom = AutoFillRandomCheckBox.Checked,
                AutoAddQrCodeToPdf = AutoAddQrCodeToPdfCheckBox.Checked,
                AutoAddQrCodeToPrint = AutoAddQrCodeToPrintCheckBox.Checked,
                CenterPrint = CenterPrintCheckBox.Checked,
                SigleColorPrint = SigleColorPrintCheckBox.Checked,
                JianCheckRecordFormat = (string)JianCheckRecordLabel.Tag,
                JianCheckResultFormat = (string)JianCheckResultLabel.Tag,
                JianTFCheckRecordFormat = (string)JianTFCheckRecordLabel.Tag,
                JianCheckRecordAllCapacityFormat = (string)JianCheckRecordAllCapacityLabel.Tag,
                YuanCheckSituationFormat = (string)YuanCheckSituationLinkLabel.Tag,
                TableFont = tableFont,
                UserFont = userFont,
            });
            // This line runs only after Send returns, so an exception from Send leaves the dialog
            // open.
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// The editor starts from the pending Tag, which may hold an earlier unsaved edit. Cancel
        /// leaves the Tag as it was.
        /// </summary>
        private void JianCheckRecordSetLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            using (var jianCheckRecordForm = new JianCheckRecordFormatSetForm((string)JianCheckRecordLabel.Tag))
            {
                jianCheckRecordForm.StartPosition = FormStartPosition.CenterScreen;
                if (jianCheckRecordForm.ShowDialog(this) == DialogResult.OK)
                {
                    JianCheckRecordLabel.Tag = jianCheckRecordForm.FormatContent;
                }
            }
        }

        /// <summary>
        /// Uses the same editor type as the general record format but reads and writes
        /// JianTFCheckRecordLabel's Tag.
        /// </summary>
        private void JianTFCheckRecordSetLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            using (var jianCheckRecordForm = new JianCheckRecordFormatSetForm((string)JianTFCheckRecordLabel.Tag))
            {
                jianCheckRecordForm.StartPosition = FormStartPosition.CenterScreen;
                if (jianCheckRecordForm.ShowDialog(this) == DialogResult.OK)
                {
                    JianTFCheckRecordLabel.Tag = jianCheckRecordForm.FormatContent;
                }
            }
        }

        protected override bool HandleEnterKey
        {
            get => false;
        }

        /// <summary>
        /// Also passes the pending general record format, so an edit made through the other link in
        /// this session reaches this editor before anything is saved.
        /// </summary>
        private void JianCheckRecordAllCapacityLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            using (var formatForm = new JianCheckRecordAllCapacityFormatSetForm((string)JianCheckRecordAllCapacityLabel.Tag, (string)JianCheckRecordLabel.Tag))
            {
                formatForm.StartPosition = FormStartPosition.CenterScreen;
                if (formatForm.ShowDialog(this) == DialogResult.OK)
                {
                    JianCheckRecordAllCapacityLabel.Tag = formatForm.FormatContent;
                }
            }
        }

        /// <summary>
        /// Same open, confirm and write-back pattern, applied to JianCheckResultLabel's Tag.
        /// </summary>
        private void JianCheckResultLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            using (var formatForm = new JianCheckResultForm((string)JianCheckResultLabel.Tag))
            {
                formatForm.StartPosition = FormStartPosition.CenterScreen;
                if (formatForm.ShowDialog(this) == DialogResult.OK)
                {
                    JianCheckResultLabel.Tag = formatForm.FormatContent;
                }
            }
        }

        /// <summary>
        /// Wired to YuanCheckSituationLinkLabel in the designer; it edits the format kept on that
        /// link label's own Tag.
        /// </summary>
        private void YuanCheckResultLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            using (var formatForm = new YuanCheckSituationFormatSetForm((string)YuanCheckSituationLinkLabel.Tag))
            {
                formatForm.StartPosition = FormStartPosition.CenterScreen;
                if (formatForm.ShowDialog(this) == DialogResult.OK)
                {
                    YuanCheckSituationLinkLabel.Tag = formatForm.FormatContent;
                }
            }
        }
    }
}
