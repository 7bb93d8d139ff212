/*
 * Copies three runtime files from the editor's own folder into a directory configured in the
 * add-in tree, and skips each copy when the target already has the same MD5 hash. Run calls
 * CopyFiles once per file name. CopyFiles resolves the target directory, then uses MD5Check and
 * GetMd5Hash to decide whether a copy is needed.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using ICSharpCode.Core;
using ICSharpCode.SharpDevelop.Project;
using NcConfig;

namespace ZuaEditor
{
	public class BuildEnvironmentCommand : AbstractMenuCommand
	{
		public override void Run()
		{
			// Any exception ends Run silently, so a failure on one file also skips the files after
			// it.
			try {
				CopyFiles("core.dll");
				CopyFiles("LuaDebug.lua");
				CopyFiles("zdebug.dll");
			} catch {
			}
		}

		private void CopyFiles(string fileName)
		{
			string destDir = string.Empty;

			// When several entries are returned, the last non-blank one wins. Relative entries are
			// resolved against Phoenix.Instance.BootDir.
			var filesPath = AddInTree.BuildItems<string>("/NcConfig/Workbench/FilesPath", fileName, false);
			foreach (var item in filesPath) {
				if (string.IsNullOrWhiteSpace(item))
					continue;

				if (Path.IsPathRooted(item))
					destDir = System.IO.Path.GetFullPath(item);
				else
					destDir = System.IO.Path.GetFullPath(Path.Combine(Phoenix.Instance.BootDir, item));
			}

			string srcFilePath = Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, fileName);
			string destFilePath = Path.Combine(destDir, fileName);

			if (!File.Exists(srcFilePath))
				return;

			if (!Directory.Exists(destDir))
				Directory.CreateDirectory(destDir);
			else {
				// The hash check only runs when the directory already existed; a newly created
				// directory always gets the copy.
				if (MD5Check(srcFilePath, destFilePath))
					return;
			}

			if (File.Exists(destFilePath)) {
				// Clearing attributes first removes a read-only flag that would otherwise make
				// Delete fail.
				File.SetAttributes(destFilePath, FileAttributes.Normal);
				File.Delete(destFilePath);
			}
			File.Copy(srcFilePath, destFilePath, true);
		}

		/// <summary>
		/// Returns false on any exception, for example when the target file is missing, so the
		/// caller copies.
		/// </summary>
		private bool MD5Check(string sourcePath, string targetPath)
		{
			try {
				string md5Result = null;
				using (var file = File.Open(sourcePath, FileMode.Open, FileAccess.Read)) {
					md5Result = GetMd5Hash(file);
				}

				using (var file1 = File.Open(targetPath, FileMode.Open, FileAccess.Read)) {
					var md5Result1 = GetMd5Hash(file1);

					if (string.IsNullOrWhiteSpace(md5Result1))
						return false;

					if (string.IsNullOrWhiteSpace(md5Result))
						return false;

					if (string.Compare(md5Result, md5Result1, StringComparison.OrdinalIgnoreCase) == 0)
						return true;
				}
			} catch { return false; }

			return false;
		}

		private string GetMd5Hash(Stream inputStream)
		{
			var md5 = new MD5CryptoServiceProvider();
			var md5Data = md5.ComputeHash(inputStream);
			// Produces uppercase hex pairs joined by hyphens, such as "0A-1B-…"; the caller
			// compares them case-insensitively.
			return BitConverter.ToString(md5Data);
		}
	}
}
