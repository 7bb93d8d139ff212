using System;
using System.Collections.Generic;

namespace ZuaEditor
{
	/// <summary>
	/// Events of the debugger's wire format ({"event": n, "data": ...}): C2S_ come from the Lua
	/// side (LuaDebug.lua), S2C_ go to it. The numbers must be those LuaDebug.lua uses; that
	/// script is not in the repository, so these are this side's own numbering.
	/// </summary>
	public enum DebugEventType
	{
		C2S_SetSocketName = 1,
		C2S_HITBreakPoint = 2,
		C2S_ReqVar = 3,
		C2S_NextResponse = 4,
		C2S_StepInResponse = 5,
		C2S_StepOutResponse = 6,
		C2S_LuaPrint = 7,
		C2S_GetBreakPoints = 8,

		S2C_SetBreakPoints = 101,
		S2C_RUN = 102,
		S2C_ReqVar = 103,
		S2C_NextRequest = 104,
		S2C_StepInRequest = 105,
		S2C_StepOutRequest = 106,
		S2C_Continue = 107,
	}

	/// <summary>What a variable request asks for: the locals of a frame, the watch list, or one watched variable (read or set).</summary>
	public enum VariableReqType
	{
		reqLocals = 0,
		reqWatchInfo = 1,
		reqWatchVarOne = 2,
	}

	/// <summary>What a debug session reports to the workbench (called on network threads).</summary>
	public interface IDebugCallback
	{
		void OnClientAttach(ThreadInfo threadInfo);
		void OnClientDetach(Guid sid);
		void OnClientSendMsg(Guid sid, int type, string msg);
		BreakPointInfo OnGetBreakPointInfo(out bool modified);
		void OnHitBreakPoint(HitBreakPointInfo hitBpInfo);
		void OnClientError(Guid sid, string error, string detail);
		void OnUpdateVars(int type, Dictionary<string, ResponseVariableInfo> varDict);
		void NotifyChanged();
	}
}
