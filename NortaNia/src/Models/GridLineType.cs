/*
 * Grid line styles numbered 1 to 7, with no member for zero.
 */
namespace NortaNia.Models
{
	/// <summary>
	/// 网格线类型
	/// </summary>
	public enum GridLineType
	{
		None = 1, SmallLine = 2, MiddleLine = 3,
		BigLine = 4, DashLine = 5, DottedLine = 6,
		DottedDashLine = 7,
	}
}
