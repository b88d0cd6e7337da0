using System;
using System.Windows.Forms;

namespace SyroRex.WinForm.Forms
{
    /// <summary>
    /// A window that shows one page. The page's script reaches the program through the object set
    /// by SetObjectForScripting (window.external).
    /// </summary>
    public class WebBrowserForm : Form
    {
        private readonly WebBrowser _webBrowser;

        /// <summary>Esc closes the window.</summary>
        public bool CloseFormWhenEsc { get; set; }

        public WebBrowserForm(string url)
        {
            _webBrowser = new WebBrowser { Dock = DockStyle.Fill, ScriptErrorsSuppressed = true };
            Controls.Add(_webBrowser);
            Shown += (sender, e) => _webBrowser.Navigate(url);
        }

        public void SetObjectForScripting(object scriptObject)
        {
            _webBrowser.ObjectForScripting = scriptObject;
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.Escape && CloseFormWhenEsc)
            {
                Close();
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }
    }
}
