/*
 * Shows an NC program file in a read-only text box, the control's only visual child. Reload looks
 * up the file name at Source plus ".TaskInfo.FilePath" through Framework.Phoenix.TryGetObject. It
 * runs when Source changes, and on each idle tick of the major timer while the control is loaded,
 * queued to the dispatcher. The file is read only when its name differs from the one last shown.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Bravevia.Phoenix.Framework;

namespace Bravevia.Phoenix.UI.Controls.CodeView
{
    /// <summary>
    /// Read-only view of the NC program run by the auto object at Source (e.g. "#Ch0.Auto"): it
    /// shows the file named by its TaskInfo.FilePath and reloads when that name changes.
    /// </summary>
    public class CodeView : Control
    {
        public static readonly DependencyProperty SourceProperty = DependencyProperty.Register(
            "Source", typeof(string), typeof(CodeView), new PropertyMetadata(null, (d, e) => ((CodeView)d).Reload()));

        private readonly TextBox text = new TextBox
        {
            IsReadOnly = true,
            FontFamily = new FontFamily("Consolas"),
            VerticalScrollBarVisibility = ScrollBarVisibility.Auto,
            HorizontalScrollBarVisibility = ScrollBarVisibility.Auto,
        };
        private string shownFile;

        public CodeView()
        {
            AddVisualChild(text);
            // The control polls only between Loaded and Unloaded, so an unloaded view stops
            // reloading; with no Runtime.Instance it never polls.
            Loaded += (s, e) => { if (Runtime.Instance != null) Runtime.Instance.Application.MajorTimer.IdleTick += IdleTick; };
            Unloaded += (s, e) => { if (Runtime.Instance != null) Runtime.Instance.Application.MajorTimer.IdleTick -= IdleTick; };
        }

        public string Source
        {
            get { return (string)GetValue(SourceProperty); }
            set { SetValue(SourceProperty, value); }
        }

        protected override int VisualChildrenCount => 1;

        protected override Visual GetVisualChild(int index) => text;

        protected override Size MeasureOverride(Size constraint)
        {
            text.Measure(constraint);
            return text.DesiredSize;
        }

        protected override Size ArrangeOverride(Size arrangeBounds)
        {
            text.Arrange(new Rect(arrangeBounds));
            return arrangeBounds;
        }

        private void IdleTick(object sender, EventArgs e)
        {
            Dispatcher.BeginInvoke(new Action(Reload));
        }

        private void Reload()
        {
            string file = null;
            object value;
            if (!string.IsNullOrEmpty(Source) && Framework.Phoenix.TryGetObject(Source + ".TaskInfo.FilePath", out value))
                file = value as string;
            // Only the name is compared, so a file changed under the same name is not read again.
            // A null or missing file clears the text once.
            if (file == shownFile) return;
            shownFile = file;
            text.Text = file != null && File.Exists(file) ? File.ReadAllText(file) : string.Empty;
        }
    }
}
