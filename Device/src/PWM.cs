/*
 * Drives three PWM-related controller commands and records the on-light mode the controller
 * reports. Set, SetOnLightMode and PwmEnable each run a packing callback synchronously on the app
 * thread and return the write result. Set and SetOnLightMode start from true and are cleared only
 * by a failed write. PwmEnable starts from false and takes the write result. OnLightMode changes
 * only when Dispatch sees an ID 0x0801 reply, not when SetOnLightMode is called.
 */
using System;

namespace Bravevia.MotionControl
{
    public class PWM : IControllerApp
    {
        #region 数据域
        private Controller owner;
        #endregion

        #region 构造函数
        public PWM(Controller owner)
        {
            this.owner = owner;
            AppName = "PWM";
        }
        #endregion

        public bool Set(PWMConfig config)
        {
            PWMPara param = new PWMPara();
            param.Config = config;
            param.Result = true;
            owner.Owner.Owner.appThread.appSynchronizationContext.Send(SetCallback, param);
            return param.Result;
        }

        private unsafe void SetCallback(object obj)
        {
            PWMPara param = (PWMPara)obj;
            // 8 bytes: ID 0x0016, Enable at byte 3, then DutyCycle at 4-5 and Frequency at 6-7 as
            // native-order UInt16.
            byte[] package = new byte[8];
            fixed (byte* p = package)
            {
                p[0] = (byte)package.Length;
                *(UInt16*)(p + 1) = 0x0016;
                p[3] = (byte)(param.Config.Enable);
                *(UInt16*)(p + 4) = (UInt16)(param.Config.DutyCycle);
                *(UInt16*)(p + 4 + 2) = (UInt16)(param.Config.Frequency);
            }

            if (!owner.WriteAppInfo(package, 6))
            {
              param.Result = false;
            }
        }

        public bool SetOnLightMode(int onLightMode)
        {
            PWMOnLightMode param = new PWMOnLightMode();
            param.OnLightMode = onLightMode;
            param.Result = true;
            owner.Owner.Owner.appThread.appSynchronizationContext.Send(SetOnLightModeCallback, param);
            return param.Result;
        }
        private unsafe void SetOnLightModeCallback(object obj)
        {
            PWMOnLightMode param = (PWMOnLightMode)obj;
            // 4 bytes: ID 0x0801 plus the low byte of the mode at byte 3, so a mode of 257 is sent
            // as 1.
            byte[] package = new byte[4];
            fixed (byte* p = package)
            {
                p[0] = (byte)package.Length;
                *(UInt16*)(p + 1) = 0x0801;
                p[3] = (byte)(param.OnLightMode);

            }

            if (!owner.WriteAppInfo(package, 6))
            {
              param.Result = false;
            }
        }
        public bool PwmEnable(PWMEnable config)
        {
            PWMEnablePara param = new PWMEnablePara();
            param.Config = config;
            param.Result =false;
            owner.Owner.Owner.appThread.appSynchronizationContext.Send(PwmEnableCallback,param);
            return param.Result;

        }
        public unsafe void PwmEnableCallback(object obj)
        {
            PWMEnablePara param = (PWMEnablePara)obj;
            // 31 bytes: ID 0x0008, then Switch, ByteID and Mask at bytes 3-5, and up to 25 data
            // bytes from byte 6.
            byte[] package = new byte[31];
            fixed (byte* p = package)
            {
                p[0] = (byte)package.Length;
                *(UInt16*)(p + 1) = 0x0008;
                p[3] = (byte)(param.Config.Switch);
                p[4] = (byte)(param.Config.ByteID);
                p[5] = (byte)(param.Config.Mask);
                if (param.Config.Data != null)
                {
                  // Data beyond 25 bytes is dropped and shorter data leaves the rest zero; null
                  // Data sends 25 zero bytes.
                  for (int i = 0; i < param.Config.Data.Length && 6 + i < package.Length; i++)
                  {
                    p[6 + i] = param.Config.Data[i];
                  }
                }

            }
            param.Result = owner.WriteAppInfo(package, 6);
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
                // Only the on-light mode reply is read; every other ID returns false.
                if (pnn != 0x0801)
                {
                    return false;
                }
                OnLightMode = p[3];
                return true;
            }
        }




        public String AppName { get; private set; }
        #endregion


        public int OnLightMode { get; private set; }
    }
}
