/*
 * Starts the server executable under mono on a free loopback port with a new data folder, and
 * blocks until a line of its output contains "listening". Standard output and standard error are
 * both collected into one buffer, which also ends up in the error message if startup fails.
 * WithMainWindow builds settings that point at this server, sets the program's static path and
 * manager state, creates the main window and runs the steps on it. It then clears the manager flag
 * and deletes that window's data folder. Dispose kills the process if it is still running and
 * removes the server's folder.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Collections.Specialized;
using System.Windows.Forms;
using GarroRa.Forms;
using GarroRa.Utils;
using SyroRex.Bus;
using SyroRex.Logging;

namespace GarroRa.Tests
{
    /// <summary>
    /// The web service stand-in (stubs/ApiServer, built with the solution) running on a free
    /// loopback port with a new data folder, until disposed.
    /// </summary>
    public sealed class ApiServerProcess : IDisposable
    {
        private readonly Process _process;
        /// <summary>
        /// The output handlers run on thread-pool threads while Output may be read from the test
        /// thread, hence every access locks the builder.
        /// </summary>
        private readonly StringBuilder _output = new StringBuilder();

        public ApiServerProcess()
        {
            var testFolder = Path.GetDirectoryName(typeof(ApiServerProcess).Assembly.Location);
            // The executable is found relative to the test assembly's own folder, five levels up.
            var exe = Path.GetFullPath(Path.Combine(testFolder, "../../../../../stubs/ApiServer/bin/Debug/net48/ApiServer.exe"));
            DataFolder = Path.Combine(Path.GetTempPath(), "apiserver-" + Guid.NewGuid());
            var port = FreePort();
            SiteUrl = "http://127.0.0.1:" + port;

            // Set by the output handler once the server reports "listening"; waited on for at most
            // 30 s.
            var listening = new ManualResetEvent(false);
            _process = new Process
            {
                StartInfo = new ProcessStartInfo("mono", $"\"{exe}\" {port} \"{DataFolder}\"")
                {
                    UseShellExecute = false,
                    RedirectStandardOutput = true,
                    RedirectStandardError = true
                }
            };
            // Read all along, so the server never blocks on a full pipe.
            DataReceivedEventHandler collect = (sender, e) =>
            {
                lock (_output)
                {
                    _output.AppendLine(e.Data);
                }
                // e.Data is null once a stream ends, hence the null check; AppendLine still adds
                // an empty line for it.
                if (e.Data != null && e.Data.Contains("listening"))
                {
                    listening.Set();
                }
            };
            _process.OutputDataReceived += collect;
            _process.ErrorDataReceived += collect;
            _process.Start();
            // Asynchronous reading can only begin after Start, and no output events arrive until
            // it does.
            _process.BeginOutputReadLine();
            _process.BeginErrorReadLine();
            if (!listening.WaitOne(TimeSpan.FromSeconds(30)))
            {
                // On timeout, Dispose kills the process and deletes the folder, and the exception
                // carries all the output captured so far.
                Dispose();
                throw new InvalidOperationException("ApiServer did not start: " + Output);
            }
        }

        /// <summary>The address the program's settings name, without a trailing slash.</summary>
        public string SiteUrl { get; private set; }

        public string DataFolder { get; private set; }

        public string Output
        {
            get
            {
                lock (_output)
                {
                    return _output.ToString();
                }
            }
        }

        /// <summary>
        /// Shows the main window as the program starts it, pointed at this server with a new data
        /// folder, and runs the steps on it on the UI thread.
        /// </summary>
        public void WithMainWindow(Action<MainForm, InProcessBus> steps, bool isManager = true)
        {
            var dataFolder = Path.Combine(Path.GetTempPath(), "garrora-" + Guid.NewGuid());
            // Every setting is a string; isManager.ToString() gives "True" or "False".
            var settings = AppSettings.Load(new NameValueCollection
            {
                { "SiteUrl", SiteUrl }, { "TokenId", "demo-token" }, { "ProjectId", "1" }, { "UnitProjectId", "1" },
                { "DataFolder", dataFolder }, { "IsManager", isManager.ToString() }
            });
            // PathUtils.DataFolder and ClientLoginType.IsManager are static, so they are set
            // before the log factory asks PathUtils.GetLogFilePath for its path and before the
            // window is built.
            PathUtils.DataFolder = settings.DataFolder;
            ClientLoginType.IsManager = settings.IsManager;
            var logFactory = new FileLogFactory(PathUtils.GetLogFilePath());
            var bus = new InProcessBus(logFactory);
            try
            {
                Ui.Run(() =>
                {
                    // using disposes the window even when the steps throw.
                    using (var form = new MainForm(bus, logFactory, settings))
                    {
                        form.Show();
                        Application.DoEvents();
                        steps(form, bus);
                    }
                }, 120);
            }
            finally
            {
                // finally clears the manager flag and deletes the window's data folder even when
                // the steps fail.
                ClientLoginType.IsManager = false;
                Directory.Delete(dataFolder, true);
            }
        }

        public void Dispose()
        {
            if (!_process.HasExited)
            {
                _process.Kill();
                // Waits at most 10 s for the killed process to exit before disposing it.
                _process.WaitForExit(10000);
            }
            _process.Dispose();
            // The server may not have created its folder, for example when it never started.
            if (Directory.Exists(DataFolder))
            {
                Directory.Delete(DataFolder, true);
            }
        }

        private static int FreePort()
        {
            // Port 0 lets the system pick a free loopback port; the listener is stopped again so
            // the server can bind it.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }
    }
}
