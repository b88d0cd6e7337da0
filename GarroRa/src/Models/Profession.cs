using System.ComponentModel;

namespace GarroRa.Models
{
    /// <summary>The kind of works a template library is for.</summary>
    public enum Profession
    {
        [Description("建筑工程")] Building = 0,
        [Description("市政工程")] Municipal,
        [Description("公路工程")] Highway,
        [Description("水利工程")] WaterConservancy,
        [Description("电力工程")] Electric
    }
}
