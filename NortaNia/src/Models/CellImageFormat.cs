namespace NortaNia.Models
{
	/// <summary>
	/// 单元格嵌入的图片格式
	/// </summary>
	public enum CellImageFormat
	{
		/// <summary>
		/// 未知图片格式
		/// </summary>
		Unknown = -1,
		/// <summary>
		/// 没有图片
		/// </summary>
		None = 0,
		/// <summary>
		/// 位图图片
		/// </summary>
		Bmp = 1,
		/// <summary>
		/// jpg图片，不支持alpha通道
		/// </summary>
		Jpg = 2,
		/// <summary>
		/// gif图片，不支持alpha通道
		/// </summary>
		Gif = 3,
	}
}
