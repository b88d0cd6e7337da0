namespace NortaNia.Models
{
	/// <summary>
	/// 图片在单元格里的垂直对齐方式
	/// </summary>
	public enum CellImageValign
	{
		/// <summary>
		/// None is 0, so an unset alignment field reads as None.
		/// </summary>
		None = 0, Top = 1, Center = 2,
		Bottom = 3,
	}
}
