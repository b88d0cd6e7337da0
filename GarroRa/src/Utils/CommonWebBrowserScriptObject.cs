using System.Runtime.InteropServices;
using System.Windows.Forms;
using SyroRex.Bus;
using SyroRex.Utils;

namespace GarroRa.Utils
{
    /// <summary>
    /// The script object of the cloud pages the panes open in the centre (window.external). The
    /// pages served here call nothing on it yet.
    /// </summary>
    [ComVisible(true)]
    public class CommonWebBrowserScriptObject : WebBrowserScriptExecuter
    {
        private readonly ICommandSender _commandSender;
        private readonly IEventPublisher _eventPublisher;

        public CommonWebBrowserScriptObject(ICommandSender commandSender, IEventPublisher eventPublisher, Form owner, object state = null)
            : base(owner)
        {
            _commandSender = commandSender;
            _eventPublisher = eventPublisher;
        }
    }
}
