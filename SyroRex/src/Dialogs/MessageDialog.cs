/*
 * Builds a modal prompt whose buttons come from a list of items, and returns the Code of the item
 * chosen. The constructor creates one button per item and sizes the form to the wider of the text
 * and the button row, centring both. A click, or a key that matches an item's Key in
 * ProcessCmdKey, stores that code in _result and sets DialogResult to OK. ShowMessageDialog shows
 * the form modally and returns the code. The static helpers build, show and dispose one dialog
 * inside owner.Invoke.
 */
using SyroRex.Delegates;
using SyroRex.Extensions;
using SyroRex.Utils;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace SyroRex.WinForm.Dialogs
{
    public partial class MessageDialog : Form
    {
        /// <summary>
        /// Applied on both sides of each button, so each button takes its width plus 10 pixels in
        /// the row.
        /// </summary>
        const int BUTTON_MARGIN = 5;

        /// <summary>
        /// Added on each side beyond the wider of the text and the button row.
        /// </summary>
        const int FORM_SPACING = 15;

        public class ButtonItem
        {
            /// <summary>
            /// The value ShowMessageDialog returns when this item is chosen.
            /// </summary>
            public string Code { get; set; }

            /// <summary>
            /// 按鈕的名稱
            /// </summary>
            public string Text { get; set; }

            /// <summary>
            /// Optional shortcut, compared with the full key data, so any modifiers must match too.
            /// Null means the item has no shortcut.
            /// </summary>
            public Keys? Key { get; set; }
        }

        private List<ButtonItem> _buttonItems;

        /// <summary>
        /// Stays null unless a click or a matching key sets it.
        /// </summary>
        private string _result;

        public MessageDialog(string text, IEnumerable<ButtonItem> buttonItems, string caption="提示")
        {
            InitializeComponent();
            if (buttonItems == null) throw new ArgumentNullException("buttonItems");
            _buttonItems = new List<ButtonItem>(buttonItems);
            if (_buttonItems.Count == 0) throw new ArgumentException("buttonItems is empty");

            FormBorderStyle = FormBorderStyle.FixedSingle;
            Text = caption;
            TextLabel.Text = text;

            var buttonList = new List<Button>();

            foreach (var buttonItem in buttonItems)
            {
                var button = new Button
                {
                    AutoSize = true,
                    Text = buttonItem.Text,
                    Tag = buttonItem.Code,
                    Size=new Size(80,28),
                };
                button.Click += (sender, e) =>
                {
                    _result = (string)((Button)sender).Tag;
                    DialogResult = DialogResult.OK;
                };
                ButtonPanel.Controls.Add(button);
                buttonList.Add(button);
            }
            if (buttonList.Count == 0) throw new ArgumentNullException("buttonItems");

            var textWidth = TextLabel.Width;
            // Button widths are read after the buttons are added to the panel.
            var arrangeLength = CollectionUtils.Sum(buttonList, button => button.Width + BUTTON_MARGIN*2);

            // Example: a label 49 wide and two buttons 80 wide give a row of 180 and a form width
            // of 210. The label sits at X 80, the row starts at 15, and the buttons sit at 20 and
            // 110.
            var formWidth = Math.Max(textWidth, arrangeLength) + FORM_SPACING * 2;
            Width = formWidth;

            TextLabel.Location = new System.Drawing.Point((formWidth - textWidth) / 2, TextLabel.Location.Y);

            var buttonPanelArrangeX = (formWidth - arrangeLength) / 2;
            var buttonPanelArrangeY = 13;
            var arrangeOffset = 0;


            foreach (var button in buttonList) {
                button.Location = new System.Drawing.Point(buttonPanelArrangeX + BUTTON_MARGIN+ arrangeOffset, buttonPanelArrangeY);
                arrangeOffset += button.Width + BUTTON_MARGIN * 2;
            }
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            foreach (var buttonItem in _buttonItems) {
                // All items are checked. If several share a key, the last one's code wins, and the
                // key is still passed on to the base handler.
                if (buttonItem.Key != null && buttonItem.Key == keyData)
                {
                    _result = buttonItem.Code;
                    DialogResult = DialogResult.OK;
                }
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// Returns null if the form closed without a click or matching key.
        /// </summary>
        public string ShowMessageDialog(IWin32Window owner)
        {
            StartPosition = FormStartPosition.CenterScreen;
            ShowDialog(owner);
            return _result;
        }

		public string ShowMessageDialog()
		{
			StartPosition = FormStartPosition.CenterScreen;
			ShowDialog();
			return _result;
		}

		public static string ShowMessageAndGetResultCode(Control owner, string text, IEnumerable<ButtonItem> buttonItems)
        {
            return owner.Invoke(() =>
            {
                // The using block disposes the form, because a form shown with ShowDialog is not
                // disposed when it closes.
                using (var msgForm = new MessageDialog(text, buttonItems))
                {
                    msgForm.StartPosition = FormStartPosition.CenterScreen;
                    return msgForm.ShowMessageDialog(owner);
                }
            });
        }

        public static string ShowMessageAndGetResultCode(Control owner, string text, params ButtonItem[] buttonItems)
        {
            return owner.Invoke(() =>
            {
                // Same flow as the enumerable overload, with the items passed as an array.
                using (var msgForm = new MessageDialog(text, buttonItems))
                {
                    msgForm.StartPosition = FormStartPosition.CenterScreen;
                    return msgForm.ShowMessageDialog(owner);
                }
            });
        }

    }
}
