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

            /// <summary>The highway report sheet's measured values: their decimal digits (where the allowed range is narrower than 2, and otherwise).</summary>
            public int RandomLess2DecimalDigits { get; set; } = 2;

            public int RandomDecimalDigits { get; set; } = 1;

            /// <summary>The percent of measured values within the deviation, drawn between start and end.</summary>
            public double RandomPassPercentStart { get; set; } = 80;

            public double RandomPassPercentEnd { get; set; } = 100;

            /// <summary>建立表格自动填写示例数: the report sheet's measured values are filled in.</summary>
            public bool AutoFillRandom { get; set; } = true;

            /// <summary>The mark of a value outside the deviation (BraroRia.Models.FailNumberIconType).</summary>
            public int FailNumberIcon { get; set; } = 1;

            /// <summary>Exports (PDF) in black and white.</summary>
            public bool SigleColorPrint { get; set; }

            public bool AutoFillCurrentDataTime { get; set; }

            public bool AutoAddQrCodeToPdf { get; set; }

            public bool AutoAddQrCodeToPrint { get; set; }

            public bool CenterPrint { get; set; }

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
