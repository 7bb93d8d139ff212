/*
 * Deletes Mods.dll and ModsZ.dll from the directory in Phoenix.Instance.DAC, each only if it
 * exists. Each delete has its own try block, so a failure on the first file throws before the
 * second is tried.
 */
using System;
using System.IO;

using NcConfig;

using ICSharpCode.Core;

namespace ModEditor.AddIn
{
	public class DeleteModDllCommand : AbstractCommand
	{
		public override void Run()
		{
			string modsPath = Path.Combine(Phoenix.Instance.DAC, "Mods.dll");
			string modsZPath = Path.Combine(Phoenix.Instance.DAC, "ModsZ.dll");

			try {
				if (File.Exists(modsPath)) {
					// Attributes are reset to Normal first so that File.Delete can also remove a
					// read-only file.
					File.SetAttributes(modsPath, FileAttributes.Normal);
					File.Delete(modsPath);
				}
			} catch (Exception ex) {
				throw new Exception(String.Format(ResourceService.GetString("NcConfig.ModEditor.FailedToDeleteFile"), modsPath, ex.Message));
			}

			try {
				if (File.Exists(modsZPath)) {
					File.SetAttributes(modsZPath, FileAttributes.Normal);
					File.Delete(modsZPath);
				}
			} catch (Exception ex) {
				throw new Exception(String.Format(ResourceService.GetString("NcConfig.ModEditor.FailedToDeleteFile"), modsZPath, ex.Message));
			}
		}
	}
}
