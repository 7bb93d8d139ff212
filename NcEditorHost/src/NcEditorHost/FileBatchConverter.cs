/*
 * Turns the editor's message-driven import and save into blocking calls, so that a list of files
 * can be converted one after another. Each step resets a ManualResetEvent, sends a message to the
 * native adapter and waits. The wait ends when a NcEditorNetEvent handler records the outcome and
 * sets the event. The constructor subscribes the handlers through Initialize, and Dispose or the
 * finalizer removes them.
 */
using System;
using System.Runtime.InteropServices;
using System.Threading;
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.LogService;

namespace NcEditorHost
{
    public class FileBatchConverter : IDisposable
    {
        #region 事件

        /// <summary>
        /// Set by the save handlers and waited on by SynSaveFileQuiet.
        /// </summary>
        private ManualResetEvent saveEvent;

        /// <summary>
        /// Set by OnPostImportFile and waited on by SynImportFileWithPath.
        /// </summary>
        private ManualResetEvent importEvent;

        #endregion

        #region 字段数据

        /// <summary>
        /// 保存文件路径
        /// </summary>
        private string FolderPath = string.Empty;

        /// <summary>
        /// 导入生成是否成功
        /// </summary>
        private bool importSuccess = true;

        /// <summary>
        /// 保存文件是否成功
        /// </summary>
        private bool saveSuccess = true;

        #endregion

        public FileBatchConverter() 
        {
            importEvent = new ManualResetEvent(false);
            saveEvent = new ManualResetEvent(false);
            Initialize();
        }

        ~FileBatchConverter()
        {
            NcEditor.NcEditorNetEvent.PostImportFileEvent -= OnPostImportFile;
            NcEditor.NcEditorNetEvent.PostSaveFileEvent -= OnPostSaveFile;
            NcEditor.NcEditorNetEvent.PostAsynSaveFileEvent -= OnPostAsynSaveFile;
        }

        /// <summary>
        /// 初始化事件数据
        /// </summary>
        public void Initialize()
        {
            // Clears any leftover signal, sets the default output folder to NceFiles on the
            // desktop and subscribes the three completion handlers.
            importEvent.Reset();
            saveEvent.Reset();
            string desktopPath = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);
            FolderPath = desktopPath + @"\NceFiles";
            NcEditor.NcEditorNetEvent.PostImportFileEvent += OnPostImportFile;
            NcEditor.NcEditorNetEvent.PostSaveFileEvent += OnPostSaveFile;
            NcEditor.NcEditorNetEvent.PostAsynSaveFileEvent += OnPostAsynSaveFile;
        }

        public void Dispose()
        {
            NcEditor.NcEditorNetEvent.PostImportFileEvent -= OnPostImportFile;
            NcEditor.NcEditorNetEvent.PostSaveFileEvent -= OnPostSaveFile;
            NcEditor.NcEditorNetEvent.PostAsynSaveFileEvent -= OnPostAsynSaveFile;
            if(importEvent!=null)
            {
                importEvent.Dispose();
            }
            if(saveEvent != null)
            {
                saveEvent.Dispose();
            }
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// A null or empty path reported by the editor counts as a failed import.
        /// </summary>
        private void OnPostImportFile(string path)
        {
            importSuccess = !string.IsNullOrEmpty(path);
            importEvent.Set();
        }

        /// <summary>
        /// Each save moves FolderPath to the saved file's directory, so the folder returned by a
        /// batch is that of the last file saved.
        /// </summary>
        private void OnPostSaveFile(string path)
        {
            FolderPath = System.IO.Path.GetDirectoryName(path);
            saveEvent.Set();
        }

        private void OnPostAsynSaveFile(int status)
        {
            // A nonzero status marks the save as failed and wakes the waiter (a good save wakes it
            // through the post-save event).
            saveSuccess = status == 0;
            if(!saveSuccess)
            {
                saveEvent.Set();
            }
        }

        /// <summary>
        /// 同步批量转换程序
        /// </summary>
        /// <param name="fileList"></param>
        /// <param name="folderPath"></param>
        /// <returns></returns>
        public bool SynBatchConvert(string[] fileList, out string folderPath,out string failPath)
        {
            // Imports and quietly saves each file in order, stopping at the first failure and
            // reporting that path in failPath. An empty list returns true with the default desktop
            // folder. An exception, for example from a null list, is logged and returns false with
            // both outputs empty.
            try
            {
                foreach (var path in fileList)
                {
                    if (!SynImportFileWithPath(path))
                    {
                        folderPath = string.Empty;
                        failPath = path;
                        return false;
                    }
                    if(!SynSaveFileQuiet())
                    {
                        folderPath = string.Empty;
                        failPath = path;
                        return false;
                    }
                }
                folderPath = FolderPath;
                failPath = string.Empty;
                return true;
            }
            catch (Exception ex)
            {
                Log.Error("FileBatchConverter.SynBatchConvert" + ex.Message, null);
                folderPath = string.Empty;
                failPath = string.Empty;
                return false;
            }
            finally
            {
                // Both events are reset on every exit, so the next batch starts unsignaled.
                importEvent.Reset();
                saveEvent.Reset();
            }
        }

        private bool SynImportFileWithPath(string path)
        {
            if(string.IsNullOrEmpty(path))
            {
                return false;
            }
            // Resetting before sending keeps a signal left from an earlier file from releasing the
            // wait early. WaitOne has no timeout, so it returns only after the import handler
            // runs.
            importEvent.Reset();
            // The path is handed to the native side as an ANSI string in unmanaged memory.
            System.IntPtr ptr = Marshal.StringToHGlobalAnsi(path);
            NcEditorMainViewHost.Instance.Adapter.SendNcEditorMsg("ImportFileWithPath", ptr, new System.IntPtr(0));
            importEvent.WaitOne();
            return importSuccess;
        }
        
            
        private bool SynSaveFileQuiet()
        {
            // The wait ends on either the post-save event or a nonzero asynchronous save status.
            saveEvent.Reset();
            NcEditorMainViewHost.Instance.Adapter.SendNcEditorMsg("SaveQuiet");
            saveEvent.WaitOne();
            Phoenix.G.NcEditorHost.SetEditorSystemState = 4;
            return saveSuccess;
        }
       
    }
}
