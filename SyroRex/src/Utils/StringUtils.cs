using System.Text;
using System.Windows.Forms;

namespace SyroRex.Utils
{
    public static class StringUtils
    {
        private const string ChineseDigits = "零一二三四五六七八九";
        private static readonly string[] SectionUnits = { "", "十", "百", "千" };
        private static readonly string[] GroupUnits = { "", "万", "亿" };

        public static bool IsNullOrWhiteSpace(string value)
        {
            return string.IsNullOrWhiteSpace(value);
        }

        /// <summary>
        /// The number in Chinese numerals: 3 gives "三", 10 "十", 15 "十五", 101 "一百零一",
        /// 10001 "一万零一". Negative numbers start with "负".
        /// </summary>
        public static string GetChineseNumber(int number)
        {
            if (number == 0)
                return "零";

            long value = number;
            var negative = value < 0;
            if (negative)
                value = -value;

            // Groups of four digits, lowest first: 123456789 is 1 | 2345 | 6789.
            var groups = new int[GroupUnits.Length];
            for (var i = 0; i < groups.Length && value > 0; i++)
            {
                groups[i] = (int)(value % 10000);
                value /= 10000;
            }

            var builder = new StringBuilder();
            var zeroPending = false;
            for (var i = groups.Length - 1; i >= 0; i--)
            {
                var group = groups[i];
                if (group == 0)
                {
                    if (builder.Length > 0)
                        zeroPending = true;
                    continue;
                }
                if (builder.Length > 0 && (zeroPending || group < 1000))
                    builder.Append('零');
                builder.Append(GetChineseSection(group));
                builder.Append(GroupUnits[i]);
                zeroPending = false;
            }

            var text = builder.ToString();
            // 10..19 (and 10万..19万) are read "十…", not "一十…".
            if (text.StartsWith("一十"))
                text = text.Substring(1);
            return negative ? "负" + text : text;
        }

        /// <summary>1..9999 in Chinese numerals, with inner zeros read once: 1001 gives "一千零一".</summary>
        private static string GetChineseSection(int section)
        {
            var builder = new StringBuilder();
            var zeroPending = false;
            for (var position = 3; position >= 0; position--)
            {
                var divisor = position == 3 ? 1000 : position == 2 ? 100 : position == 1 ? 10 : 1;
                var digit = section / divisor % 10;
                if (digit == 0)
                {
                    if (builder.Length > 0)
                        zeroPending = true;
                    continue;
                }
                if (zeroPending)
                {
                    builder.Append('零');
                    zeroPending = false;
                }
                builder.Append(ChineseDigits[digit]);
                builder.Append(SectionUnits[position]);
            }
            return builder.ToString();
        }

        /// <summary>
        /// The text without any white space (spaces, tabs, line breaks, full-width and non-breaking
        /// spaces) and without zero-width characters, also inside the text. Null stays null.
        /// </summary>
        public static string ClearSpaceAndMore(string value)
        {
            if (value == null)
                return null;
            var builder = new StringBuilder(value.Length);
            foreach (var c in value)
            {
                if (char.IsWhiteSpace(c) || c == '\u200B' || c == '\u200C' || c == '\u200D' || c == '\uFEFF')
                    continue;
                builder.Append(c);
            }
            return builder.ToString();
        }

        /// <summary>
        /// Inserts text at the caret of the text box that has the focus in the active form, replacing
        /// any selected text. Returns false, and changes nothing, when no form is active or has the
        /// focus, or when its focused control is not an editable TextBoxBase.
        /// </summary>
        public static bool CurosorInsertText(string text)
        {
            var form = Form.ActiveForm;
            if (form == null)
            {
                // Without an active window (e.g. no window manager), take the open form that holds the focus.
                foreach (Form openForm in Application.OpenForms)
                {
                    if (openForm.ContainsFocus)
                    {
                        form = openForm;
                        break;
                    }
                }
                if (form == null)
                    return false;
            }
            if (form.IsMdiContainer && form.ActiveMdiChild != null)
                form = form.ActiveMdiChild;

            Control control = form.ActiveControl;
            while (control is ContainerControl && ((ContainerControl)control).ActiveControl != null)
                control = ((ContainerControl)control).ActiveControl;

            var textBox = control as TextBoxBase;
            if (textBox == null || textBox.ReadOnly || !textBox.Enabled)
                return false;

            textBox.SelectedText = text ?? string.Empty;
            return true;
        }
    }
}
