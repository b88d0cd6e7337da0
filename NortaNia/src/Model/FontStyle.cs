/*
 * Font style flags that combine bitwise, so Bold | Italic gives 0x6.
 */
using System;
namespace NortaNia.Model
{
	/// <summary>
	/// 字体样式
	/// </summary>
	[Flags]
	public enum FontStyle
	{
		Bold = 0x2,
		Italic = 0x4,
		UnderLine = 0x8,
		DeleteLine = 0x10
	}
}
