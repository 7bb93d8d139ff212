/*
 * Holds installation progress for data binding and owns the static log stream. Message and
 * ProgressValue raise PropertyChanged, and setting Message also appends it to the log. The single
 * instance is built lazily; its constructor deletes the previous log and opens a new one, and
 * Reset repeats that before a new run. WriteLog drops text whenever no stream is open.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;
using System.Windows;

namespace Installation
{
    public class ProgressInfo : INotifyPropertyChanged
    {
        private int progressValue;
        public readonly string LogPath = "";
        private readonly string tempPath = "";
        private string message = string.Empty;

        private ProgressInfo()
        {
            // The log lives in %TEMP%\Bravevia, and the previous run's log is replaced.
            tempPath = Path.Combine(Path.GetTempPath(), "Bravevia");
            LogPath = Path.Combine(tempPath, "Dia_Install.log");
            CreateFile();
        }

        public static ProgressInfo Instance
        {
            get
            {
                if(ProgressInfo.instance != null)
                    return ProgressInfo.instance;
                // Double-checked locking: the outer check skips the lock once built, and
                // Volatile.Write publishes the finished object to other threads.
                object obj = locker;
                lock(obj)
                {
                    if(ProgressInfo.instance == null)
                        Volatile.Write(ref ProgressInfo.instance, new ProgressInfo());
                }
                return ProgressInfo.instance;
            }
        }

        public string Message
        {
            get
            {
                return this.message;
            }
            set
            {
                this.message = value;
                // Every message shown is also logged, including empty ones.
                ProgressInfo.WriteLog(value);
                this.OnPropertyChanged("Message");
            }
        }

        public int ProgressValue
        {
            get
            {
                return this.progressValue;
            }
            set
            {
                this.progressValue = value;
                this.OnPropertyChanged("ProgressValue");
            }
        }

        /// <summary>Files the diagnosis package had to leave out (too large, or not readable).</summary>
        public System.Collections.Generic.List<string> UnpackagedFiles { get; } = new System.Collections.Generic.List<string>();

        /// <summary>Before a new run: no progress, no left-out files, a fresh log.</summary>
        public void Reset()
        {
            ProgressValue = 0;
            UnpackagedFiles.Clear();
            ProgressInfo.CloseLogStream();
            CreateFile();
            // Set through the field rather than the property so that clearing it writes no empty
            // log line.
            this.message = string.Empty;
            this.OnPropertyChanged("Message");
        }

        /// <summary>Shows the message and logs it with the exception's message and call stack.</summary>
        public void WriteError(string text, Exception ex)
        {
            Message = text;
            // Message already logged the text, so this line adds only exception type, message and
            // stack trace.
            ProgressInfo.WriteLog(ex.GetType().Name + ": " + ex.Message + "\r\n" + ex.StackTrace);
        }

        private void CreateFile()
        {
            try
            {
                if(!Directory.Exists(this.tempPath))
                {
                    Directory.CreateDirectory(this.tempPath);
                }
                else if(File.Exists(this.LogPath))
                {
                    // Attributes are reset first so that a read-only old log can still be deleted.
                    File.SetAttributes(this.LogPath, FileAttributes.Normal);
                    File.Delete(this.LogPath);
                }

                // FileShare.Read lets others read the log while this process keeps writing.
                logstream = new FileStream(this.LogPath, FileMode.Create, FileAccess.ReadWrite, FileShare.Read);
            }
            catch(Exception e)
            {
                // After a failed open the stream stays null, so later WriteLog calls do nothing.
                ProgressInfo.CloseLogStream();
                MessageBox.Show("安装日志文件创建失败！" + e.Message, "警告");
            }
        }

        public static void WriteLog(string text)
        {
            if(logstream == null)
                return;
            var str = text + "\r\n";
            // Encoding.Default uses the system's ANSI code page, and each entry ends with CRLF.
            logstream.Write(Encoding.Default.GetBytes(str), 0, Encoding.Default.GetByteCount(str));
        }

        internal static void CloseLogStream()
        {
            if(logstream == null)
                return;
            logstream.Flush();
            logstream.Close();
            // Nulling the stream makes a repeated close and later writes no-ops.
            logstream = null;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        private void OnPropertyChanged(string propertyName)
        {
            // Copying the delegate keeps a handler removed between check and call from causing a
            // null invocation.
            var propertyChanged = PropertyChanged;
            if(propertyChanged == null)
                return;
            propertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        private static FileStream logstream = null;

        private static readonly object locker = new object();
        private static ProgressInfo instance = null;
    }
}
