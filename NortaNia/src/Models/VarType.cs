using System;
namespace NortaNia.Models
{
	/// <summary>
	/// 变量类型
	/// </summary>
	public enum VarType
	{
		/// <summary>
		/// Float is 0, so an unset VarType reads as Float.
		/// </summary>
		Float = 0, String = 1, Cell = 2,
		Area = 3,
	}
}
