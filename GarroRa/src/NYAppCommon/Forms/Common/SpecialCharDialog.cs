using System;
using System.Drawing;
using System.Windows.Forms;

namespace NYAppCommon.Forms.Common
{
    /// <summary>
    /// A modeless picker of special characters: each press hands its character to insertAction,
    /// and the window stays open for more. chars, title and font may be null for the defaults.
    /// </summary>
    public class SpecialCharDialog : Form
    {
        private static readonly string[] DefaultChars =
        {
            "～", "±", "°", "℃", "Φ", "φ", "≤", "≥", "≠", "×", "÷", "²", "³", "‰", "√", "△",
            "□", "○", "◎", "★", "→", "←", "↑", "↓", "①", "②", "③", "④", "⑤", "Ⅰ", "Ⅱ", "Ⅲ"
        };

        public SpecialCharDialog(Action<string> insertAction, string[] chars, string title, Font font)
        {
            Text = title ?? "特殊字符";
            ShowIcon = false;
            ShowInTaskbar = false;
            MinimizeBox = false;
            MaximizeBox = false;
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            var panel = new FlowLayoutPanel { Dock = DockStyle.Fill, Padding = new Padding(4) };
            foreach (var text in chars ?? DefaultChars)
            {
                var button = new Button { Text = text, Size = new Size(32, 32), Margin = new Padding(1), Font = font ?? new Font("宋体", 12F) };
                button.Click += (sender, e) => insertAction(((Button)sender).Text);
                panel.Controls.Add(button);
            }
            Controls.Add(panel);
            ClientSize = new Size(8 * 34 + 8, ((chars ?? DefaultChars).Length + 7) / 8 * 34 + 8);
        }
    }
}
