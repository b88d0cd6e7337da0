/*
 * The shared format editor titled 检验批检查结果, with nothing added.
 */
namespace NYAppCommon.Forms.Common
{
    /// <summary>检验批检查结果格式.</summary>
    public class JianCheckResultForm : FormatSetForm
    {
        public JianCheckResultForm(string format) : base("检验批检查结果", format)
        {
        }
    }
}
