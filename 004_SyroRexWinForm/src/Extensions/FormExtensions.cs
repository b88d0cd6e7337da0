using System.Windows.Forms;
using SyroRex.Delegates;

namespace SyroRex.Extensions
{
    /// <summary>
    /// Runs a lambda on the control's UI thread: straight away when the caller is already on it
    /// (or the control has no window yet), else through Control.Invoke, waiting for it to finish.
    /// </summary>
    public static class FormExtensions
    {
        public static void Invoke(this Control control, XAction action)
        {
            if (control.InvokeRequired)
                control.Invoke(action);
            else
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
