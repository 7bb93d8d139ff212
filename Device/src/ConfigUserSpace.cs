using System;

namespace Bravevia.MotionControl
{
    /// <summary>
    /// This wraps the native user-space calls. Callers give the flash address itself (the user
    /// space starts at offset 70), and it reaches the native call unchanged.
    /// </summary>
    public class ConfigUserSpace
    {
        #region private dataMember
        private readonly String FnapName;
        private readonly Device Owner;

        private enum ConfigType
        {
            INT = 1,
            BIT
        }

        private const byte offset = 70;
        #endregion

        #region public
        public ConfigUserSpace(Device d, String name)
        {
            Owner = d;
            this.FnapName = name;
        }

        public unsafe bool Set(ConfigAdapter aptPara)
        {
            if (!Verify(ref aptPara)) return false;
            fixed (byte* p = aptPara.Vals)
            {
                if (!NativeMethods.SetUserSpace(aptPara.Type, aptPara.Addr, p, aptPara.Len))
                {
                    return false;
                }
            }
            return true;
        }
        public unsafe bool Get(ConfigAdapter aptPara)
        {
            if (!Verify(ref aptPara)) return false;
            fixed (byte* p = aptPara.Vals)
            {
                if (!NativeMethods.GetUserSpace(aptPara.Type, aptPara.Addr, p, aptPara.Len))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Only the INT type is accepted. Addr must be at most offset + 10 (80) and Len must be
        /// 1..offset+11-Addr; for example, Addr 77 allows at most 4.
        /// </summary>
        private Boolean Verify(ref ConfigAdapter aptPara)
        {
            if (aptPara.Type != (byte)(ConfigType.INT) || aptPara.Vals == null) return false;
            if (aptPara.Addr < 0 ||
            aptPara.Vals.Length != aptPara.Len ||
            aptPara.Len == 0) return false;
            if (aptPara.Type == (byte)(ConfigType.INT))
            {
                if (aptPara.Addr > offset + 10) return false;
                if (aptPara.Len > offset + 11 - aptPara.Addr) return false;
            }
            return true;
        }

        #endregion

        #region ConfigAdapter
        public struct ConfigAdapter
        {
            public Byte Type;
            public Byte Addr;  //起始地址
            public Byte[] Vals;
            public Byte Len; // 长度
        }

        #endregion
    }
}
