/*
 * The shared format editor titled 原始记录验收情况记录, with nothing added.
 */
namespace NYAppCommon.Forms.Common
{
    /// <summary>原始记录验收情况记录格式.</summary>
    public class YuanCheckSituationFormatSetForm : FormatSetForm
    {
        public YuanCheckSituationFormatSetForm(string format) : base("原始记录验收情况记录", format)
        {
        }
    }
}
