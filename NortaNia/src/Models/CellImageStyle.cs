namespace NortaNia.Models
{
	/// <summary>
	/// 图片类型
	/// </summary>
	public enum CellImageStyle
	{
		/// <summary>
		/// 不适用图片
		/// </summary>
		None = 0,
		/// <summary>
		/// 将图片拉伸铺满单元格
		/// </summary>
		Stretch = 1,
		/// <summary>
		/// 将图片缩放到能完成显示在单元格中
		/// </summary>
		Zoom = 2,
		/// <summary>
		/// 将图片等比例显示在单元格中
		/// </summary>
		Tile = 3,
	}
}
