/// <summary>
/// Consts are compiled into callers; rebuild every user after changing.
/// </summary>
internal static class RevisionClass
{
    public const string Major = "3";
    public const string Minor = "103";
    public const string Build = "3";
    public const string Revision = "0";
    public const string CopyRight = "Copyright © 2018 - 2021 示例科技有限公司，版权所有";
}
