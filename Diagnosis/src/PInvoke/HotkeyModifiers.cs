/*
 * Global hotkey modifier bits, where each combined member is the OR of single keys, e.g. ALT 0x1 |
 * SHIFT 0x4 = 0x5.
 */
namespace Diagnosis.PInvoke
{
    /// <summary>
    /// 全局快捷键修饰符
    /// </summary>
    internal enum HotkeyModifiers
    {
        MOD_ALT = 0x1,
        MOD_CONTROL = 0x2,
        MOD_ALT_CONTROL = 0x3,
        MOD_SHIFT = 0x4,
        MOD_ALT_SHIFT = 0x5,
        MOD_CONTROL_SHIFT = 0x6,
        MOD_ALT_CONTROL_SHIFT = 0x7,
        MOD_WIN = 0x8
    }
}
