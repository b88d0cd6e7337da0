namespace NortaNia.Models
{
	/// <summary>
	/// 图片在单元格里的水平对齐方式
	/// </summary>
	public enum CellImageHalign
	{
		/// <summary>
		/// None is 0, so an unset alignment field reads as None.
		/// </summary>
		None = 0, Left = 1, Center = 2,
		Right = 3,
	}
}
