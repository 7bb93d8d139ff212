internal partial class Module1
{
	#region File events

	/// <summary>
	/// Each Raise method unpacks a message-style pair (wParam_, lParam_) and forwards it to the
	/// matching static On… method of NcEditorNetEvent. Most handlers accept both parameters even
	/// when they ignore them, so they share one shape.
	/// </summary>
	internal static void RaisePreNewFile(uint wParam_, int lParam_)
	{
		NcEditor.NcEditorNetEvent.OnPreNewFile();
	}

	internal static void RaisePostNewFile(uint wParam_, int lParam_)
	{
		NcEditor.NcEditorNetEvent.OnPostNewFile();
	}

	internal static unsafe void RaisePreOpenFile(uint wParam_, int lParam_)
	{
		// wParam_ is read as the address of a null-terminated UTF-16 string, which is copied into
		// a managed string. lParam_ passes through as the file type.
		NcEditor.NcEditorNetEvent.OnPreOpenFile(new string((char*)wParam_), lParam_);
	}

	internal static unsafe void RaisePostOpenFile(uint wParam_, int lParam_)
	{
		NcEditor.NcEditorNetEvent.OnPostOpenFile(new string((char*)wParam_), lParam_);
	}

	internal static unsafe void RaisePreSaveFile(uint wParam_, int lParam_)
	{
		NcEditor.NcEditorNetEvent.OnPreSaveFile(new string((char*)wParam_));
	}

	internal static unsafe void RaisePostSaveFile(uint wParam_, int lParam_)
	{
		NcEditor.NcEditorNetEvent.OnPostSaveFile(new string((char*)wParam_));
	}

	internal static void RaisePostAsyncSaveFile(uint wParam_, int lParam_)
	{
		// The cast is unchecked by default, so a wParam_ above int.MaxValue becomes negative
		// rather than throwing.
		NcEditor.NcEditorNetEvent.OnPostAsynSaveFile((int)wParam_);
	}

	internal static void RaisePreImportFile(uint wParam_, int lParam_)
	{
		NcEditor.NcEditorNetEvent.OnPreImportFile();
	}

	internal static unsafe void RaisePostImportFile(uint wParam_, int lParam_)
	{
		NcEditor.NcEditorNetEvent.OnPostImportFile(new string((char*)wParam_));
	}

	#endregion

	#region Edit events

	internal static void RaiseActionPostDo(uint wParam_, int lParam_)
	{
		NcEditor.NcEditorNetEvent.OnActionPostDo((int)wParam_);
	}

	internal static unsafe void RaiseAddPartActionPostDo(uint wParam_, int lParam_)
	{
		NcEditor.NcEditorNetEvent.OnAddPartActionPostDo(new string((char*)wParam_));
	}

	internal static void RaiseAddAdobeActionPostDo(uint wParam_, int lParam_)
	{
		NcEditor.NcEditorNetEvent.OnAddAdobeActionPostDo((int)wParam_);
	}

	internal static void RaiseEditPartPostDo(uint wParam_, int lParam_)
	{
		// Both halves are used here: wParam_ becomes the hint type and lParam_ the operation.
		NcEditor.NcEditorNetEvent.OnEditPartPostDo((int)wParam_, lParam_);
	}

	internal static void RaiseTubeParamChanged(uint wParam_, int lParam_)
	{
		NcEditor.NcEditorNetEvent.OnTubeParamChanged();
	}

	#endregion

	#region Popup, select and frame events

	internal static int RaisePopupMenu(uint wParam_, int lParam_)
	{
		// The handler's bool is mapped to 1 or 0 so the native caller gets an integer result.
		return NcEditor.NcEditorNetEvent.OnPopupMenu() ? 1 : 0;
	}

	internal static void RaiseCadSelected(uint wParam_, int lParam_)
	{
		NcEditor.NcEditorNetEvent.OnCadSelected((int)wParam_);
	}

	/// <summary>
	/// This handler takes a pointer instead of a wParam/lParam pair. It reinterprets the pointer as
	/// an AtlString and copies the characters from GetStringBuffer.
	/// </summary>
	internal static unsafe void RaiseUpdateTitle(ATL.CommandTarget* strTitle_)
	{
		NcEditor.NcEditorNetEvent.OnUpdateTitle(new string(GetStringBuffer((ATL.AtlString*)strTitle_)));
	}

	#endregion

	#region Library events

	internal static unsafe int RaiseLogMessage(uint wParam_, int lParam_)
	{
		// The roles are swapped compared with the file events: wParam_ holds the log level and
		// lParam_ holds the text address.
		return NcEditor.NcEditorNetEvent.OnLogMsg((int)wParam_, new string((char*)lParam_)) ? 1 : 0;
	}

	internal static int RaiseCloseWpfDialog(uint wParam_, int lParam_)
	{
		NcEditor.NcEditorNetEvent.OnCloseWPFDialog((int)wParam_);
		// The result is 1 whatever the handler does, because OnCloseWPFDialog returns nothing.
		return 1;
	}

	internal static int RaiseSwitchOnlineMode(uint wParam_, int lParam_)
	{
		return NcEditor.NcEditorNetEvent.OnSwitchOnlineMode((int)wParam_) ? 1 : 0;
	}

	#endregion

	#region Notify events

	internal static unsafe void RaiseNotifyMessage(uint wParam_, int lParam_)
	{
		NcEditor.NcEditorNetEvent.OnNotifyMessageEvent(new string((char*)wParam_));
	}

	/// <summary>
	/// This has the same body as RaiseNotifyMessage, so both routes end in OnNotifyMessageEvent.
	/// </summary>
	internal static unsafe void RaiseNotifyMessageAlt(uint wParam_, int lParam_)
	{
		NcEditor.NcEditorNetEvent.OnNotifyMessageEvent(new string((char*)wParam_));
	}

	#endregion
}
