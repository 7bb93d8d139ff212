/*
 * Reports whether a WPF key or mouse button is physically held down at the moment of the call, by
 * querying Win32 GetAsyncKeyState instead of WPF's event-driven input state; each IsPressed is the
 * negation of its IsReleased.
 */
using System.Runtime.InteropServices;
using System.Windows.Input;

namespace WaterJetControls
{
    public static class KeyStateHelper
    {
        private const int VK_LBUTTON = 0x01;
        private const int VK_RBUTTON = 0x02;
        private const int VK_MBUTTON = 0x04;
        private const int VK_XBUTTON1 = 0x05;
        private const int VK_XBUTTON2 = 0x06;

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        private static extern short GetAsyncKeyState(
            int vKey); // virtual-key code

        public static bool IsPressed(Key key)
        {
            return !IsReleased(key);
        }

        public static bool IsReleased(Key key)
        {
            var val = GetAsyncKeyState(KeyInterop.VirtualKeyFromKey(key));
            // The high bit (0x8000) of the returned short is set while the key is down, so a value
            // such as 0x0001 counts as released.
            return (val & 0x8000) == 0;
        }

        public static bool IsPressed(MouseButton button)
        {
            return !IsReleased(button);
        }

        public static bool IsReleased(MouseButton button)
        {
            // Each WPF MouseButton value is translated into its Win32 virtual-key code before the
            // same high-bit test.
            int param = 0;
            if (button == MouseButton.Left) param = VK_LBUTTON;
            if (button == MouseButton.Middle) param = VK_MBUTTON;
            if (button == MouseButton.Right) param = VK_RBUTTON;
            if (button == MouseButton.XButton1) param = VK_XBUTTON1;
            if (button == MouseButton.XButton2) param = VK_XBUTTON2;

            var val = GetAsyncKeyState(param);
            return (val & 0x8000) == 0;
        }
    }
}
