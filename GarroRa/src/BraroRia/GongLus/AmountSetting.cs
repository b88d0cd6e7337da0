namespace BraroRia.GongLus
{
    /// <summary>A project's rule for one capacity; which amounts it reads depends on Type.</summary>
    public class AmountSetting
    {
        public AmountSettingType Type { get; set; }

        public double? Amount { get; set; }

        public double? Multiple { get; set; }

        public double? MinAmount { get; set; }
    }
}
