using System;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Text;
using System.Windows.Controls;
using ICSharpCode.Core;
using ICSharpCode.SharpDevelop;
using ICSharpCode.SharpDevelop.Editor.Bookmarks;
using ICSharpCode.SharpDevelop.Workbench;
using NcConfig;
using NetCoreServer;
using ZuaEditor;

namespace ZuaTools
{
	/// <summary>
	/// The Lua debugger of the workbench: a TCP server on 127.0.0.1 (port from the add-in path
	/// /NcConfig/Workbench/LuaDebugger, "Port") to which each Lua thread of the running program
	/// connects with LuaDebug.lua; one DebugSession per thread. It keeps the current break point
	/// and stack, marks the current line, and drives the debug pad.
	/// </summary>
	public class LuaDebuggerService
	{
		public const string SettingsPath = "/NcConfig/Workbench/LuaDebugger";
		public const int DefaultPort = 8172;

		private static LuaDebuggerService instance;
		private DebugServer server;
		private CurrentLineBookmark currentLine;

		public static LuaDebuggerService Instance
		{
			get { return instance ?? (instance = new LuaDebuggerService()); }
		}

		internal readonly DebugCallback Callback = new DebugCallback();

		/// <summary>The debugged program's process, when it runs here.</summary>
		public Process process;

		public static HitBreakPointInfo CurrentBreakPoint { get; set; }

		public static StackInfo CurrentStack { get; set; }

		/// <summary>Raised when the debug state changed and the pads show it anew.</summary>
		public static event EventHandler PadsChanged;

		public bool IsAttached { get { return server != null; } }

		public int Port { get { return server != null ? server.Port : 0; } }

		public static void RefreshPads()
		{
			PadsChanged?.Invoke(Instance, EventArgs.Empty);
		}

		/// <summary>Starts listening for the program's Lua threads; port 0 takes the setting.</summary>
		public void Attach(int port = 0)
		{
			if (server != null) return;
			if (port == 0)
			{
				port = DefaultPort;
				foreach (var text in AddInTree.BuildItems<string>(SettingsPath, "Port", false))
				{
					int p;
					if (int.TryParse(text, out p)) port = p;
				}
			}
			process = Process.GetProcessesByName(Phoenix.Instance.AppName).FirstOrDefault();
			server = new DebugServer(IPAddress.Loopback, port, Callback);
			server.Start();
			RefreshPads();
		}

		public void Detach()
		{
			var s = server;
			server = null;
			s?.Stop();
			CurrentBreakPoint = null;
			CurrentStack = null;
			RemoveCurrentLineMarker();
			RefreshPads();
		}

		private DebugSession CurrentSession
		{
			get { return CurrentBreakPoint == null ? null : server?.FindSession(CurrentBreakPoint.sId) as DebugSession; }
		}

		/// <summary>Leaves the current break point; the next queued one (another thread's) becomes current.</summary>
		private DebugSession Resume()
		{
			DebugSession session = CurrentSession;
			RemoveCurrentLineMarker();
			Callback.curInfo = Callback.hitQueue.Count > 0 ? Callback.hitQueue.Dequeue() : null;
			CurrentBreakPoint = Callback.curInfo;
			CurrentStack = CurrentBreakPoint?.stacks?.FirstOrDefault();
			if (CurrentStack != null) JumpToCurrentLine(CurrentStack.src, CurrentStack.currentline);
			RefreshPads();
			return session;
		}

		public void Continue() { Resume()?.Send_S2C_Continue(); }
		public void StepOver() { Resume()?.Send_S2C_NextRequest(); }
		public void StepIn() { Resume()?.Send_S2C_StepInRequest(); }
		public void StepOut() { Resume()?.Send_S2C_StepOutRequest(); }

		/// <summary>Asks the current thread for a watched variable (value null), or sets it.</summary>
		public void SetWatchVar(string key, string value)
		{
			DebugSession session = CurrentSession;
			if (session == null) return;
			if (value == null) session.Send_S2C_ReqVer(0, key);
			else session.Send_S2C_ReqVer(0, key, value);
		}

		public void JumpToCurrentLine(string src, int line)
		{
			RemoveCurrentLineMarker();
			if (string.IsNullOrEmpty(src)) return;
			string file = src.TrimStart('@');
			currentLine = new CurrentLineBookmark { FileName = new FileName(file), LineNumber = line };
			SD.BookmarkManager.AddMark(currentLine);
			if (System.IO.File.Exists(file)) FileService.OpenFile(file);
		}

		public void RemoveCurrentLineMarker()
		{
			if (currentLine == null) return;
			SD.BookmarkManager.RemoveMark(currentLine);
			currentLine = null;
		}

		/// <summary>The debug state as the pad shows it: threads, current stack, locals, watches.</summary>
		public string Describe()
		{
			var sb = new StringBuilder();
			sb.AppendLine(IsAttached ? "Listening on 127.0.0.1:" + Port : "Not attached");
			sb.AppendLine("Threads:");
			foreach (var t in Callback.lbThreads) sb.AppendLine("  " + t.desc + " (" + t.version + ") " + t.addr);
			if (CurrentBreakPoint != null && CurrentBreakPoint.stacks != null)
			{
				sb.AppendLine("Stack:");
				foreach (var s in CurrentBreakPoint.stacks) sb.AppendLine("  " + s.src + ":" + s.currentline + " " + s.scoreName);
			}
			sb.AppendLine("Locals:");
			foreach (var v in Callback.localVars) sb.AppendLine("  " + v.Key + " = " + v.Value.ValueStr + " (" + v.Value.ValueType + ")");
			sb.AppendLine("Watch:");
			foreach (var v in Callback.watchVars) sb.AppendLine("  " + v.Key + " = " + v.Value.ValueStr + " (" + v.Value.ValueType + ")");
			return sb.ToString();
		}
	}

	/// <summary>The debugger's server: one DebugSession per connection; a closed one detaches its thread.</summary>
	public class DebugServer : TcpServer
	{
		private readonly IDebugCallback callback;

		public DebugServer(IPAddress address, int port, IDebugCallback callback) : base(address, port)
		{
			this.callback = callback;
		}

		protected override TcpSession CreateSession()
		{
			return new DebugSession(this, callback);
		}

		protected override void OnDisconnected(TcpSession session)
		{
			callback?.OnClientDetach(session.Id);
		}
	}

	/// <summary>The line the debugged thread stopped at.</summary>
	public class CurrentLineBookmark : SDBookmark
	{
	}

	/// <summary>The Lua debugger's pad: threads, stack, locals and watches of the current break.</summary>
	public class LuaDebugPad : AbstractPadContent
	{
		private readonly TextBox text = new TextBox { IsReadOnly = true, FontFamily = new System.Windows.Media.FontFamily("Consolas"), VerticalScrollBarVisibility = ScrollBarVisibility.Auto };

		public LuaDebugPad()
		{
			LuaDebuggerService.PadsChanged += (s, e) => text.Dispatcher.BeginInvoke(new Action(() => text.Text = LuaDebuggerService.Instance.Describe()));
			text.Text = LuaDebuggerService.Instance.Describe();
		}

		public override object Control { get { return text; } }
	}

	/// <summary>Starts the debugger and brings its pad to the front.</summary>
	public class AttachLuaDebuggerCommand : AbstractMenuCommand
	{
		public override void Run()
		{
			LuaDebuggerService.Instance.Attach();
			SD.Workbench.GetPad(typeof(LuaDebugPad))?.BringPadToFront();
		}
	}

	public class DetachLuaDebuggerCommand : AbstractMenuCommand
	{
		public override void Run() { LuaDebuggerService.Instance.Detach(); }
	}

	public class ContinueCommand : AbstractMenuCommand
	{
		public override void Run() { LuaDebuggerService.Instance.Continue(); }
	}

	public class StepOverCommand : AbstractMenuCommand
	{
		public override void Run() { LuaDebuggerService.Instance.StepOver(); }
	}

	public class StepInCommand : AbstractMenuCommand
	{
		public override void Run() { LuaDebuggerService.Instance.StepIn(); }
	}

	public class StepOutCommand : AbstractMenuCommand
	{
		public override void Run() { LuaDebuggerService.Instance.StepOut(); }
	}
}
