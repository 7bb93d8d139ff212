/*
 * The three timer precision levels, numbered 1 to 3, each carrying a Description text.
 */
using System.ComponentModel;

namespace Diagnosis.Model
{
    /// <summary>
    /// LuaModule定时器类型
    /// </summary>
    public enum TimerType
    {
        [Description("高精度")]
        Critical = 1,

        [Description("普通精度")]
        Normal = 2,

        [Description("低精度")]
        Idle = 3
    }
}
