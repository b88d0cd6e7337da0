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

            public bool AutoFillCurrentDataTime { get; set; }

            public bool AutoFillRandom { get; set; }

            public bool AutoAddQrCodeToPdf { get; set; }

            public bool AutoAddQrCodeToPrint { get; set; }

            public bool CenterPrint { get; set; }

            public bool SigleColorPrint { get; set; }

            public string JianCheckRecordFormat { get; set; }

            public string JianTFCheckRecordFormat { get; set; }

            public string JianCheckRecordAllCapacityFormat { get; set; }

            public string JianCheckResultFormat { get; set; }

            public string YuanCheckSituationFormat { get; set; }

            /// <summary>The font family name for the tables' own text; empty keeps each table's font.</summary>
            public string TableFont { get; set; }

            /// <summary>The font family name for what the user types; empty keeps each table's font.</summary>
            public string UserFont { get; set; }
        }
    }

    /// <summary>Replaces the settings with these.</summary>
    public class SaveSettingsCommand : GetSettingsCommand.Setting
    {
    }
}
