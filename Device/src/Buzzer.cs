/*
 * Sends a buzzer enable byte to the controller as a 4-byte app package. Set wraps the byte in a
 * BuzzerPara and runs SetCallback on the app thread through its synchronization context. The
 * callback builds and writes the package and stores the write result, which Set returns. Update
 * does nothing, and Dispatch returns false for every package.
 */
using System;

namespace Bravevia.MotionControl
{
    public class Buzzer : IControllerApp
    {
        #region 数据域
        private Controller owner;

        #endregion

        #region 构造函数
        public Buzzer(Controller owner)
        {
            this.owner = owner;
            AppName = "Buzzer";
        }

        public bool Set(Byte config)
        {
            BuzzerPara param = new BuzzerPara();
            param.Enable = config;
            param.Result = true;
            // Send runs the callback synchronously, so param.Result is final once this call
            // returns.
            owner.Owner.Owner.appThread.appSynchronizationContext.Send(SetCallback, param);
            return param.Result;
        }

        private unsafe void SetCallback(object obj)
        {
            BuzzerPara param = (BuzzerPara)obj;
            byte[] package = new byte[4];
            fixed (byte* p = package)
            {
                // Layout: byte 0 is the package length 4, bytes 1-2 are the ID 0x0020 in native
                // byte order, and byte 3 is the enable byte.
                p[0] = (byte)package.Length;
                *(UInt16*)(p + 1) = 0x0020;
                p[3] = param.Enable;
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
