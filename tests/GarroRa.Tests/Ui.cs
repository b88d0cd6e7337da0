using System;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace GarroRa.Tests
{
    /// <summary>
    /// Runs test code on one UI thread with a message loop, as the program runs its windows, and
    /// plays a user's steps into modal windows from a timer on that loop.
    /// </summary>
    static class Ui
    {
        private static Form _host;
        private static Exception _stepError;

        public static void Run(Action action, int timeoutSeconds = 60)
        {
            if (_host == null)
            {
                var ready = new ManualResetEvent(false);
                var thread = new Thread(() =>
                {
                    _host = new Form { ShowInTaskbar = false };
                    var handle = _host.Handle;
                    ready.Set();
                    Application.Run();
                }) { IsBackground = true };
                thread.SetApartmentState(ApartmentState.STA);
                thread.Start();
                ready.WaitOne();
            }
            Exception error = null;
            _stepError = null;
            var done = new ManualResetEvent(false);
            _host.BeginInvoke(new Action(() =>
            {
                try { action(); }
                catch (Exception ex) { error = ex; }
                finally { done.Set(); }
            }));
            if (!done.WaitOne(TimeSpan.FromSeconds(timeoutSeconds)))
            {
                // The windows a stuck test left open are closed, so the next test gets the loop back.
                _host.BeginInvoke(new Action(() => Application.OpenForms.Cast<Form>().Where(f => f != _host).ToList().ForEach(f => f.Close())));
                done.WaitOne(TimeSpan.FromSeconds(10));
                Assert.True(false, "the UI did not finish in time");
            }
            error = _stepError ?? error;
            if (error != null)
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(error).Throw();
        }

        /// <summary>Runs a step once, after the given time, on the UI thread's loop (also inside a modal window).</summary>
        public static void After(int milliseconds, Action step)
        {
            var timer = new System.Windows.Forms.Timer { Interval = milliseconds };
            timer.Tick += (sender, e) =>
            {
                timer.Stop();
                timer.Dispose();
                try { step(); }
                catch (Exception ex)
                {
                    // A failed step closes the windows it was playing into, and the test fails with it.
                    _stepError = _stepError ?? ex;
                    foreach (var form in Application.OpenForms.Cast<Form>().Where(f => f != _host).ToList())
                        form.Close();
                }
            };
            timer.Start();
        }

        /// <summary>The newest open window of the given type.</summary>
        public static T Open<T>() where T : Form
        {
            return Application.OpenForms.OfType<T>().LastOrDefault();
        }

        /// <summary>
        /// A key as the user presses it on a window or the control with the focus: the command keys of the control and its
        /// parents first (a menu's shortcut, a dialog's Enter), the key down only when they leave it.
        /// </summary>
        public static bool PressKey(Control control, Keys key)
        {
            var msg = new Message();
            var method = typeof(Control).GetMethod("ProcessCmdKey", BindingFlags.Instance | BindingFlags.NonPublic);
            if ((bool)method.Invoke(control, new object[] { msg, key }))
                return true;
            Call(control, "OnKeyDown", new KeyEventArgs(key));
            return false;
        }

        /// <summary>Closes the newest message box, as its OK button would, and returns its text.</summary>
        public static string CloseMessageBox()
        {
            var box = Application.OpenForms.Cast<Form>().Last(f => f.GetType().Name == "MessageBoxForm");
            var text = (string)box.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(box);
            box.Close();
            return text;
        }

        /// <summary>Waits for the next message box, closes it and hands its text on.</summary>
        public static void WhenMessageBox(Action<string> receive)
        {
            After(200, () =>
            {
                if (Application.OpenForms.Cast<Form>().Any(f => f.GetType().Name == "MessageBoxForm"))
                    receive(CloseMessageBox());
                else
                    WhenMessageBox(receive);
            });
        }

        /// <summary>Answers the newest message box as its button would.</summary>
        public static void AnswerMessageBox(DialogResult answer)
        {
            Application.OpenForms.Cast<Form>().Last(f => f.GetType().Name == "MessageBoxForm").DialogResult = answer;
        }

        public static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(owner);
        }

        public static object Call(object owner, string name, params object[] args)
        {
            var method = owner.GetType().GetMethods(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)
                .First(m => m.Name == name && m.GetParameters().Length == args.Length);
            try { return method.Invoke(owner, args); }
            catch (TargetInvocationException ex) { System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(ex.InnerException).Throw(); throw; }
        }
    }
}
