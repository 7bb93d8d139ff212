/*
 * Imports the Win32 keybd_event function, used to synthesize keystrokes such as the arrow keys.
 */
using System;
using System.Runtime.InteropServices;
namespace NcTune
{
	internal class NativeMethods
	{
		[DllImport("user32.dll", EntryPoint = "keybd_event", SetLastError=true)]
		internal static extern void KeybdEvent(byte bVk, byte bScan, uint dwFlags, IntPtr dwExtraInfo);
	}
}
