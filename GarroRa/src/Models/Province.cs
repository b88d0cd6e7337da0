/*
 * Lists the provinces a template library can follow. Each one's Description attribute holds the
 * name shown for it. National is 0, and the rest take consecutive values in the listed order.
 */
using System.ComponentModel;

namespace GarroRa.Models
{
    /// <summary>The province whose standard a template library follows; 0 is the national standard.</summary>
    public enum Province
    {
        [Description("全国")] National = 0,
        /// <summary>
        /// Beijing is 1 and each following member is one higher, up to Xinjiang at 31. Inserting or
        /// reordering members changes the number of every member after that point.
        /// </summary>
        [Description("北京")] Beijing,
        [Description("天津")] Tianjin,
        [Description("河北")] Hebei,
        [Description("山西")] Shanxi,
        [Description("内蒙古")] NeiMenggu,
        [Description("辽宁")] Liaoning,
        [Description("吉林")] Jilin,
        [Description("黑龙江")] Heilongjiang,
        [Description("上海")] Shanghai,
        [Description("江苏")] Jiangsu,
        [Description("浙江")] Zhejiang,
        [Description("安徽")] Anhui,
        [Description("福建")] Fujian,
        [Description("江西")] Jiangxi,
        [Description("山东")] Shandong,
        [Description("河南")] Henan,
        [Description("湖北")] Hubei,
        [Description("湖南")] Hunan,
        [Description("广东")] Guangdong,
        [Description("广西")] Guangxi,
        [Description("海南")] Hainan,
        [Description("重庆")] Chongqing,
        [Description("四川")] Sichuan,
        [Description("贵州")] Guizhou,
        [Description("云南")] Yunnan,
        [Description("西藏")] Xizang,
        [Description("陕西")] Shaanxi,
        [Description("甘肃")] Gansu,
        [Description("青海")] Qinghai,
        [Description("宁夏")] Ningxia,
        [Description("新疆")] Xinjiang
    }
}
