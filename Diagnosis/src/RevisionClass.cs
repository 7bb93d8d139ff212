internal static class RevisionClass
{
	/// <summary>
	/// 主要编号
	/// </summary>
	public const string Major = "2";
	/// <summary>
	/// 次要编号
	/// </summary>
	public const string Minor = "713";
	/// <summary>
	/// 构建编号
	/// </summary>
	public const string Build = "0";
	/// <summary>
	/// 修订编号
	/// </summary>
	public const string Revision = "0";
	/// <summary>
	/// 软件著作权信息
	/// </summary>
	public const string CopyRight = "Copyright © 2018 - 2021 Example Co., Ltd. All rights reserved.";
}
