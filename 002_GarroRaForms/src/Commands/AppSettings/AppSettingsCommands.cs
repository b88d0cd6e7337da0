// The program's own settings, kept on this computer.
namespace GarroRa.Commands.AppSettings
{
    public class GetSettingsCommand
    {
        public Setting ReturnSetting { get; set; }

        public class Setting
        {
            /// <summary>A table opened from the tree shows its serial number in its table-number cell.</summary>
            public bool AutoFillTableNumber { get; set; } = true;

            /// <summary>Exports (PDF) in black and white.</summary>
            public bool SigleColorPrint { get; set; }
        }
    }
}
