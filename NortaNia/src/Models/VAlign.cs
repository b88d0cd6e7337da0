/*
 * Vertical alignment values 1 to 3, each labelled by a Description attribute.
 */
using System.ComponentModel;
namespace NortaNia.Models
{
	/// <summary>
	/// 垂直对齐
	/// </summary>
	public enum VAlign
	{
		[Description("垂直居上")]Top = 1, [Description("垂直居中")]Middle = 2,
		[Description("垂直居下")]Bottom = 3,
	}
}
