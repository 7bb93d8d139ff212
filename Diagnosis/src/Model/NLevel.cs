/*
 * Flag enum of three timer precision levels, each a distinct bit.
 */
using System;

namespace Diagnosis.Model
{
    /// <summary>
    /// 定时器类型枚举
    /// </summary>
    [Flags]
    public enum NLevel : int
    {
        critical=4,normal=2,idle=1
    }
}
