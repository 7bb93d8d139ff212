/*
 * Static event hub through which file lifecycle, editing actions, work offsets, dialogs, logging
 * and UI messages are announced to subscribers. Each On* method checks whether its static event
 * has a subscriber and, if so, invokes it synchronously on the caller's thread with the arguments
 * unchanged. With no subscriber, the void raisers do nothing, the bool raisers return false and
 * the string raiser returns null. Because the events are static, subscriptions are shared across
 * the whole process and stay until a handler removes itself.
 */
using System.Runtime.InteropServices;

namespace NcEditor
{
    public class NcEditorNetEvent
    {
        /// <summary>
        /// Parameterless pre/post notifications like this one carry no data, so subscribers must
        /// read any needed state from elsewhere at the moment the event fires.
        /// </summary>
        public delegate void PreNewFileEventHandler();
        public delegate void PostNewFileEventHandler();
        public delegate void PreOpenFileEventHandler(string filePath_, int nFileState_);
        public delegate void PostOpenFileEventHandler(string filePath_, int nFileState_);
        public delegate void PreImportFileEventHandler();
        public delegate void PostImportFileEventHandler(string filePath_);
        public delegate void PostSaveFileEventHandler(string filePath_);
        public delegate void PostAsynSaveFileEventHandler(int status_);
        public delegate void PreSaveFileEventHandler(string filePath_);
        public delegate void UpdateTitleEventHandler(string strTitle_);
        public delegate void ActionPreDoEventHandler(int nActionType_);
        public delegate void AddPartActionPostDoEventHandler(string strParam_);
        public delegate void AddAdobeActionPostDoEventHandler(int nAdobeId_);
        public delegate void EditPartPostDoEventHandler(int nEditMode_, int nEditId_);
        /// <summary>
        /// MarshalAs U1 on the return makes the bool cross as a single byte when the delegate is
        /// marshaled to a native function pointer, instead of the default four-byte Win32 BOOL; the
        /// same attribute is repeated on every bool-returning delegate here.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public delegate bool PreSetWorkOffsetEventHandler(int type_, double x_, double y_, double z_);
        [return: MarshalAs(UnmanagedType.U1)]
        public delegate bool OffsetOriginNotifyEventHandler(double x_, double y_);
        public delegate void TubeParamChangedEventHandler();
        [return: MarshalAs(UnmanagedType.U1)]
        public delegate bool PopupMenuEventHandler();
        [return: MarshalAs(UnmanagedType.U1)]
        public delegate bool CadSelectedEventHandler(int nNum_);
        [return: MarshalAs(UnmanagedType.U1)]
        public delegate bool SendMsgToUIEventHandler(string strMsg_, System.ValueType lParam_);
        [return: MarshalAs(UnmanagedType.U1)]
        public delegate bool LogMsgEventHandler(int nlogLevel_, string strMsg_);
        /// <summary>
        /// hWnd is a boxed ValueType rather than a typed handle, so subscribers have to unbox it to
        /// whatever handle type the raiser supplied.
        /// </summary>
        public delegate void ShowWPFDialogEventHandler(int EditMode, int DialogID, System.ValueType hWnd);
        public delegate void CloseWPFDialogEventHandler(int DialogID);
        [return: MarshalAs(UnmanagedType.U1)]
        public delegate bool SwitchOnlineModeEventHandler(int OnlineMode);
        public delegate void NotifyMessageEventHandler(string strMsg_);
        public delegate void MouseStateChangeEventHandler(string strState_);
        /// <summary>
        /// RequestUIMessageEventHandler is the only delegate here that returns a string, letting a
        /// subscriber answer a request rather than just receive a notice.
        /// </summary>
        public delegate string RequestUIMessageEventHandler(string strMsg_);

        public static event PreNewFileEventHandler PreNewFileEvent ;
        /// <summary>
        /// The null check is what keeps raising an event with no subscribers from throwing a
        /// NullReferenceException; the same pattern guards every raiser below.
        /// </summary>
        public static void OnPreNewFile()
        {
            if (PreNewFileEvent != null)
            {
                PreNewFileEvent(); }
        }
    
        
        public static event PostNewFileEventHandler PostNewFileEvent ;
        public static void OnPostNewFile()
        {
            if (PostNewFileEvent != null)
            {
                PostNewFileEvent(); }
        }
        
        
        public static event PreOpenFileEventHandler PreOpenFileEvent ;
        /// <summary>
        /// nFileState_ is forwarded untouched; its meaning is fixed by whoever calls this raiser,
        /// not by this class.
        /// </summary>
        public static void OnPreOpenFile(string filePath_,int nFileState_)
        {
            if (PreOpenFileEvent != null)
            {
                PreOpenFileEvent(filePath_, nFileState_); }
        }
        
        public static event PostOpenFileEventHandler PostOpenFileEvent ;
        public static void OnPostOpenFile(string filePath_,int nFileState_)
        {
            if (PostOpenFileEvent != null)
            {
                PostOpenFileEvent(filePath_, nFileState_); }
        }

        public static event PreImportFileEventHandler PreImportFileEvent ;
        public static void OnPreImportFile()
        {
            if (PreImportFileEvent != null)
            {
                PreImportFileEvent(); }
        }

        public static event PostImportFileEventHandler PostImportFileEvent ;
        public static void OnPostImportFile(string filePath_)
        {
            if (PostImportFileEvent != null)
            {
                PostImportFileEvent(filePath_); }
        }

        public static event PostSaveFileEventHandler PostSaveFileEvent ;
        public static void OnPostSaveFile(string filePath_)
        {
            if (PostSaveFileEvent != null)
            {
                PostSaveFileEvent(filePath_); }
        }

        /// <summary>
        /// status_ is passed through as a raw int, so handlers must interpret the status values
        /// themselves.
        /// </summary>
        public static event PostAsynSaveFileEventHandler PostAsynSaveFileEvent ;
        public static void OnPostAsynSaveFile(int status_)
        {
            if (PostAsynSaveFileEvent != null)
            {
                PostAsynSaveFileEvent(status_); }
        }

        public static event PreSaveFileEventHandler PreSaveFileEvent ;
        public static void OnPreSaveFile(string filePath_)
        {
            if (PreSaveFileEvent != null)
            {
                PreSaveFileEvent(filePath_); }
        }

        public static event UpdateTitleEventHandler UpdateTitleEvent ;
        public static void OnUpdateTitle(string strTitle_)
        {
            if (UpdateTitleEvent != null)
            {
                UpdateTitleEvent(strTitle_); }
        }

        /// <summary>
        /// ActionPostDoEvent is declared with the ActionPreDoEventHandler delegate type, so its
        /// handlers take that delegate's single int action type, which OnActionPostDo forwards
        /// as-is.
        /// </summary>
        public static event ActionPreDoEventHandler ActionPostDoEvent ;
        public static void OnActionPostDo(int nActionType_)
        {
            if (ActionPostDoEvent != null)
            {
                ActionPostDoEvent(nActionType_); }
        }

        public static event AddPartActionPostDoEventHandler AddPartActionPostDoEvent ;
        public static void OnAddPartActionPostDo(string strParam_)
        {
            if (AddPartActionPostDoEvent != null)
            {
                AddPartActionPostDoEvent(strParam_); }
        }

        public static event AddAdobeActionPostDoEventHandler AddAdobeActionPostDoEvent ;
        public static void OnAddAdobeActionPostDo(int nAdobeId_)
        {
            if (AddAdobeActionPostDoEvent != null)
            {
                AddAdobeActionPostDoEvent(nAdobeId_); }
        }

        public static event EditPartPostDoEventHandler EditPartPostDoEvent ;
        public static void OnEditPartPostDo(int nEditMode_, int nEditId_)
        {
            if (EditPartPostDoEvent != null)
            {
                EditPartPostDoEvent(nEditMode_, nEditId_); }
        }

        /// <summary>
        /// When several handlers are attached, invoking the multicast delegate runs all of them in
        /// subscription order but returns only the last handler's result; with handlers returning
        /// true then false, OnPreSetWorkOffset returns false.
        /// </summary>
        public static event PreSetWorkOffsetEventHandler PreSetWorkOffsetEvent ;
        /// <summary>
        /// Returning false when nobody is subscribed means a caller cannot tell "no listener" apart
        /// from a listener that answered false.
        /// </summary>
        public static bool OnPreSetWorkOffset(int type_, double x_, double y_,double z_)
        {
            if (PreSetWorkOffsetEvent != null)
            {
                return PreSetWorkOffsetEvent(type_, x_, y_, z_); }
            else
                return false;
        }

        public static event OffsetOriginNotifyEventHandler OffsetOriginNotifyEvent ;
        /// <summary>
        /// Same bool contract as OnPreSetWorkOffset: false with no subscriber, otherwise the last
        /// attached handler's answer for the x_ and y_ origin values.
        /// </summary>
        public static bool OnOffsetOriginNotify(double x_, double y_)
        {
            if (OffsetOriginNotifyEvent != null)
            {
                return OffsetOriginNotifyEvent(x_, y_); }
            else
                return false;
        }

        public static event TubeParamChangedEventHandler TubeParamChangedEvent ;
        public static void OnTubeParamChanged()
        {
            if (TubeParamChangedEvent != null)
            {
                TubeParamChangedEvent(); }
        }

        public static event PopupMenuEventHandler PopupMenuEvent ;
        /// <summary>
        /// The result depends entirely on the subscriber; false is returned when no handler is
        /// attached.
        /// </summary>
        public static  bool OnPopupMenu()
        {
            if(PopupMenuEvent != null)
            {
                return PopupMenuEvent();
            }
            else
            return false;
        }

        public static event CadSelectedEventHandler CadSelectedEvent ;
        /// <summary>
        /// nNum_ is forwarded to the handler, and the last handler's bool is what the caller
        /// receives.
        /// </summary>
        public static  bool OnCadSelected(int nNum_)
        {
            if(CadSelectedEvent != null)
            {
                return CadSelectedEvent(nNum_);
            }
            else{
                return false;
            }
        }

        public static event SendMsgToUIEventHandler SendMsgToUIEvent ;
        /// <summary>
        /// Returns false both when no handler exists and when the last handler reports false, so
        /// false alone does not prove the message was ignored.
        /// </summary>
        public static  bool OnSendMsgToUI(string strMsg_, System.ValueType lParam_)
        {
            if (SendMsgToUIEvent != null)
            {
                return SendMsgToUIEvent(strMsg_, lParam_);
            }
            return false;
        }

        public static event LogMsgEventHandler LogMsgEvent ;
        /// <summary>
        /// Logging goes only to subscribers: with no handler attached the message is dropped and
        /// false is returned.
        /// </summary>
        public static  bool OnLogMsg(int nlogLevel_, string strMsg_)
        {
            if (LogMsgEvent != null)
            {
                return LogMsgEvent(nlogLevel_, strMsg_);
            }
            return false;
        }


        /// <summary>
        /// The event is named ShowDiaogEvent while its raiser is OnShowWPFDialog, so subscribers
        /// must attach to ShowDiaogEvent for OnShowWPFDialog to reach them.
        /// </summary>
        public static event ShowWPFDialogEventHandler ShowDiaogEvent ;
        public static void OnShowWPFDialog(int EditMode, int DialogID, System.ValueType hWnd)
        {
            if (ShowDiaogEvent != null)
            {
                ShowDiaogEvent(EditMode, DialogID, hWnd);
            }
        }

        /// <summary>
        /// CloseDiaogEvent pairs with ShowDiaogEvent through the shared DialogID value, which is
        /// passed through unchanged.
        /// </summary>
        public static event CloseWPFDialogEventHandler CloseDiaogEvent ;
        public static void OnCloseWPFDialog(int DialogID)
        {
            if (CloseDiaogEvent != null)
            {
                CloseDiaogEvent(DialogID);
            }
        }

        public static event SwitchOnlineModeEventHandler SwitchOnlineModeEvent ;
        /// <summary>
        /// The bool result comes from the last attached handler, and is false when none is
        /// attached.
        /// </summary>
        public static  bool OnSwitchOnlineMode(int OnlineMode)
        {
            if (SwitchOnlineModeEvent != null)
            {
                return SwitchOnlineModeEvent(OnlineMode);
            }
            return false;
        }

        public static event NotifyMessageEventHandler NotifyMessageEvent ;
        /// <summary>
        /// Void notification: the message reaches every subscriber and nothing is reported back to
        /// the caller.
        /// </summary>
        public static void OnNotifyMessageEvent(string strMsg_)
        {
            if (NotifyMessageEvent!=null)
            {
                NotifyMessageEvent(strMsg_); }
        }

        public static event MouseStateChangeEventHandler MouseStateChangeEvent ;
        /// <summary>
        /// strState_ is passed along as text, so the set of state values is agreed between the
        /// caller and the subscribers.
        /// </summary>
        public static void OnMouseStateChange(string strState_)
        {
            if (MouseStateChangeEvent != null) { MouseStateChangeEvent(strState_); }
        }

        public static event RequestUIMessageEventHandler RequestUIMessageEvent ;
        /// <summary>
        /// Returns null when no handler is attached; with several handlers, every handler runs but
        /// only the last one's string reaches the caller, so earlier replies are lost.
        /// </summary>
        public static string OnRequestUIMessageEvent(string strMsg_)
        {
            if (RequestUIMessageEvent != null) { return RequestUIMessageEvent(strMsg_); }
            else { return null; }
        }

    }


}
