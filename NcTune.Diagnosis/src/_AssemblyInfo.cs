internal static class RevisionClass {
	public const string Major = "3";
	public const string Minor = "103";
	public const string Build = "3";
	public const string Revision = "0";
	public const string CopyRight = "Copyright © 2018 - 2021 Example Corp. All rights reserved.";
}
