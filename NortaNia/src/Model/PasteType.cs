namespace NortaNia.Model
{
	/// <summary>
	/// 粘贴类型
	/// </summary>
	public enum PasteType
	{
		/// <summary>
		/// 全部粘贴
		/// </summary>
		All,
		/// <summary>
		/// 粘贴单元公式
		/// </summary>
		Formula,
		/// <summary>
		/// 粘贴文本和数值
		/// </summary>
		TextAndNumber,
		/// <summary>
		/// 粘贴单元格式
		/// </summary>
		Format
	}
}
