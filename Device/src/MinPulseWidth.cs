/*
 * Sets the controller's minimum pulse width and stores the value the controller reports. Set
 * returns false for widths outside 1..65535 before anything is sent; otherwise it runs SetCallback
 * synchronously on the app thread. Result starts true and is cleared only by a failed write.
 * Dispatch copies the 16-bit value from ID 0x1601 replies into ReturnValue.
 */
using System;

namespace Bravevia.MotionControl
{
    public class MinPulseWidth : IControllerApp
    {
        #region 数据域
        private Controller owner;
        public String AppName { get; private set; }
        public UInt16 ReturnValue { get; private set; }

        #endregion

        #region 构造函数
        public MinPulseWidth(Controller owner)
        {
            this.owner = owner;
            AppName = "MinPulseWidth";
        }                 
        #endregion

        public bool Set(MinPulseWidthConfig config)
        {
            if (config.MinPulseWidth < 1 || config.MinPulseWidth > 0xFFFF)
            {
                return false;
            }
            MinPulseWidthPara param = new MinPulseWidthPara();
            param.Config = config;
            param.Result = true;
            owner.Owner.Owner.appThread.appSynchronizationContext.Send(SetCallback, param);
            return param.Result;
        }

        private unsafe void SetCallback(object obj)
        {
            MinPulseWidthPara param = (MinPulseWidthPara)obj;
            // Layout: byte 0 is the length 5, bytes 1-2 are ID 0x1601, and bytes 3-4 hold the
            // width as a native-order UInt16.
            byte[] package = new byte[5];
            fixed (byte* p = package)
            {
                p[0] = (byte)package.Length;
                *(UInt16*)(p + 1) = 0x1601;
                *(UInt16*)(p + 3) = (UInt16)(param.Config.MinPulseWidth);
            }
            if (!owner.WriteAppInfo(package, 6))
            {
                param.Result = false;
            }
        }
        #region IControllerApp
        public void Update()
        {
        }
        public unsafe bool Dispatch(byte[] package)
        {
            fixed (byte* p = package)
            {
                UInt16 pnn = *(UInt16*)(p + 1);
                if (pnn != 0x1601)
                {
                    return false;
                }
                this.ReturnValue = *(UInt16*)(p + 3);
                // Returns false whether or not the package was a 0x1601 reply.
                return false;
            }
        }
        #endregion
    }
}
