using System;
using System.Collections.Generic;
using System.IO;
using ICSharpCode.Core;

namespace NcConfig
{
    /// <summary>
    /// Clears the files compiled into the active machine's _DAC folder (Mods.dll, IOMap.cfg.dll,
    /// ...), which the controller rebuilds from the edited configuration on its next start, and
    /// tells the user so; files that cannot be deleted are listed in the tip instead.
    /// </summary>
    public class ClearDacFilesWithTipsCommand : AbstractMenuCommand
    {
        public override void Run()
        {
            string dac = Phoenix.Instance.DAC;
            if (string.IsNullOrEmpty(dac) || !Directory.Exists(dac)) return;

            var failed = new List<string>();
            foreach (string file in Directory.GetFiles(dac))
            {
                try
                {
                    File.SetAttributes(file, FileAttributes.Normal);
                    File.Delete(file);
                }
                catch (Exception ex)
                {
                    failed.Add(file + ": " + ex.Message);
                }
            }

            string tip = failed.Count == 0
                ? ResourceService.GetString("NcConfig.ClearDacFilesTips")
                : ResourceService.GetString("NcConfig.ClearDacFilesFailed") + Environment.NewLine + string.Join(Environment.NewLine, failed);
            System.Windows.MessageBox.Show(tip, Phoenix.Instance.AppName);
        }
    }
}
