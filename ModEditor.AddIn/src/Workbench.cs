/*
 * Makes an AvalonEdit-based view the preferred editor for .mod files. On save it writes the
 * editor's text to the stream in the editor's encoding, then hands the file to TocService, updates
 * the info tip and runs ClearDacFilesWithTipsCommand.
 */
using System;
using System.IO;

using ICSharpCode.AvalonEdit.AddIn;
using ICSharpCode.Core;
using ICSharpCode.SharpDevelop;
using ICSharpCode.SharpDevelop.Workbench;

using NcConfig;
using NcConfig.ConfigHelper.Toc;
using NcConfig.Controls;

namespace ModEditor.AddIn
{
	public class ModEditDisplayBinding : IDisplayBinding
	{
		static readonly string modExtension = ".mod";
		public bool CanCreateContentForFile(FileName fileName)
		{
			// Any file can be opened with this view; it is only preferred when the extension is
			// .mod, ignoring case.
			return true;
		}
		
		public bool IsPreferredBindingForFile(FileName fileName)
		{
			string extension = Path.GetExtension((string)fileName);
			return extension.Equals(modExtension, StringComparison.OrdinalIgnoreCase);
		}
		
		public double AutoDetectFileContent(FileName fileName, Stream fileContent, string detectedMimeType)
		{
			return 0.1;
		}
		
		public IViewContent CreateContentForFile(OpenedFile file)
		{
			return new ModEditViewContent(file);
		}
	}
	
	public class ModEditViewContent : AvalonEditViewContent
	{
		public ModEditViewContent(OpenedFile file, System.Text.Encoding fixedEncodingForLoading = null)
			: base(file, fixedEncodingForLoading)
		{
		}
		
		public override void Save(OpenedFile file, Stream stream)
		{
			string orginFile = file.FileName.ToString();
			
			CodeEditor control = this.Control as CodeEditor;
			string text = control.Document.Text;
			new MemoryStream(control.Encoding.GetBytes(text)).WriteTo(stream);
			
			TocService.Instance.TransferFile(file);
			this.SetLocalizedInfoTip((string)file.FileName);
			
			new ClearDacFilesWithTipsCommand().Run();
			// The file name is compared with the one read before TransferFile ran; only when they
			// differ are the solution and TocService's views refreshed.
			if (string.Compare(orginFile, file.FileName.ToString()) != 0) {
				SD.GetService<ISolutionService>().RefreshSolution();
				TocService.Instance.CheckViewContent();
			}
		}
	}
}
