using System;
namespace NortaNia.Model
{
	/// <summary>
	/// 数据对齐方式
	/// </summary>
	[Flags]
	public enum Align
	{
		/// <summary>
		/// 左对齐
		/// </summary>
		Left = 0x1 ,
		/// <summary>
		/// 右对齐
		/// </summary>
		Right = 0x2,
		/// <summary>
		/// 水平居中
		/// </summary>
		Center = 0x4,
		/// <summary>
		/// 顶端对齐
		/// </summary>
		Top = 0x8,
		/// <summary>
		/// 底端对齐
		/// </summary>
		Bottom = 0x10,
		/// <summary>
		/// 垂直居中
		/// </summary>
		Middle = 0x20,
	}
}
