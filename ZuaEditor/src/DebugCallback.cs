/*
 * Receives debugger events from network sessions and applies them to shared editor state: attached
 * threads, the current and queued break hits, and local and watch variables. Most handlers marshal
 * onto the WPF dispatcher, so the lists are touched on the UI thread, and each handler then
 * refreshes the debugger pads. OnGetBreakPointInfo builds the breakpoint list that sessions send
 * to clients. OnUpdateVars runs on the caller's thread, without the dispatcher.
 */
using ICSharpCode.SharpDevelop;
using ICSharpCode.SharpDevelop.Editor.Bookmarks;
using System;
using System.Collections.Generic;
using System.Windows;
using ZuaTools;

namespace ZuaEditor
{
	internal class DebugCallback : IDebugCallback
	{
		/// <summary>
		/// Break hit currently shown; while it is set, later hits go to hitQueue instead of
		/// replacing it.
		/// </summary>
		internal HitBreakPointInfo curInfo = null;
		internal List<ThreadInfo> lbThreads = new List<ThreadInfo>();
		internal Queue<HitBreakPointInfo> hitQueue = new Queue<HitBreakPointInfo>();
		internal Dictionary<string, ResponseVariableInfo> localVars = new Dictionary<string, ResponseVariableInfo>();
		internal Dictionary<string, ResponseVariableInfo> watchVars = new Dictionary<string, ResponseVariableInfo>();

		internal DebugCallback()
		{
		}

		#region - Watch Variables -
		void ClearWatchVar()
		{
			watchVars.Clear();
		}

		internal void RemoveWatchVar(string name)
		{
			if (watchVars.ContainsKey(name))
				watchVars.Remove(name);
		}
		#endregion

		#region IDebugCallback Members

		public void OnClientAttach(ThreadInfo threadInfo)
		{
			Application.Current.Dispatcher.Invoke(new Action(delegate
			{
				// A thread whose sid is already listed is not added again.
				var findResult = lbThreads.Find(o => o.sid == threadInfo.sid);
				if (findResult == null)
					lbThreads.Add(threadInfo);
				LuaDebuggerService.RefreshPads();
			}));
		}

		public void OnClientDetach(Guid sid)
		{
			Application.Current.Dispatcher.Invoke(new Action(delegate
			{
				// Only the first entry with a matching sid is removed; the loop breaks right away,
				// so changing the list while enumerating it does not throw.
				foreach (var item in lbThreads) {
					if (item.sid == sid) {
						lbThreads.Remove(item);
						break;
					}
				}

				// Detaches the whole debugger when the debugged process is gone or no client
				// threads remain.
				if (LuaDebuggerService.Instance.process == null ||
					LuaDebuggerService.Instance.process?.HasExited == true ||
					lbThreads.Count == 0) {

					LuaDebuggerService.Instance.Detach();
				}

				// Clearing curInfo lets the next hit become current instead of being queued.
				curInfo = null;
				LuaDebuggerService.RefreshPads();
				LuaDebuggerService.Instance.RemoveCurrentLineMarker();
			}));
		}

		public void OnClientSendMsg(Guid sid, int type, string msg)
		{
		}

		public BreakPointInfo OnGetBreakPointInfo(out bool modified)
		{
			BreakPointInfo bpInfo = new BreakPointInfo();
			IReadOnlyCollection<SDBookmark> bookmarks = null;
			// Invoke is synchronous, so bpInfo is fully built when it is returned to the network
			// thread. Bookmarks are read on the UI thread.
			Application.Current.Dispatcher.Invoke(new Action(() =>
			{
				bookmarks = SD.BookmarkManager.Bookmarks;
				foreach (var bookmark in bookmarks) {
					// Skips the current-line marker and disabled breakpoints. Other bookmark kinds
					// still count as break lines.
					if (bookmark is CurrentLineBookmark)
						continue;
					BreakpointBookmark br = bookmark as BreakpointBookmark;
					if (br != null) {
						if (br.IsEnabled == false)
							continue;
					}

					// One entry per file: the lines of its break points go into it.
					BreakPointInFile find = bpInfo.Find(o => o.fileName == (string)bookmark.FileName);
					if (find == null) {
						find = new BreakPointInFile()
						{
							fileName = (string)bookmark.FileName
						};
						bpInfo.Add(find);
					}

					// Duplicate lines collapse. For example, bookmarks at a.lua:5, a.lua:5 and
					// b.lua:3 yield [{a.lua,[5]},{b.lua,[3]}].
					BreakPointInLine bpline = find.breakDatas.Find(o => o.line == bookmark.LineNumber);
					if (bpline == null) {
						bpline = new BreakPointInLine()
						{
							line = bookmark.LineNumber
						};
						find.breakDatas.Add(bpline);
					}
				}
			}));

			// Always reports modified, so Send_S2C_SetBreakPoints(true) always sends the list.
			modified = true;
			return bpInfo;
		}

		public void OnHitBreakPoint(HitBreakPointInfo hitBpInfo)
		{
			Application.Current.Dispatcher.Invoke(new Action(delegate
			{
				if (curInfo != null) {
					hitQueue.Enqueue(hitBpInfo);
				} else {
					curInfo = hitBpInfo;
					LuaDebuggerService.CurrentBreakPoint = hitBpInfo;
				}

				if (hitBpInfo.stacks.Count > 0) {
					// The marker jumps to the top frame of LuaDebuggerService.CurrentBreakPoint,
					// which is set here only when no hit was current.
					StackInfo topStack = (LuaDebuggerService.CurrentBreakPoint.stacks[0]);
					LuaDebuggerService.CurrentStack = topStack;

					LuaDebuggerService.Instance.RemoveCurrentLineMarker();
					LuaDebuggerService.Instance.JumpToCurrentLine(topStack.src, topStack.currentline);
					LuaDebuggerService.RefreshPads();
				}

			}));
		}

		public void OnClientError(Guid sid, string error, string detail)
		{
			// BeginInvoke keeps the network thread from blocking while the message box is open.
			Application.Current.Dispatcher.BeginInvoke(new Action(delegate
			{
				MessageBox.Show(detail, error);
			}));
		}

		public void OnUpdateVars(int type, Dictionary<string, ResponseVariableInfo> varDict)
		{
			// Watch responses merge into watchVars and keep entries that are absent from the
			// response.
			if (type == (int)VariableReqType.reqWatchInfo ||
				type == (int)VariableReqType.reqWatchVarOne) {

				foreach (var item in varDict) {
					if (watchVars.ContainsKey(item.Key))
						watchVars[item.Key] = item.Value;
					else
						watchVars.Add(item.Key, item.Value);
				}
			} else {
				// Local
				localVars.Clear();
				// Locals replace localVars completely and are also merged into watchVars.
				foreach (var item in varDict) {
					localVars.Add(item.Key, item.Value);
					if (watchVars.ContainsKey(item.Key))
						watchVars[item.Key] = item.Value;
					else
						watchVars.Add(item.Key, item.Value);

					// A table that arrived with no children triggers a watch request, so its
					// contents arrive later as a watch response.
					if (item.Value.ValueType == "table" &&
						item.Value.Children.Count == 0) {
						LuaDebuggerService.Instance.SetWatchVar(item.Key, null); // request watch info 
					}
				}
			}
		}

		public void NotifyChanged()
		{
			LuaDebuggerService.RefreshPads();
		}
		#endregion
	}
}
