using System;
using System.Reflection;

namespace IWshRuntimeLibrary
{
    /// <summary>
    /// The Windows Script Host "WScript.Shell" object, created late-bound; the shortcut it returns
    /// is used through IWshShortcut.
    /// </summary>
    public class WshShell
    {
        private readonly object shell = Activator.CreateInstance(Type.GetTypeFromProgID("WScript.Shell", true));

        public object CreateShortcut(string pathLink)
        {
            return shell.GetType().InvokeMember("CreateShortcut", BindingFlags.InvokeMethod, null, shell, new object[] { pathLink });
        }
    }
}
