/*
 * Loads an image file into a WPF Image control, first scaling it with GDI+ to the control's set
 * Height or Width while keeping its aspect ratio. Setting ImagePath resolves the value through
 * Phoenix.GetObject and passes the result's text to SetSource. SetSource then converts the scaled
 * bitmap through a GDI handle into a WPF bitmap and assigns it as Source.
 */
using Bravevia.Phoenix.Framework;
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.InteropServices;
using System.Windows.Media.Imaging;
using System.Windows.Interop;
using Bravevia.Phoenix.Log;

namespace WaterJetControls
{
    public class CustomImage : System.Windows.Controls.Image
    {
        private string _imagePath;

        [DllImport("gdi32.dll")]
        private static extern bool DeleteObject(IntPtr hObject);

        /// <summary>
        /// 装载图片
        /// </summary>
        public string ImagePath
        {
            get
            {
                return _imagePath;
            }
            set
            {
                _imagePath = value;

                // The resolved object's ToString is used as the file path; when it is null the
                // path is still stored but Source is left unchanged.
                var src = Phoenix.GetObject(_imagePath);

                if (src != null)
                {
                    SetSource(src.ToString());
                }
            }
        }

        public CustomImage()
        { }

        /// <summary>
        /// 优化装载图片
        /// </summary>
        public void SetSource(string filePath)
        {
            Image iSource = Image.FromFile(filePath);

            int finalWidth, finalHeight;

            InitializeImageSize(iSource, out finalWidth, out finalHeight);

            Bitmap bitmap = new System.Drawing.Bitmap(iSource, finalWidth, finalHeight);

            IntPtr hBitmap = bitmap.GetHbitmap();
            System.Windows.Media.Imaging.BitmapSource bitmapsource;
            try
            {
                bitmapsource =
                  System.Windows.Interop.Imaging.CreateBitmapSourceFromHBitmap(
                    hBitmap,
                    IntPtr.Zero,
                    System.Windows.Int32Rect.Empty,
                    System.Windows.Media.Imaging.BitmapSizeOptions.FromEmptyOptions()
                  );
            }
            finally
            {
                // GetHbitmap creates a GDI handle that the garbage collector does not free, so it
                // is deleted here, even when the conversion throws.
                DeleteObject(hBitmap);
            }

            // Freezing makes the bitmap read-only, so it can be shared across threads before being
            // copied.
            bitmapsource.Freeze();

            var writableBitMap = new System.Windows.Media.Imaging.WriteableBitmap(bitmapsource);

            iSource.Dispose();
            bitmap.Dispose();

            base.Source = writableBitMap;
        }

        private void InitializeImageSize(System.Drawing.Image sourceImage, out int imageWidth, out int imageHeight)
        {
            int oldWidth = sourceImage.Width;
            int oldHeight = sourceImage.Height;

            float scale = (float)oldWidth / oldHeight;

            // double.Equals treats NaN as equal to NaN, so this detects an unset Height; Height
            // takes precedence over Width.
            if (!Height.Equals(double.NaN))
            {
                imageHeight = System.Convert.ToInt32(Height);
                imageWidth = System.Convert.ToInt32(scale * imageHeight);
            }
            else if (!Width.Equals(double.NaN))
            {
                imageWidth = System.Convert.ToInt32(Width);
                // Example: an 800x400 source gives scale 2, so a Width of 300 yields a height of
                // 150.
                imageHeight = System.Convert.ToInt32(imageWidth / scale);
            }
            else
            {
                imageWidth = sourceImage.Width;
                imageHeight = sourceImage.Height;
            }
        }

        #region 释放资源
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        private bool isDisposed;

        /// <summary>
        /// Only the isDisposed flag is set; the disposing argument is not read.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (!isDisposed)
            {
                isDisposed = true;
            }
        }
        #endregion

    }
}
