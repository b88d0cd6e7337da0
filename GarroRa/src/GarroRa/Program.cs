/*
 * Starts the desktop client: loads the settings, points the data folder and the log file at them,
 * and routes unhandled exceptions to a message box. It then fills the static login flags and runs
 * the main window over one in-process bus. The flags are static and set before MainForm is built,
 * so every handler reads the same login state.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using GarroRa.Forms;
using GarroRa.Utils;
using SyroRex.Bus;
using SyroRex.Exceptions;
using SyroRex.Logging;

namespace GarroRa
{
    static class Program
    {
        private static ILog _log;

        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            var settings = AppSettings.Load();
            // The data folder is set before any path, including the log file's, is asked of
            // PathUtils.
            PathUtils.DataFolder = settings.DataFolder;
            var logFactory = new FileLogFactory(PathUtils.GetLogFilePath());
            _log = logFactory.Create<MainForm>();

            // CatchException sends UI-thread exceptions to ThreadException instead of ending the
            // program; exceptions on other threads reach AppDomain.UnhandledException, after which
            // the process still ends.
            Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);
            Application.ThreadException += (sender, e) => HandleException(e.Exception);
            // ExceptionObject need not be an Exception; the 'as' cast then gives null, which
            // HandleException ignores.
            AppDomain.CurrentDomain.UnhandledException += (sender, e) => HandleException(e.ExceptionObject as Exception);

            var bus = new InProcessBus(logFactory);
            // These statics hold for the whole run.
            ClientLoginType.IsManager = settings.IsManager;
            ClientLoginType.ReadOnly = settings.ReadOnly;
            ClientLoginType.IsEnterpriseMode = settings.IsEnterpriseMode;
            ClientLoginType.UserId = settings.UserId;

            Application.Run(new MainForm(bus, logFactory, settings));
        }

        /// <summary>
        /// A BizException is a message for the user; anything else is logged as well.
        /// </summary>
        private static void HandleException(Exception exception)
        {
            if (exception == null) return;
            if (exception is BizException)
            {
                MessageBox.Show(exception.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // Only unexpected exceptions reach the log; a BizException has already returned above.
            _log.Error(exception);
            MessageBox.Show("应用程序异常：" + exception.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }
}
