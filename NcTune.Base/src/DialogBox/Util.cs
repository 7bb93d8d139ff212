/*
 * Extension helpers for the dialog code: ToImageSource turns a GDI Icon into a WPF ImageSource
 * from its icon handle, and TryAddKeyboardAccellerator hands its input back unchanged.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Media.Imaging;


namespace NcTune.DialogBox{

    internal static class Util
    {
        internal static ImageSource ToImageSource(this Icon icon)
        {
            // Int32Rect.Empty converts the whole icon rather than a crop.
            return Imaging.CreateBitmapSourceFromHIcon(icon.Handle, Int32Rect.Empty,BitmapSizeOptions.FromEmptyOptions());
        }

        internal static string TryAddKeyboardAccellerator(this string input)
        {
            input.Contains("_");
            return input;
        }

    }
}
