using System;

namespace Diagnosis
{
	/// <summary>
	/// 器件的使用类型
	/// <para>属性在Lua代码中的访问方式 可能是赋值（Write） 或者访问其中的值（Read）</para>
	/// <para>或者两者都进行（ReadWrite）</para>
	/// </summary>
	[Flags]
	internal enum UsageType
	{
		/// <summary>
		/// 无使用
		/// </summary>
		None=0,
		/// <summary>
		/// 写使用
		/// </summary>
		Write=0x1,
		/// <summary>
		/// 读使用
		/// </summary>
		Read=0x2
	}
}
