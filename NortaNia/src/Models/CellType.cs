namespace NortaNia.Models
{
	/// <summary>
	/// 单元格类型
	/// </summary>
	public enum CellType
	{
		///<summary>
		///普通单元类型，编辑状态默认为可编辑
		///</summary>
		Common = 0,
		/// <summary>
		/// Explicit numbers keep each kind's value fixed even if members are reordered.
		/// </summary>
		Button = 1, Radio = 2,
		DropDownList = 3, CheckBox = 4,
		NumberUpDown = 5, DropDownWindows = 6,
		Image = 7, Qcr = 8,
	}
}
