// Stand-in for SharpDevelop 5's text editor view content (ICSharpCode.AvalonEdit.AddIn:
// AvalonEditViewContent, CodeEditor), which no registry serves, written from 041's mod-file
// editor: a plain WPF text box editing the file's text in its encoding.
using System.IO;
using System.Text;
using System.Windows.Controls;
using System.Windows.Media;
using ICSharpCode.SharpDevelop.Workbench;

namespace ICSharpCode.AvalonEdit.AddIn
{
    public class TextDocument
    {
        readonly TextBox box;

        internal TextDocument(TextBox box)
        {
            this.box = box;
        }

        public string Text
        {
            get { return box.Text; }
            set { box.Text = value; }
        }
    }

    public class CodeEditor : Grid
    {
        readonly TextBox box = new TextBox
        {
            AcceptsReturn = true,
            AcceptsTab = true,
            FontFamily = new FontFamily("Consolas, Courier New"),
            HorizontalScrollBarVisibility = ScrollBarVisibility.Auto,
            VerticalScrollBarVisibility = ScrollBarVisibility.Auto
        };

        public CodeEditor()
        {
            Children.Add(box);
            Document = new TextDocument(box);
        }

        public TextDocument Document { get; private set; }
        public Encoding Encoding { get; set; } = new UTF8Encoding(false);
        internal TextBox TextBox { get { return box; } }
    }

    /// <summary>
    /// A view content editing one file as text: Load reads it (in the fixed encoding when given,
    /// else as detected from its byte order mark, else UTF-8), Save writes it back.
    /// </summary>
    public class AvalonEditViewContent : AbstractViewContent
    {
        readonly CodeEditor codeEditor = new CodeEditor();
        readonly Encoding fixedEncodingForLoading;
        bool isDirty;

        public AvalonEditViewContent(OpenedFile file, Encoding fixedEncodingForLoading = null)
            : base(file)
        {
            this.fixedEncodingForLoading = fixedEncodingForLoading;
            codeEditor.TextBox.TextChanged += (s, e) =>
            {
                if (isDirty) return;
                isDirty = true;
                RaiseIsDirtyChanged();
            };
        }

        public override object Control { get { return codeEditor; } }
        public override bool IsDirty { get { return isDirty; } }

        public override void Load(OpenedFile file, Stream stream)
        {
            using (var reader = new StreamReader(stream, fixedEncodingForLoading ?? new UTF8Encoding(false), fixedEncodingForLoading == null))
            {
                codeEditor.Document.Text = reader.ReadToEnd();
                codeEditor.Encoding = reader.CurrentEncoding;
            }
            isDirty = false;
            RaiseIsDirtyChanged();
        }

        public override void Save(OpenedFile file, Stream stream)
        {
            var bytes = codeEditor.Encoding.GetBytes(codeEditor.Document.Text);
            stream.Write(bytes, 0, bytes.Length);
            isDirty = false;
            RaiseIsDirtyChanged();
        }
    }
}
