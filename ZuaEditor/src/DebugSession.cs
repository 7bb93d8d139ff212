/*
 * Runs one client connection of the Lua debugger over TCP. Incoming bytes are framed by a
 * separator string, parsed as JSON {event, data}, and routed to handlers that report to the shared
 * IDebugCallback. The Send_ methods build JSON packages and send them asynchronously, each ending
 * in CRLF. After a handshake the client is told to run. Every stop is answered with a request for
 * the locals of frame 0, and variable replies may arrive in several parts that collect in varDict
 * until the last one.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using NetCoreServer;
using System;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Text;

namespace ZuaEditor
{
	/// <summary>
	/// One tcp connection -> one thread 
	/// </summary>
	public class DebugSession : TcpSession
	{
		#region - Fields -
		readonly IDebugCallback debugCallback;
		/// <summary>
		/// Unterminated tail of earlier received data, kept until a later chunk completes it.
		/// </summary>
		string recv = string.Empty;
		/// <summary>
		/// Holds variables from multipart replies between messages. It is cleared after each
		/// hand-off, so the callback has to copy the entries it keeps.
		/// </summary>
		readonly Dictionary<string, ResponseVariableInfo> varDict = new Dictionary<string, ResponseVariableInfo>();
		#endregion

		public DebugSession(TcpServer server, IDebugCallback callback) : base(server)
		{
			debugCallback = callback;
		}

		protected override void OnReceived(byte[] buffer, long offset, long size)
		{
			string sep0 = "__debugger_k0204__";
			string package = recv + Encoding.UTF8.GetString(buffer, (int)offset, (int)size);
			recv = string.Empty;
			// For example, leftover "A_" plus the chunk "_debugger_k0204__B" handles message "A"
			// and keeps "B" for the next call.
			while (package.Length > 0) {
				int pos = package.IndexOf(sep0, 0);
				if (pos < 0) {
					recv = package;
					break;
				} else {
					var msg = package.Substring(0, pos);
					// A bad message is reported and skipped; the loop goes on with the rest of the
					// buffer.
					try {
						DoWithPackage(msg);
					} catch (Exception ex) {
						debugCallback?.OnClientError(Id, "Recv buffer error", ex.ToString());
					}
					package = package.Substring(pos + sep0.Length);
					debugCallback?.NotifyChanged();
				}
			}
		}

		#region - Receive -

		protected void DoWithPackage(string package)
		{
			// Throws if the text is not a JSON object or lacks "event"; the caller catches this.
			var packObj = JsonConvert.DeserializeObject(package) as JObject;
			DebugEventType type = packObj["event"].ToObject<DebugEventType>();
			JToken data = packObj["data"];

			switch (type) {
			case DebugEventType.C2S_HITBreakPoint:
				Recv_C2S_HitBreakPoint(data);
				break;
			case DebugEventType.C2S_LuaPrint:
				Recv_C2S_LuaPrint(data);
				break;
			// The next, step-in and step-out responses all carry a stop with a stack, so they
			// share the hit handler.
			case DebugEventType.C2S_NextResponse:
				Recv_C2S_HitBreakPoint(data);
				break;
			case DebugEventType.C2S_ReqVar:
				Recv_C2S_ReqVar(data);
				break;
			case DebugEventType.C2S_SetSocketName:
				Recv_C2S_SetSocketName(data);
				break;
			case DebugEventType.C2S_StepInResponse:
				Recv_C2S_HitBreakPoint(data);
				break;
			case DebugEventType.C2S_StepOutResponse:
				Recv_C2S_HitBreakPoint(data);
				break;
			case DebugEventType.C2S_GetBreakPoints:
				Recv_C2S_GetBreakPoints(data);
				break;
			}
		}

		protected void Recv_C2S_SetSocketName(JToken dataToken)
		{
			var t = new ThreadInfo
			{
				sid = Id,
				version = dataToken["version"].ToString(),
				desc = dataToken["desc"].ToString(),
				addr = dataToken["addr"].ToString().Split(':')[1],
			};

			debugCallback?.OnClientAttach(t);

			// The handshake ends by sending the breakpoints and the run command.
			Send_S2C_Run();
		}

		protected void Recv_C2S_LuaPrint(JToken dataToken)
		{
			string msg = DebuggerConvert.DecodeBase64(dataToken["msg"].ToString());
			int t = dataToken["type"].ToObject<int>();
			debugCallback?.OnClientSendMsg(Id, t, msg);
		}

		protected void Recv_C2S_HitBreakPoint(JToken dataToken)
		{
			var info = new HitBreakPointInfo
			{
				sId = Id,
				stacks = dataToken["stack"].ToObject<List<StackInfo>>(),
				ElaspedTime = dataToken["elasped"].ToObject<double>(),
			};
			debugCallback?.OnHitBreakPoint(info);
			// Every stop asks for the locals of frame 0, the top of the stack.
			Send_S2C_ReqVer(0);
		}

		protected void Recv_C2S_ReqVar(JToken dataToken)
		{
			try {
				var varInfo = dataToken.ToObject<ResponseVariableInfos>();
				// A watch reply is handled as one complete message. Other replies collect until
				// IsComplete is 1.
				if (varInfo.Type == (int)VariableReqType.reqWatchInfo) {
					varDict.Clear();
					TranslateVariable(varInfo, varDict);
					debugCallback?.OnUpdateVars((int)VariableReqType.reqWatchInfo, varDict);
					varDict.Clear();
				} else {
					TranslateVariable(varInfo, varDict);
					if (varInfo.IsComplete == 1) {
						debugCallback?.OnUpdateVars(varInfo.Type, varDict);
						varDict.Clear();
					}
				}
			} catch {
			}
		}

		protected void Recv_C2S_GetBreakPoints(JToken dataToken)
		{
			// A request for breakpoints is answered with Continue, which sends the breakpoints
			// first.
			Send_S2C_Continue();
		}

		#endregion

		#region - Send package -
		public void Send_S2C_Run()
		{
			Send_S2C_SetBreakPoints(false);
			string strSend = "{}";

			SendPackage(DebugEventType.S2C_RUN, strSend);
		}

		public void Send_S2C_Continue()
		{
			Send_S2C_SetBreakPoints(true); // set new breakpoint,if modified
			string strSend = "{}";

			SendPackage(DebugEventType.S2C_Continue, strSend);
		}

		public void Send_S2C_NextRequest()
		{
			Send_S2C_SetBreakPoints(true); // set new breakpoint,if modified
			string strSend = "{}";

			SendPackage(DebugEventType.S2C_NextRequest, strSend);
		}

		public void Send_S2C_StepInRequest()
		{
			Send_S2C_SetBreakPoints(true); // set new breakpoint,if modified
			string strSend = "{}";

			SendPackage(DebugEventType.S2C_StepInRequest, strSend);
		}

		public void Send_S2C_StepOutRequest()
		{
			Send_S2C_SetBreakPoints(true); // set new breakpoint,if modified
			string strSend = "{}";

			SendPackage(DebugEventType.S2C_StepOutRequest, strSend);
		}

		public void Send_S2C_Stop()
		{
			// Clearing all breakpoints before running lets the client go on without stopping
			// again.
			var emptyBp = new BreakPointInfo();
			string strSend1 = JsonConvert.SerializeObject(emptyBp);
			SendPackage(DebugEventType.S2C_SetBreakPoints, strSend1);
			SendPackage(DebugEventType.S2C_RUN, "{}");
		}

		public void Send_S2C_ReqVer(int level)
		{
			var reqVar = new Send_ReqVar()
			{
				frameId = level,
				type = (int)VariableReqType.reqLocals,
			};
			string strSend = JsonConvert.SerializeObject(reqVar);
			SendPackage(DebugEventType.S2C_ReqVar, strSend);
		}

		public void Send_S2C_ReqVer(int level, string key)
		{
			var reqVar = new Send_ReqVar()
			{
				frameId = level,
				type = (int)VariableReqType.reqWatchInfo,
				key = key,
			};
			string strSend = JsonConvert.SerializeObject(reqVar);
			SendPackage(DebugEventType.S2C_ReqVar, strSend);
		}

		public void Send_S2C_ReqVer(int level, string key, string value)
		{
			var reqVar = new Send_ReqVar()
			{
				frameId = level,
				type = (int)VariableReqType.reqWatchVarOne,
				key = key,
				value = value,
			};
			string strSend = JsonConvert.SerializeObject(reqVar);
			SendPackage(DebugEventType.S2C_ReqVar, strSend);
		}

		public void Send_S2C_SetBreakPoints(bool checkUpdate)
		{
			bool modified = false;
			// Without a callback, info stays null and modified stays false.
			BreakPointInfo info = debugCallback?.OnGetBreakPointInfo(out modified);
			if (checkUpdate) {
				if (modified == false)
					return;
			}

			string strSend = JsonConvert.SerializeObject(info);
			SendPackage(DebugEventType.S2C_SetBreakPoints, strSend);
		}
		#endregion

		#region - Other Function -
		protected void SendPackage(DebugEventType type, string data)
		{
			try {
				// data is inserted raw, so it must already be valid JSON. Outgoing packages end in
				// CRLF, not in the receive separator.
				string strSend = "{\"event\": " + (int)type + ", \"data\" : " + data + " }" +
					"\r\n";
				var sendBuff = Encoding.GetEncoding("utf-8").GetBytes(strSend);
				SendAsync(sendBuff);
			} catch (Exception ex) {
				debugCallback?.OnClientError(Id, "Send buffer error", ex.ToString());
			}
		}

		private void TranslateVariable(ResponseVariableInfos infos, Dictionary<string, ResponseVariableInfo> dict)
		{
			foreach (var item in infos.Vars) {
				if (item == null)
					continue;
				if (string.IsNullOrWhiteSpace(item.Name))
					continue;
				string key;
				int iKey;
				// Integer names, which are array-style table keys, become bracketed. For example,
				// "3" becomes "[3]" and "x" stays "x".
				if (int.TryParse(item.Name, out iKey)) {
					key = "[" + iKey + "]";
				} else {
					key = item.Name;
				}

				string val = DebuggerConvert.DecodeBase64(item.ValueStr);
				if (val != null) {
					item.ValueStr = val;
					// A later variable with the same key overwrites the earlier one.
					dict[key] = item;
					switch (item.ValueType) {
					case "number":
					case "boolean":
						break;
					case "string":
						// String values are quoted for display, for example abc becomes "abc".
						dict[key].ValueStr = '\"' + val + '\"';
						break;
					case "table":
					case "function":
						break;
					default:
						break;
					}
					if (item.Children != null &&
						item.Children.Count > 0) {

						foreach (var child in item.Children) {
							// Child names stay as sent; only their values are decoded.
							DecodeValue(child);
						}
					}
				}
			}
		}

		/// <summary>
		/// Decodes a variable's value in place, then does the same for all of its children
		/// recursively.
		/// </summary>
		private void DecodeValue(ResponseVariableInfo info)
		{
			string val = DebuggerConvert.DecodeBase64(info.ValueStr);
			if (val != null) {
				info.ValueStr = val;
			}

			if (info.Children != null &&
				info.Children.Count > 0) {
				foreach (var child in info.Children) {
					DecodeValue(child);
				}
			}
		}
		#endregion
	}
}
