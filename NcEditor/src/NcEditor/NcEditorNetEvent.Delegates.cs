/*
 * Declares the callback signatures for editor notifications: new, open, save and import of files;
 * edit actions; the popup menu; selection; title updates; logging; closing WPF dialogs; switching
 * online mode; and WPF notify messages. File paths and messages arrive as managed strings, and
 * counts, hints and modes as ints.
 */
using System;
namespace NcEditor
{
	public class NcEditorNetEvent
	{
		/// <summary>
		/// The body is empty, so a call has no effect of its own.
		/// </summary>
		public static void InitNcEditorNetEvent() { }

		#region File Delegate
		public delegate void PreNewFileDelegate();
		public delegate void PostNewFileDelegate();

		public delegate void PreOpenFileDelegate(String lpFilePath, int nFileType);
		public delegate void PostOpenFileDelegate(String lpFilePath, int nFileType);

		public delegate void PreSaveFileDelegate(String lpFilePath);
		public delegate void PostSaveFileDelegate(String lpFilePath);

		public delegate void PostAsynSaveFileDelegate(int nSaveType);

		public delegate void PreImportFileDelegate();
		public delegate void PostImportFileDelegate(String lpFileName);
		#endregion

		#region Edit Delegate
		public delegate void ActionPostDoDelegate(int nHintId);
		public delegate void AddPartActionPostDoDelegate(String lpFilePath);
		public delegate void AddAdobeActionPostDoDelegate(int nCount);
		public delegate void EditPartPostDoDelegate(int nHintType, int nOp);
		public delegate void TubeParamChangedDelegate();
		#endregion

		#region Popup Delegate
		/// <summary>
		/// Only the popup, log and online-mode callbacks return bool, and their Raise wrappers turn
		/// that into 1 or 0.
		/// </summary>
		public delegate bool PopupMenuDelegate();
		#endregion
		
		#region Select Delegate
		public delegate void CadSelectedDelegate(int nSelectCount);
		#endregion
		
		#region MainFrm Delegate
		public delegate void UpdateTitleDelegate(String lpTitle);
		#endregion
		
		#region Libary Delegate
		public delegate bool LogMsgDelegate(int nLogLevel, String lpBuf);
		/// <summary>
		/// The int names which WPF dialog is being closed.
		/// </summary>
		public delegate void  CloseWPFDialogDelegate(int nWPFType);
		public delegate bool  SwitchOnlineModeDelegate(int nOnlineMode);
		#endregion

		#region WPF Notify
		public delegate void WPFNotifyDelegate(String lpMsg);
		#endregion
	}
}
