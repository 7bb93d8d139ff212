/*
 * Data shapes exchanged with the Lua debug client as JSON: threads, breakpoints grouped by file,
 * stack frames of a stop, variable requests, and variable replies with nested children.
 */
using System;
using System.Collections.Generic;

namespace ZuaEditor
{
	public class ThreadInfo
	{
		/* guid */
		public Guid sid;
		public string version = string.Empty;
		public string desc = string.Empty;
		public string addr = string.Empty;
	}

	public class BreakPointInLine
	{
		public int line = 0;
	}

	public class BreakPointInFile
	{
		public string fileName = string.Empty;
		public List<BreakPointInLine> breakDatas = new List<BreakPointInLine>(); //Lines are breaked
	}

	/// <summary>
	/// The list holds one entry per file. It is serialized whole as the data of a set-breakpoints
	/// package.
	/// </summary>
	public class BreakPointInfo : List<BreakPointInFile>
	{
	}

	public class StackInfo
	{
		public int currentline = 0;
		public int linedefined = 0;
		public string src = string.Empty;
		public string scoreName = string.Empty;
		public string what = string.Empty;
		public string nameWhat = string.Empty;
	}

	/// <summary>
	/// stacks[0] is treated as the frame where execution stopped.
	/// </summary>
	public class HitBreakPointInfo
	{
		public Guid sId;
		public List<StackInfo> stacks;
		public double ElaspedTime;
	}

	/// <summary>
	/// Serialized with its field names as JSON keys. key and value are used only by watch requests.
	/// </summary>
	class Send_ReqVar
	{
		public int frameId = 0; // lua stack
		public int type = 0;    // VariableReqType
		public string key = string.Empty;
		public string value = string.Empty;
	}

	public class ResponseVariableInfo
	{
		#region - Properties -
		public string Name { set; get; } = string.Empty;
		public string ValueType { set; get; } = string.Empty;
		public string ValueStr { set; get; } = string.Empty;
		/// <summary>
		/// Get-only, so Json.NET fills the existing list when deserializing.
		/// </summary>
		public List<ResponseVariableInfo> Children { get; } = new List<ResponseVariableInfo>();
		#endregion
	}

	class ResponseVariableInfos
	{
		#region - Properties -
		public int FrameId { set; get; } = 0; // lua stack
		public int Type { set; get; } = 0;
		/// <summary>
		/// 1 marks the last part of a multipart variable reply.
		/// </summary>
		public int IsComplete { set; get; } = 0;
		public List<ResponseVariableInfo> Vars { get; } = new List<ResponseVariableInfo>();
		#endregion
	}
}
