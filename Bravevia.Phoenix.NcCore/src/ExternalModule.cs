/*
 * Runs calls into external code and handles any exception the same way: it is logged, it may
 * trigger a full memory dump, and it is then rethrown with throw; so the stack trace is kept. The
 * attribute lets these catch blocks also see corrupted-state exceptions. The locker overloads
 * serialize callers on the given object, then go through the attributed overloads.
 */
using System;
using System.IO;
using System.Runtime.ExceptionServices;
using System.Security;
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.LogService;

namespace Bravevia.Phoenix.NcCore
{
    /// <summary>
    /// 外部模块
    /// </summary>
    internal static class ExternalModule
    {
        [HandleProcessCorruptedStateExceptions]
        [SecurityCritical]
        public static T Invoke<T>(Func<T> func)
        {
            try
            {
                // Thrown inside the try, so a null func is logged before it propagates; the Action
                // overload skips a null action silently.
                if (func == null) throw new ArgumentNullException("func");
                return func();
            }
            catch (Exception ex)
            {
                RecordException(ex);
                throw;
            }
        }

        [HandleProcessCorruptedStateExceptions]
        [SecurityCritical]
        public static void Invoke(Action action)
        {
            try
            {
                if (action != null) action();
            }
            catch (Exception ex)
            {
                RecordException(ex);
                throw;
            }
        }

        public static T Invoke<T>(Func<T> func, object locker)
        {
            // A null locker makes lock throw ArgumentNullException before func runs.
            lock (locker)
                return Invoke(func);
        }

        public static void Invoke(Action action, object locker)
        {
            lock (locker)
                Invoke(action);
        }


        #region private
        private static void RecordException(Exception ex)
        {
            if (ex == null) return;
            // The innermost exception is logged first, and the dump check runs once for each
            // nesting level.
            if (ex.InnerException != null)
            {
                RecordException(ex.InnerException);
            }
            AutoDumpByConfig();
            Log.Inner("Call External Lib:" + ex.Message, ex.StackTrace);
        }

        private static void AutoDumpByConfig()
        {
            bool isAutoDump;
            // Only "true" or "false" parse, in any letter case; an unset variable or other text
            // means no dump.
            if (!bool.TryParse(System.Environment.GetEnvironmentVariable("NCSTUDIO_NCCORE_CHANNEL_AUTODUMP"), out isAutoDump))
                return;
            if (isAutoDump)
                WriteDumpFile();
        }

        private static void WriteDumpFile()
        {
            var path = Path.Combine("d:\\CrashDump");
            if (!Directory.Exists(path))
                Directory.CreateDirectory(path);
            // The file is named by local time to the second, in yyyyMMddHHmmss form.
            path = Path.Combine(path, DateTime.Now.ToString("yyyyMMddHHmmss") + ".dmp");
            MiniDumpHelper.Write(path, MiniDumpHelper.Option.WithFullMemory);
        }
       
        #endregion
    }
}
