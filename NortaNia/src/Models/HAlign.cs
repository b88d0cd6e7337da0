/*
 * Horizontal alignment values 1 to 3, each labelled by a Description attribute.
 */
using System.ComponentModel;
namespace NortaNia.Models
{
	/// <summary>
	/// 水平对齐方式
	/// </summary>
	public enum HAlign
	{
		[Description("水平居左")]Left = 1, [Description("水平居中")]Center = 2,
		[Description("水平居右")]Right = 3,
	}
}
