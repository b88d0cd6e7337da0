using System.Windows.Forms;
using GarroRa.Forms.Common;

namespace GarroRa.Forms
{
    /// <summary>The main window's print menu: PrintForm2 over the tables the unit project's pane gives (GetPrintNodesCommand).</summary>
    public partial class MainForm
    {
        private void AddPrintMenu()
        {
            if (MainMenuStrip == null)
            {
                MainMenuStrip = new MenuStrip { Name = "MainMenu" };
                Controls.Add(MainMenuStrip);
            }
            MainMenuStrip.Items.Add("打印", null, (sender, e) =>
            {
                using (var form = new PrintForm2(_bus, _bus, IsMbViewActive))
                {
                    form.ShowDialog(this);
                }
            }).Name = "PrintMenuItem";
        }
    }
}
