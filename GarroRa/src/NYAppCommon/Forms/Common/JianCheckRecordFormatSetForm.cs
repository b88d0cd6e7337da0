/*
 * The shared format editor under the title 检验批检查记录格式, with no buttons added.
 */
namespace NYAppCommon.Forms.Common
{
    /// <summary>检验批检查记录格式.</summary>
    public class JianCheckRecordFormatSetForm : FormatSetForm
    {
        public JianCheckRecordFormatSetForm(string format) : base("检验批检查记录格式", format)
        {
        }
    }
}
