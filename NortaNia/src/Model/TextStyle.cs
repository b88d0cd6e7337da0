namespace NortaNia.Model
{
	/// <summary>
	/// 文本类型
	/// </summary>
	public enum TextStyle
	{
		/// <summary>
		/// 缺省类型
		/// </summary>
		Default = 1,
		/// <summary>
		/// 换行
		/// </summary>
		Wrap = 2,
		/// <summary>
		/// 裁剪
		/// </summary>
		Ellipsis = 3,
		/// <summary>
		/// 填#字符
		/// </summary>
		Hashtag = 4
	}
}
