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
    public class MainFormTests
    {
        [Fact]
        public void TheMainWindowOpensWithItsThreeAreasAndClosingItEndsTheProgramLoop()
        {
            var dataFolder = Path.Combine(Path.GetTempPath(), "garrora-" + Guid.NewGuid());
            var settings = AppSettings.Load(new System.Collections.Specialized.NameValueCollection { { "DataFolder", dataFolder }, { "ProjectId", "7" } });
            Assert.Equal(7, settings.ProjectId);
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
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            Assert.True(thread.Join(TimeSpan.FromSeconds(30)));
            Assert.NotNull(areas);
            Directory.Delete(dataFolder, true);
        }
    }
}
