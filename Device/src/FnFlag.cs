/*
 * Sends a caller-supplied byte array to the controller under ID 0x0021. Set runs SetCallback
 * synchronously on the app thread and returns the write result the callback stored. Update does
 * nothing, and Dispatch returns false for every package.
 */
using System;

namespace Bravevia.MotionControl
{
    public class FnFlag : IControllerApp
    {
        #region 数据域
        private Controller owner;

        #endregion

        #region 构造函数
        public FnFlag(Controller owner)
        {
            this.owner = owner;
            AppName = "FnFlag";
        }

        public bool Set(Byte[] config)
        {
            FnFlagPara param = new FnFlagPara();
            param.Config = config;
            param.Result = true;
            owner.Owner.Owner.appThread.appSynchronizationContext.Send(SetCallback, param);
            return param.Result;
        }

        private unsafe void SetCallback(object obj)
        {
            FnFlagPara param = (FnFlagPara)obj;
            // The count is cast to a byte, so 256 entries become 0 and produce a bare 3-byte
            // package.
            Byte num = (Byte)(param.Config.Length);
            byte[] package = new byte[3 + num];
            fixed (byte* p = package)
            {
                // Unlike the other apps here, byte 0 holds the data count, not the package length;
                // for example, 5 data bytes give byte 0 = 5 in an 8-byte package.
                p[0] = num;
                *(UInt16*)(p + 1) = 0x0021;
                for (int i = 0; i < num; i++)
                {
                    p[3 + i] = param.Config[i];
                }

            }

            param.Result = owner.WriteAppInfo(package, 6);

        }
        #endregion

        #region IControllerApp
        public void Update()
        {
        }

        public bool Dispatch(byte[] package)
        {
            return false;
        }



        public String AppName { get; private set; }
        #endregion
    }
}
