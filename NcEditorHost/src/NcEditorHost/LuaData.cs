/*
 * Declares menu item states, where 0x3 combines the disabled and checked bits, and the kinds of
 * context menu selection.
 */
using LuaNet;

namespace NcEditorHost
{
    public enum MenuItemState
    {
        ENABLED = 0x0, //启用
        DISABLED = 0x1, //禁用
        CHECKED = 0x2, //选中
        CHECKEDANDDISABLED = 0x3, //选中并禁用
    };

    public enum CContextMenuType
    { 
        NoneSelected = 0x0,
        SingleSelected = 0x1,
        MultiSelected = 0x2,
    };
}
