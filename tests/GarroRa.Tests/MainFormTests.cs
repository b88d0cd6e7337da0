/*
 * Starts the main window on a thread of its own with settings that point at the fixture's server,
 * then checks its three areas once it is shown. The form then closes itself, and the test expects
 * that to end Application.Run and the thread within 30 seconds. A fresh data folder is used for
 * the settings and logs, and it is deleted at the end.
 */
using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using GarroRa.Forms;
using GarroRa.Utils;
using SyroRex.Bus;
using SyroRex.Logging;
using Xunit;

namespace GarroRa.Tests
{
    public class MainFormTests : IClassFixture<ApiServerProcess>
    {
        private readonly ApiServerProcess _server;

        public MainFormTests(ApiServerProcess server)
        {
            _server = server;
        }

        [Fact]
        public void TheMainWindowOpensWithItsThreeAreasAndClosingItEndsTheProgramLoop()
        {
            // Mono's WindowsFormsSynchronizationContext posts to one control, made on the first
            // thread that uses WinForms; that must be the tests' UI thread, which outlives this one.
            Ui.Run(() => { });
            var dataFolder = Path.Combine(Path.GetTempPath(), "garrora-" + Guid.NewGuid());
            // ProjectId arrives as the string "1" and must load as the number 1.
            var settings = AppSettings.Load(new System.Collections.Specialized.NameValueCollection { { "DataFolder", dataFolder }, { "ProjectId", "1" }, { "SiteUrl", _server.SiteUrl }, { "TokenId", "demo-token" } });
            Assert.Equal(1, settings.ProjectId);
            var logFactory = new FileLogFactory(Path.Combine(settings.DataFolder, "logs", "GarroRa.log"));
            string[] areas = null;
            var thread = new Thread(() =>
            {
                var form = new MainForm(new InProcessBus(logFactory), logFactory, settings);
                form.Shown += (s, e) =>
                {
                    areas = new[] { "LeftTabControl", "CenterPanel", "RightTabControl" };
                    foreach (var name in areas) Assert.True(form.Controls.Find(name, true)[0].Visible);
                    form.Close();
                };
                Application.Run(form);
            });
            // WinForms needs a single-threaded apartment, so the thread is marked STA before it
            // starts.
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            // The timeout turns a message loop that never ends into a failure instead of a hung
            // run.
            Assert.True(thread.Join(TimeSpan.FromSeconds(30)));
            // areas is set only inside the Shown handler, so a null here means the form was never
            // shown.
            Assert.NotNull(areas);
            Directory.Delete(dataFolder, true);
        }
    }
}
