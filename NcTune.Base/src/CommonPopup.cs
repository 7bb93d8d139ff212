/*
 * Extends the WPF Popup to follow its host window and to be topmost only while that window is
 * active. On Loaded it finds the host window, nudges its offset whenever the window moves, and
 * forces a reposition on each layout pass while open. The window's Activated and Deactivated
 * events switch the popup's native window between topmost and non-topmost. Opening starts it
 * non-topmost, and Unloaded detaches the activation handlers.
 */
using System;
using System.Reflection;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Threading;
using ICSharpCode.SharpDevelop.NcAdapter;
using NcTune.PInvoke;
using NcTune.PInvoke.Windows;

namespace NcTune
{
    /// <summary>
    /// 自定义Popup控件
    /// </summary>
    public class CommonPopup : System.Windows.Controls.Primitives.Popup
    {
        /// <summary>
        /// Set on Loaded. It is null when the popup is not inside a Window; then nothing is
        /// attached and Unloaded returns early.
        /// </summary>
        private Window parentWindow;

        public CommonPopup()
        {
            Loaded += OnPopupLoaded;
            Unloaded += OnPopupUnloaded;
        }

        private void OnPopupLoaded(object sender, RoutedEventArgs e)
        {
            parentWindow = Window.GetWindow(this);
            if (parentWindow == null)
                return;

            parentWindow.LocationChanged += (a, b) =>
                                            {
                                                //改变下偏移来实现更新位置
                                                double offset = HorizontalOffset;
                                                // Changing the offset and restoring it makes the
                                                // Popup recompute its placement, since moving the
                                                // host window alone does not move the popup.
                                                HorizontalOffset = offset + 1;
                                                HorizontalOffset = offset;
                                            };

            //加载完成后订阅布局更新，以便刷新popup位置
            LayoutUpdated -= Popup_LayoutUpdated;
            // Detaching first keeps a single subscription if Loaded runs again.
            LayoutUpdated += Popup_LayoutUpdated;

            parentWindow.Activated += OnParentWindowActivated;
            parentWindow.Deactivated += OnParentWindowDeactivated;
        }

        private void Popup_LayoutUpdated(object sender, EventArgs e)
        {
            //强制刷新窗体位置
            try
            {
                // UpdatePosition is non-public, so it is invoked by reflection; any failure,
                // including the method not being found, is swallowed.
                if (IsOpen)
                    typeof (System.Windows.Controls.Primitives.Popup).GetMethod("UpdatePosition", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(
                        this, null);
            }
            catch
            {
            }
        }

        private void OnPopupUnloaded(object sender, RoutedEventArgs e)
        {
            if (parentWindow == null)
                return;

            parentWindow.Activated -= OnParentWindowActivated;
            parentWindow.Deactivated -= OnParentWindowDeactivated;
        }

        private void OnParentWindowActivated(object sender, EventArgs e)
        {
            SetTopmostState(true);
        }

        private void OnParentWindowDeactivated(object sender, EventArgs e)
        {
            SetTopmostState(false);
        }

        /// <summary>
        /// 重载打开事件
        /// </summary>
        /// <remarks>
        /// 部分机型打开的属性页Popup在GPU绘图时与其他窗体抢占GPU的渲染资源，导致GPU渲染异常，Wpf界面出现空白或者显示不全，尤其是低配CPU。变慢现象
        /// </remarks>
        /// <param name="e">自定义参数</param>
        protected override void OnOpened(EventArgs e)
        {
            //设置Popup，避免打开属性页Popup的时候显示置顶导致GPU渲染异常
            SetTopmostState(false);
            // Runs before base.OnOpened raises Opened, so the popup is already non-topmost when
            // Opened handlers run.
            base.OnOpened(e);
        }

        /// <summary>
        /// 设置置顶状态
        /// </summary>
        /// <param name="isTop">置顶标志位</param>
        private void SetTopmostState(bool isTop)
        {
            if (Child == null)
            {
                return;
            }
            // The popup content lives in its own HwndSource; without one there is no native window
            // to reorder.
            var source = PresentationSource.FromVisual(Child) as HwndSource;
            if (source == null)
            {
                return;
            }
            var childWindow = source.Handle;

            NativeMethods.RECT lpwindow;
            if (!NativeMethods.GetWindowRect(childWindow, out lpwindow))
            {
                return;
            }

            // Only the Z-order changes: the position and size arguments are ignored, and the
            // window is not redrawn, activated or sent a changing message.
            var flags = WindowPosFlags.IgnoreResize |
                        WindowPosFlags.IgnoreMove |
                        WindowPosFlags.DoNotRedraw |
                        WindowPosFlags.DoNotActivate |
                        WindowPosFlags.DoNotChangeOwnerZOrder |
                        WindowPosFlags.DoNotSendChangingEvent;

            if (isTop)
            {
                NativeMethods.SetWindowPos(childWindow,
                    NativeMethods.HWND_TOPMOST, lpwindow.Left, lpwindow.Top, (int) Width, (int) Height, (uint) flags);
            }
            else
            {
                // Moving to the bottom drops the topmost status, moving to the top then lifts the
                // window above other non-topmost windows, and NOTOPMOST makes sure the flag is
                // clear.
                NativeMethods.SetWindowPos(childWindow,
                    NativeMethods.HWND_BOTTOM, lpwindow.Left, lpwindow.Top, (int) Width, (int) Height, (uint) flags);
                NativeMethods.SetWindowPos(childWindow,
                    NativeMethods.HWND_TOP, lpwindow.Left, lpwindow.Top, (int) Width, (int) Height, (uint) flags);
                NativeMethods.SetWindowPos(childWindow,
                    NativeMethods.HWND_NOTOPMOST, lpwindow.Left, lpwindow.Top, (int) Width, (int) Height, (uint) flags);
            }
        }
    }
}
