/*
 * A Popup whose Topmost property sets the Win32 z-order of the popup's native window. Each time
 * the popup opens or Topmost changes, UpdateWindow finds the HwndSource hosting Child and reads
 * its screen rectangle with GetWindowRect. It then calls SetWindowPos with the topmost or
 * non-topmost insert-after value. Until Child is hosted in an HwndSource nothing happens, so a
 * Topmost change before opening takes effect on the next open.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls.Primitives;
using System.Windows.Interop;

namespace WaterJetControls
{
    public class LaserPopup : Popup
    {
        /// <summary>
        /// This reuses Window.TopmostProperty with a default of false. The callback fires only when
        /// the value actually changes.
        /// </summary>
        public static DependencyProperty TopmostProperty = Window.TopmostProperty.AddOwner(typeof(Popup), new FrameworkPropertyMetadata((object)false, new PropertyChangedCallback(OnTopmostChanged)));

        public bool Topmost
        {
            get => (bool)GetValue(TopmostProperty);
            set => SetValue(TopmostProperty, value);
        }

        private static void OnTopmostChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e)
        {
            (obj as LaserPopup).UpdateWindow();
        }

        protected override void OnOpened(EventArgs e)
        {
            base.OnOpened(e);
            UpdateWindow();
        }

        private void UpdateWindow()
        {
            // With no Child, or no native window behind it yet, there is nothing to reorder.
            if (Child == null)
                return;
            var source = PresentationSource.FromVisual(Child) as HwndSource;
            if (source == null)
                return;
            var handle = source.Handle;
            RECT lpRect;
            // If the call fails, the window is left unchanged.
            if (!NativeMethods.GetWindowRect(handle, out lpRect))
                return;
            // -1 and -2 are the Win32 HWND_TOPMOST and HWND_NOTOPMOST insert-after values; the
            // current position is kept while size comes from Width and Height when set, else the current size.
            NativeMethods.SetWindowPos(handle, this.Topmost ? -1 : -2, lpRect.Left, lpRect.Top,
                double.IsNaN(this.Width) ? lpRect.Right - lpRect.Left : (int)this.Width,
                double.IsNaN(this.Height) ? lpRect.Bottom - lpRect.Top : (int)this.Height, 0);
        }

        public static class NativeMethods
        {
            [DllImport("user32.dll")]
            internal static extern bool GetWindowRect(IntPtr hWnd, out RECT lpRect);

            [DllImport("user32")]
            internal static extern int SetWindowPos(IntPtr hWnd, int hwndInsertAfter, int x, int y, int cx, int cy, int wFlags);
        }

        /// <summary>
        /// It mirrors the Win32 RECT layout in screen pixels: Left 100 and Right 400 give a width
        /// of 300.
        /// </summary>
        public struct RECT
        {
            public int Left;
            public int Top;
            public int Right;
            public int Bottom;
        }
    }
}
