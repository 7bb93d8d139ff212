/*
 * Button with a Source image property registered as a dependency property, so styles, templates
 * and bindings can supply the image; with no metadata given it defaults to null.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace NcTune
{
    /// <summary>
    /// 带图片按钮类
    /// </summary>
    public class ImageButton : Button
    {
        
        public static readonly DependencyProperty SourceProperty =
            DependencyProperty.Register("Source", typeof(ImageSource), typeof(ImageButton));

        public ImageSource Source
        {
            get { return (ImageSource)GetValue(SourceProperty);  }
            set { SetValue(SourceProperty, value); }
        }
    }
}
