/*
 * Border targets as plain values from 0 to 5, not as combinable flags.
 */
namespace NortaNia.Models
{
	/// <summary>
	/// 边框线类型
	/// </summary>
	public enum GridLineBorderType
	{
		All = 0, AreaBorder = 1, CellLeftBorder = 2,
		CellRightBorder = 3, CellTopBorder = 4,
		CellBottomBorder = 5,
	}
}
