/*
 * Builds a WPF context menu from an XML file whose Root element holds one child per menu kind,
 * picked by the enum value passed to SetMainMenu. SetItem adds the top-level entries to this menu
 * and SetSubItem recurses into nested elements, reading the Type, Visibility, Text, ShortKey,
 * TargetType, ActionFunction and StateFunction attributes. For items whose TargetType is NORMAL,
 * the Tag holds a command name. That name is mapped to an editor message for the enabled and
 * checked state, and it is sent to the native adapter on click. Other items resolve Lua action and
 * state functions, refresh their state from the state function when loaded, and call the action on
 * click.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.Localization;
using static Bravevia.Phoenix.UI.Interactions.Scripts;
using System.Windows.Controls;
using System.Windows;
using NcEditor;
using System.IO;

namespace NcEditorHost
{
    public class CContextMenu : ContextMenu
    {
        public enum WaterjetTechnics
        {
            waterjet_crc = 0x0001, //补偿
            waterjet_leadline = 0x0002, //引入线
            waterjet_punching = 0x2007, //打孔
        }
        /// <summary>
        /// A missing file, or a Root without children, returns true and leaves the menu empty. Any
        /// exception while loading or building returns false after showing it in a message box.
        /// Such exceptions include a missing Root, an index past the last child, a Text shorter
        /// than five characters and an unknown TargetType name.
        /// </summary>
        public bool SetMainMenu(string xmlFile, CContextMenuType contextMenuClassification)
        {
            try
            {
                if (File.Exists(xmlFile))
                {
                    XmlDocument xmlDocument = new XmlDocument();
                    xmlDocument.Load(xmlFile);
                    XmlNodeList xmlNodeList = xmlDocument.SelectSingleNode("Root").ChildNodes;
                    if (xmlNodeList.Count > 0)
                    {
                        // The enum's integer value is used as a zero-based child index, so the
                        // children under Root must appear in the same order as the
                        // CContextMenuType values.
                        XmlNode childNode = xmlNodeList.Item((int)contextMenuClassification);              
                        // SetItem returns false when a top-level item lacks a required function,
                        // and the entries added before that point stay in the menu.
                        if ( !SetItem(childNode) )
                          return false ;
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// Recursively appends the element children of xNode under preMenuItem. Unlike SetItem, an
        /// item missing its action or state function is logged and skipped instead of aborting the
        /// whole build.
        /// </summary>
        private void SetSubItem(RightMenuItem preMenuItem, XmlNode xNode)
        {
            foreach(XmlNode xmlNode in xNode.ChildNodes)
            {
                XmlElement xe = (XmlElement)xmlNode;
                RightMenuItem menuItem = new RightMenuItem();
                var type = xe.GetAttribute("Type");
                switch (type)
                {
                    case "Menu":
                        // An empty Visibility skips the element and all its children. An explicit
                        // "false" skips the element itself, but its children are still processed.
                        // Convert.ToBoolean throws on anything other than true or false.
                        if (string.IsNullOrWhiteSpace(xe.GetAttribute("Visibility")))
                        { continue; }
                        else
                        {
                            if (!Convert.ToBoolean(xe.GetAttribute("Visibility")))
                            {
                                if (xmlNode.ChildNodes.Count != 0)
                                {
                                    SetSubItem(menuItem, xmlNode);
                                }
                                continue;
                            }
                        }
                        // Text is read as five leading characters, then "key,fallback", then one
                        // closing character. For example, "abcd(UI.Copy,Copy)" loses "abcd(" and
                        // ")" and becomes Localizer.LS("UI.Copy", "Copy"). Without a comma, the
                        // whole raw Text becomes the header.
                        string strHeader = xe.GetAttribute("Text").Substring(5);
                        string[] lsText = strHeader.Remove(strHeader.Length - 1).Split(',');
                        if (lsText.Length > 1)
                        {
                            menuItem.Header = Localizer.LS(lsText[0], lsText[1]); 
                        }
                        else
                        {
                            menuItem.Header = xe.GetAttribute("Text"); 
                        }
                        break;
                    // The XML spells the type "Seperator". A separator is added to the parent and
                    // no other attribute of the element is read.
                    case "Seperator":
                        {
                            Separator sSeperator = new Separator();
                            preMenuItem.Items.Add(sSeperator);
                            continue;
                        }                        
                    default:
                        continue;
                }
                if (!string.IsNullOrWhiteSpace(xe.GetAttribute("ShortKey")))
                {
                    menuItem.InputGestureText = xe.GetAttribute("ShortKey");
                }

                // The local target type defaults to CADCAM, so an element without TargetType takes
                // the Lua path below. FunctionTargetType on the item is assigned only when the
                // attribute is present.
                TargetType menuTargetType = TargetType.CADCAM;
                if (!string.IsNullOrWhiteSpace(xe.GetAttribute("TargetType")))
                {
                    string targetTypeName = xe.GetAttribute("TargetType");
                    menuTargetType = (TargetType)Enum.Parse(typeof(TargetType), targetTypeName);
                    menuItem.FunctionTargetType = menuTargetType;
                }

                string functionName = xe.GetAttribute("ActionFunction");
                // Only leaves need an ActionFunction, so a submenu header may omit it. Tag keeps
                // the name, possibly empty, for both routing paths.
                if (string.IsNullOrEmpty(functionName) && xmlNode.ChildNodes.Count == 0)
                {
                    Bravevia.Phoenix.LogService.Log.Warning(string.Format(Localizer.LS("UI.Controls.NoStateFunction", "{0}菜单项构建失败"), menuItem.Header), null);
                    continue;
                }
                menuItem.Tag = functionName;

                // NORMAL items get no Lua functions. Their enabled and checked state comes from
                // the editor each time the item loads.
                if(menuTargetType == TargetType.NORMAL)
                {
                    menuItem.Loaded += NcEditorMenuItem_Loaded;
                }                
                else
                {
                    // The Lua path requires a StateFunction even on a submenu header. Without one,
                    // the item is dropped together with its children.
                    menuItem.ActionFunction = Lua.GetFunction(functionName);
                    string stateFunctionName = xe.GetAttribute("StateFunction");
                    if (string.IsNullOrEmpty(stateFunctionName))
                    {
                        Bravevia.Phoenix.LogService.Log.Warning(string.Format(Localizer.LS("UI.Controls.NoStateFunction", "{0}菜单项构建失败"), menuItem.Header), null);
                        continue;
                    }
                    menuItem.StateFunction = Lua.GetFunction(stateFunctionName);
                    // Idle_Tick runs on Loaded here, so the state is re-evaluated whenever the
                    // item is shown.
                    menuItem.Loaded += Idle_Tick;
                    menuItem.Unloaded -= Idle_Tick;
                }
                // Click is attached only to leaves that name a function, so clicking a submenu
                // header runs nothing.
                if (!string.IsNullOrEmpty(functionName) && xmlNode.ChildNodes.Count == 0)
                {
                    menuItem.Click += OnClick;
                }

                preMenuItem.Items.Add(menuItem);

                if (xmlNode.ChildNodes.Count == 0)
                    continue;
                else
                {
                    SetSubItem(menuItem, xmlNode);
                }
            }
        }

        /// <summary>
        /// Handles attributes the same way as SetSubItem, but for top-level entries added to this
        /// menu. A leaf without ActionFunction, or a Lua item without StateFunction, logs a warning
        /// and stops the whole build with false.
        /// </summary>
        private bool SetItem(XmlNode xNode)
        {
            foreach (XmlNode xmlNode in xNode.ChildNodes)
            {
                XmlElement xe = (XmlElement)xmlNode;
                RightMenuItem menuItem = new RightMenuItem();
                var type = xe.GetAttribute("Type");
                switch (type)
                {
                    case "Menu":
                        // At top level, an empty or false Visibility hides the entry together with
                        // all its children.
                        if (string.IsNullOrWhiteSpace(xe.GetAttribute("Visibility")) || !Convert.ToBoolean(xe.GetAttribute("Visibility")))
                        {
                            continue;
                        }
                        string strHeader = xe.GetAttribute("Text").Substring(5);
                        string[] lsText = strHeader.Remove(strHeader.Length - 1).Split(',');
                        if (lsText.Length > 1)
                        {
                            menuItem.Header = Localizer.LS(lsText[0], lsText[1]);
                        }
                        else
                        {
                            menuItem.Header = xe.GetAttribute("Text");
                        }
                        break;
                    case "Seperator":
                        {
                            Separator sSeperator = new Separator();
                            this.Items.Add(sSeperator);
                            continue;
                        }
                    default:
                        continue;
                }
                if (!string.IsNullOrWhiteSpace(xe.GetAttribute("ShortKey")))
                {
                    menuItem.InputGestureText = xe.GetAttribute("ShortKey");
                }

                TargetType menuTargetType = TargetType.CADCAM;
                if (!string.IsNullOrWhiteSpace(xe.GetAttribute("TargetType")))
                {
                    string targetTypeName = xe.GetAttribute("TargetType");
                    menuTargetType = (TargetType)Enum.Parse(typeof(TargetType), targetTypeName);
                    menuItem.FunctionTargetType = menuTargetType;
                }

                string functionName = xe.GetAttribute("ActionFunction");
                // Tag stays null for a submenu header without a function, which makes Idle_Tick
                // and the NORMAL handlers return early for it.
                if (string.IsNullOrEmpty(functionName))
                {
                    if (xmlNode.ChildNodes.Count == 0)
                    {
                        Bravevia.Phoenix.LogService.Log.Warning(string.Format(Localizer.LS("UI.Controls.NoStateFunction", "{0}菜单项构建失败"), menuItem.Header), null);
                        return false;
                    }                       
                }
                else
                {
                    menuItem.Tag = functionName;
                }

                if (menuTargetType == TargetType.NORMAL)
                {
                    menuItem.Loaded += NcEditorMenuItem_Loaded;
                }
                else
                {
                    menuItem.ActionFunction = Lua.GetFunction(functionName);
                    string stateFunctionName = xe.GetAttribute("StateFunction");
                    if (string.IsNullOrEmpty(stateFunctionName))
                    {
                        Bravevia.Phoenix.LogService.Log.Warning(string.Format(Localizer.LS("UI.Controls.NoStateFunction", "{0}菜单项构建失败"), menuItem.Header), null);
                        return false;
                    }
                    menuItem.StateFunction = Lua.GetFunction(stateFunctionName);
                    menuItem.Loaded += Idle_Tick;
                    menuItem.Unloaded -= Idle_Tick;
                }
                if (!string.IsNullOrEmpty(functionName) && xmlNode.ChildNodes.Count == 0)
                {
                    menuItem.Click += OnClick;
                }

                this.Items.Add(menuItem);

                if (xmlNode.ChildNodes.Count == 0)
                    continue;
                else
                {
                    SetSubItem(menuItem, xmlNode);
                }
            }
            return true;
        }

        /// <summary>
        /// Mirrors the Lua state function's result in IsEnabled and IsChecked. Items without a Tag,
        /// items not yet visible and items without a state function keep their current state.
        /// </summary>
        private void Idle_Tick(object sender, EventArgs e)
        {
            RightMenuItem menuItem = sender as RightMenuItem;
            if(menuItem.Tag == null)
            {
                return;
            }
            if (!menuItem.IsVisible)
            {
                return;
            }
            if (menuItem.StateFunction == null)
            {
                return;
            }

            MenuItemState state = GetState(menuItem);
            // ItemState is assigned only when it changes, while the flags below are set again on
            // every call.
            if (state != menuItem.ItemState)
                menuItem.ItemState = state;
            switch (state)
            {
                case MenuItemState.DISABLED:
                    menuItem.IsEnabled = false;
                    menuItem.IsChecked = false;
                    break;
                case MenuItemState.ENABLED:
                    menuItem.IsEnabled = true;
                    menuItem.IsChecked = false;
                    break;
                case MenuItemState.CHECKED:
                    menuItem.IsEnabled = true;
                    menuItem.IsChecked = true;
                    break;
                case MenuItemState.CHECKEDANDDISABLED:
                    menuItem.IsEnabled = false;
                    menuItem.IsChecked = true;
                    break;
                // Any integer outside the four known states lands here and disables and unchecks
                // the item.
                default:
                    menuItem.IsEnabled = false;
                    menuItem.IsChecked = false;
                    break;

            }
        }

        /// <summary>
        /// Returns false for a null function or when the Lua call throws, which is logged as a
        /// warning. The Lua return values are ignored.
        /// </summary>
        private bool DoCallLuaFunction(object functionName)
        {
            if (functionName == null)
            {
                return false;
            }
            try
            {
                Lua.CallFunction(functionName, null);
            }
            catch (Exception ex)
            {
                Bravevia.Phoenix.LogService.Log.Warning(
                    string.Format(Localizer.LS("UI.Controls.DoCallFunctionMessage", "{0}异常，异常信息：{1}"), "DoCallFunction", ex.Message),
                    null);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Converts the state function's first return value into a MenuItemState. A first value of
        /// 2 or "2" parses to 2 and is cast directly, so the Lua numbers must match the enum
        /// values. NORMAL items, a missing function, no result, a non-integer value or an exception
        /// all yield DISABLED.
        /// </summary>
        private MenuItemState GetState(RightMenuItem menuItem)
        {
            if (menuItem.FunctionTargetType == TargetType.NORMAL)
            {
                return MenuItemState.DISABLED;
            }
            if (menuItem.StateFunction == null)
            {
                return MenuItemState.DISABLED;
            }
            try
            {
                var result = Lua.CallFunction(menuItem.StateFunction, null);
                if (result == null)
                {
                    Bravevia.Phoenix.LogService.Log.Warning(string.Format(Localizer.LS("UI.Controls.RightMenuStateNoResult", "{0}RightMenu 的 StateFunction（{1}）函数没有返回值，此函数应该返回MenuItemState类型值！"),
                        menuItem.Header,
                        menuItem.StateFunction.ToString()), null);
                    Runtime.Instance.Application.MajorTimer.IdleTick -= Idle_Tick;
                    return MenuItemState.DISABLED;
                }

                int state = -1;
                if (result[0] != null && int.TryParse(result[0].ToString(), out state))
                {
                    return (MenuItemState)state;
                }
                else
                {
                    return MenuItemState.DISABLED;
                }
            }
            catch (Exception ex)
            {
                Bravevia.Phoenix.LogService.Log.Warning(
                    string.Format(Localizer.LS("UI.Controls.RightMenuExceptionMessage", "{0}异常，异常信息：{1}"), "RightMenu", ex.Message),
                    null);

                Runtime.Instance.Application.MajorTimer.IdleTick -= Idle_Tick;
                return MenuItemState.DISABLED;
            }
        }

        /// <summary>
        /// Lets the native adapter fill cmdUI for the message, then copies the result. bEnable sets
        /// IsEnabled, and only an nCheck of exactly 1 marks the item checked.
        /// </summary>
        private void SetMenuItemState(MenuItem menuItem, NcEditorMsg msg, CNcCmdUI cmdUI)
        {
            NcEditorMainViewHost.Instance.Adapter.OnUpdateCmdMsg(msg, cmdUI);
            menuItem.IsEnabled = cmdUI.bEnable;
            menuItem.IsChecked = cmdUI.nCheck == 1;
        }
                

        /// <summary>
        /// Maps the command name in Tag to an editor message and queries its state. An empty Tag,
        /// or a name that maps to INVALID, leaves the item unchanged.
        /// </summary>
        private void NcEditorMenuItem_Loaded(object sender, RoutedEventArgs e)
        {
            RightMenuItem menuItem = sender as RightMenuItem;
            if(menuItem.Tag == null || string.IsNullOrEmpty(menuItem.Tag.ToString()))
            {
                return;
            }
            NcEditorMsg msg = NcEditorMsgHelper.GetMsg(menuItem.Tag.ToString());
            if (msg == NcEditorMsg.INVALID)
                return;
            CNcCmdUI cmdUI = new CNcCmdUI();
            SetMenuItemState(menuItem, msg, cmdUI);
        }

        /// <summary>
        /// NORMAL items send their Tag name to the editor, and every other item runs its Lua action
        /// function.
        /// </summary>
        private void OnClick(object sender, RoutedEventArgs e)
        {
            RightMenuItem menuItem = sender as RightMenuItem;
            if (menuItem.FunctionTargetType == TargetType.NORMAL)
            {
                NcEditorMenuItem_Click(menuItem);
                return;
            }
            CNCMenuItem_Click(menuItem);
        }

        private void CNCMenuItem_Click(RightMenuItem menuItem)
        {
            if (menuItem.ActionFunction == null)
            {
                return;
            }
            DoCallLuaFunction(menuItem.ActionFunction);
        }

        /// <summary>
        /// Sends the raw Tag string to the adapter, not the message that NcEditorMsgHelper maps it
        /// to.
        /// </summary>
        private void NcEditorMenuItem_Click(RightMenuItem menuItem)
        {
            if (menuItem.Tag == null || string.IsNullOrEmpty(menuItem.Tag.ToString()))
            {
                return;
            }
            string funcName = menuItem.Tag.ToString();
            NcEditorMainViewHost.Instance.Adapter.SendNcEditorMsg(funcName);
        }        
    }
}
