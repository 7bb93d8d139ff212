using System;
using System.IO;

namespace ICSharpCode.SharpDevelop
{
    /// <summary>
    /// Writes files so that a crash never leaves a half-written file: the new content goes to
    /// "file.tmp" first and then replaces the file, whose previous content stays as "file.bak".
    /// </summary>
    public static class AtomicFileService
    {
        const string TempExtension = ".tmp";
        const string BackupExtension = ".bak";

        /// <summary>
        /// Replaces the file with the whole content of the stream (read from its start when it can
        /// seek, so a stream just written into can be passed as it is).
        /// </summary>
        public static void AtomicWriteEx(string fileName, Stream content)
        {
            string fullName = Path.GetFullPath(fileName);
            string dir = Path.GetDirectoryName(fullName);
            if (!Directory.Exists(dir)) Directory.CreateDirectory(dir);
            string temp = fullName + TempExtension;
            if (content.CanSeek) content.Position = 0;
            using (var f = new FileStream(temp, FileMode.Create, FileAccess.Write, FileShare.None))
            {
                content.CopyTo(f);
                f.Flush(true);
            }
            if (File.Exists(fullName))
            {
                File.SetAttributes(fullName, FileAttributes.Normal);
                File.Replace(temp, fullName, fullName + BackupExtension);
            }
            else
            {
                File.Move(temp, fullName);
            }
        }

        /// <summary>
        /// The file's content in memory (the file is not held open). When the file cannot be read
        /// and useBackup is true, the content of "file.bak" left by the last write is given instead.
        /// </summary>
        public static Stream AtomicReadEx(string fileName, bool useBackup = true)
        {
            try
            {
                return new MemoryStream(File.ReadAllBytes(fileName));
            }
            catch (Exception) when (useBackup && File.Exists(fileName + BackupExtension))
            {
                return new MemoryStream(File.ReadAllBytes(fileName + BackupExtension));
            }
        }
    }
}
