namespace NortaNia.Model
{
	/// <summary>
	/// 输入限制
	/// </summary>
	public enum InputType
	{
		/// <summary>
		/// 缺省限制
		/// </summary>
		Default = 0,
		/// <summary>
		/// 不作任何限制
		/// </summary>
		NoControl = 1,
		/// <summary>
		/// 数量（小数）
		/// </summary>
		Number = 2,
		/// <summary>
		/// 数量（整数）
		/// </summary>
		Integer = 3,
		/// <summary>
		/// 手机号码
		/// </summary>
		Phone = 4,
		/// <summary>
		/// 只读
		/// </summary>
		ReadOnly = 5
	}
}
