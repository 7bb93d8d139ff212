namespace Diagnosis
{
	/// <summary>
	/// 页面类型
	/// </summary>
	public enum PageType
	{
		/// <summary>
		/// Names of the pages the tool can show.
		/// </summary>
		MainPage,
		SettingPage,
		ToolPage,
	}
}
