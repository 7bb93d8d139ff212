/*
 * Shows a modal LaserLuaInputMain dialog that edits a LaserParameterContext and returns the dialog
 * result as a bool. The two overloads do the same thing, except that the second can also give the
 * dialog an owner window.
 */
using System;
using System.Windows;
using Bravevia.Phoenix.Localization;
using WaterJetControls;

namespace Bravevia.Phoenix.UI.LaserControls
{
    /// <summary>
    /// 弹出输入框
    /// </summary>
    public static class LaserControlsInput
    {
        public static bool InputLuaValue(LaserParameterContext context, string title = "")
        {
            LaserLuaInputMain main = new LaserLuaInputMain();
            // Only an exact empty string selects the localized default title; a null title is
            // assigned as it is.
            if (title == "")
            {
                main.Title = Localizer.LS("UI.Controls.DefaultDialogTitle", "输入框");
            }
            else
            {
                main.Title = title;
            }

            main.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            main.LuaDataContext = context;
            return (Boolean)main.ShowDialog();
        }

        public static bool InputLuaValue(Window w,LaserParameterContext context, string title = "")
        {
            LaserLuaInputMain main = new LaserLuaInputMain();
            if (title == "")
            {
                main.Title = Localizer.LS("UI.Controls.DefaultDialogTitle", "输入框");
            }
            else
            {
                main.Title = title;
            }

            main.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            main.LuaDataContext = context;
            // Owner has to be set before ShowDialog, which blocks until the dialog closes. With a
            // null w the dialog has no owner for CenterOwner to centre on.
            if(w!=null)
            {
                main.Owner = w;
            }
            return (Boolean)main.ShowDialog();
        }
    }

}
