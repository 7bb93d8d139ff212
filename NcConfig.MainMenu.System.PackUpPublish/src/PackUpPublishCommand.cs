/*
 * Two menu commands find a packaging executable and start it as a separate process. Each
 * constructor reads candidate paths from the add-in tree under one shared node, resolves them
 * against the boot directory, and throws if none are configured. PackUpCommand passes configured
 * arguments plus a language flag, which the language-changed event keeps current; PublishCommand
 * passes only "--publish". Run checks the file again and shows a message if it is missing.
 */
using System;
using System.IO;
using System.Diagnostics;
using System.Collections.Generic;
using System.Windows.Forms;
using ICSharpCode.Core;

namespace NcConfig.MainMenu.System.PackUpPublish
{
	public class PackUpCommand : AbstractMenuCommand
	{
		public string PackUpPath;
		public string PackUpArgs;
		
		string langArgs ;
		public PackUpCommand()
		{
			List<string> paths = AddInTree.BuildItems<string>("/NcConfig/MainMenu/System/PackUpPublish", "PackUpPath", false);
			if(paths == null || paths.Count <= 0)
			{
				throw new Exception(ResourceService.GetString("NcConfig.PackUpPathNotFoundFromConfigFile"));
			}
			// Only the first candidate that exists is kept; if none exist, PackUpPath stays null
			// and Run reports it instead of throwing here.
			foreach(var path in paths)
			{
				var p = Path.Combine(Phoenix.Instance.BootDir, path);
				if(File.Exists(p))
				{
					PackUpPath = p;
					break;
				}
			}
			
			var agrs = AddInTree.BuildItems<string>("/NcConfig/MainMenu/System/PackUpPublish", "PackUpArgs", false);
			if(agrs != null && agrs.Count > 0)
			{
				// Only the first entry is used; with none, PackUpArgs stays null and Run's
				// concatenation yields just the language flag.
				PackUpArgs = agrs[0];
			}
			
			// Language "zh" gives " -l zh-CN" and any other gives " -l en-US"; the leading space
			// separates it from PackUpArgs.
			langArgs = " -l " + (ICSharpCode.SharpDevelop.SD.ResourceService.Language == "zh" ? "zh-CN" : "en-US");
			ICSharpCode.SharpDevelop.SD.ResourceService.LanguageChanged += OnLanguageChanged;
		}
		~PackUpCommand()
		{
			ICSharpCode.SharpDevelop.SD.ResourceService.LanguageChanged -= OnLanguageChanged;
		}
		void OnLanguageChanged(object sender,EventArgs e)
		{
			langArgs = " -l " + (ICSharpCode.SharpDevelop.SD.ResourceService.Language == "zh" ? "zh-CN" : "en-US");
		}
		
		public override void Run()
		{
			// Checked again because the file can disappear after construction.
			if(PackUpPath == null || !File.Exists(PackUpPath))
			{
				MessageBox.Show(ResourceService.GetString("NcConfig.PackUpNotFound"));
				return;
			}
			
			var args = PackUpArgs + langArgs;
			
			Process packupProc = new Process();
			packupProc.StartInfo = new ProcessStartInfo(PackUpPath,args);
			// The process is not awaited, so Run returns at once.
			packupProc.Start();
		}
	}
	
	public class PublishCommand : AbstractMenuCommand
	{
		string PackUpPath;
		public PublishCommand()
		{
			List<string> paths = AddInTree.BuildItems<string>("/NcConfig/MainMenu/System/PackUpPublish", "PackUpPath", false);
			if(paths == null || paths.Count <= 0)
			{
				throw new Exception(ResourceService.GetString("NcConfig.PackUpPathNotFoundFromConfigFile"));
			}
			foreach(var path in paths)
			{
				var p = Path.Combine(Phoenix.Instance.BootDir, path);
				if(File.Exists(p))
				{
					PackUpPath = p;
					break;
				}
			}
		}
		
		public override void Run()
		{
			if(PackUpPath == null || !File.Exists(PackUpPath))
			{
				MessageBox.Show(ResourceService.GetString("NcConfig.PackUpNotFound"));
				return;
			}
			
			Process packupProc = new Process();
			packupProc.StartInfo = new ProcessStartInfo(PackUpPath,"--publish");
			packupProc.Start();
		}
	}
}
