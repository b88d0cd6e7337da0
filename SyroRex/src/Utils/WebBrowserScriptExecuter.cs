using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace SyroRex.Utils
{
    /// <summary>
    /// The base of the objects a hosted page's script calls through window.external; it knows the
    /// form that shows the page.
    /// </summary>
    [ComVisible(true)]
    public class WebBrowserScriptExecuter
    {
        protected Form Form { get; private set; }

        public WebBrowserScriptExecuter()
        {
        }

        public WebBrowserScriptExecuter(Form form)
        {
            Form = form;
        }
    }
}
