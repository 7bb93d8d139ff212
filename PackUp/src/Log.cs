/*
 * Keeps one process-wide log file in a folder under the user's temp directory, and reports packing
 * progress. The static constructor recreates the file on first use of the class. Write appends
 * lines, WriteNotifyProgress raises the progress event and then logs, and CloseLogStream flushes
 * and ends logging. After that, or after a failed start, writes are dropped because the stream is
 * null.
 */
using System.IO;
using System.Text;

namespace PackUp
{
    internal class Log
    {
        private static readonly string tempPath = Path.Combine(Path.GetTempPath(), "Bravevia");
        private static readonly string logPath = Path.Combine(tempPath, "PackUp.log");
        private static FileStream logstream = null;

        internal static string BuildDirectory { get; set; } = string.Empty;

        internal delegate void NotifyProgressEventHandler(object sender, LogEventArgs e);
        internal static event NotifyProgressEventHandler NotifyProgressChanged;

        static Log()
        {
            try
            {
                if (!Directory.Exists(tempPath))
                {
                    Directory.CreateDirectory(tempPath);
                }
                else if (File.Exists(logPath))
                {
                    // Clearing the attributes first lets a read-only log from an earlier run be
                    // deleted.
                    File.SetAttributes(logPath, FileAttributes.Normal);
                    File.Delete(logPath);
                }
                logstream = File.Create(logPath);
            }
            catch
            {
                CloseLogStream();
            }
        }

        internal static void Write(string text)
        {
            if (logstream != null)
            {
                string textValue = text + "\r\n";
                // Text is encoded with the system default code page and stays buffered until
                // CloseLogStream flushes it.
                logstream.Write(Encoding.Default.GetBytes(textValue), 0, Encoding.Default.GetByteCount(textValue));
            }
        }

        internal static void WriteNotifyProgress(string message, int progressPercentage)
        {
            NotifyProgressChanged?.Invoke(null, new LogEventArgs(){ Message = message, Percentage = progressPercentage });
            Log.Write(message);
        }

        internal static void CloseLogStream()
        {
            if (logstream != null)
            {
                logstream.Flush();
                logstream.Close();
                logstream = null;
            }
        }
    }
}
