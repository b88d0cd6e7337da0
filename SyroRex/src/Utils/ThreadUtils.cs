using System;
using System.Threading;
using System.Windows.Forms;
using SyroRex.Bus;
using SyroRex.Delegates;
using SyroRex.Logging;

namespace SyroRex.Utils
{
    public static class ThreadUtils
    {
        /// <summary>
        /// Runs the action on a background thread, so the event that asks for it ends first (the
        /// action reaches the window through Invoke). An exception is logged and goes to the
        /// program's handler on the window's thread.
        /// </summary>
        public static void Execute(Control owner, ILog log, ICommandSender commandSender, XAction action)
        {
            var thread = new Thread(() =>
            {
                try
                {
                    action();
                }
                catch (Exception ex)
                {
                    log?.Error(ex);
                    if (owner.IsHandleCreated && !owner.IsDisposed)
                    {
                        owner.BeginInvoke(new XAction(() => Application.OnThreadException(ex)));
                    }
                }
            });
            thread.IsBackground = true;
            thread.Start();
        }
    }
}
