using System.Windows.Forms;
using SyroRex.Delegates;

namespace SyroRex.Extensions
{
    /// <summary>
    /// Runs a lambda on the control's UI thread: straight away when the caller is already on it
    /// (or the control has no window yet), else through Control.Invoke, waiting for it to finish.
    /// A window that has been closed (disposed) gets nothing: a worker finishing after its window
    /// closed would otherwise touch the window from its own thread.
    /// </summary>
    public static class FormExtensions
    {
        public static void Invoke(this Control control, XAction action)
        {
            // A control whose window is not made yet (a pane on a tab not shown yet) is reached
            // through its top-level window.
            var target = control.IsHandleCreated ? control : control.TopLevelControl ?? control;
            if (target.InvokeRequired)
                target.Invoke(action);
            else if (!control.IsDisposed && !control.Disposing)
                action();
        }

        public static T Invoke<T>(this Control control, XFunc<T> func)
        {
            if (control.InvokeRequired)
                return (T)control.Invoke(func);
            return func();
        }
    }
}
