namespace Diagnosis
{
	/// <summary>
	/// 一个完整属性路径中的单个单元，可能是一个全局变量、一个属性、一个数组或一个Key值
	/// </summary>
	internal struct PathItem
	{
		/// <summary>
		/// 路径字符串
		/// </summary>
		public string Path;
		/// <summary>
		/// 是否是索引值 例如#PLC.Output[1]中，"#PLC"为非索引，"Output"和"1"为索引
		/// </summary>
		public bool IsIndex;
		/// <summary>
		/// 对象键值
		/// </summary>
		public object Key;
		/// <summary>
		/// 压入栈前的键值
		/// </summary>
		public string KeyString;
	}
}
