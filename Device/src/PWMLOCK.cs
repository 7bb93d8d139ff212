/*
 * Sends one lock value to the controller under ID 0x0050. Set runs SetCallback synchronously on
 * the app thread; Result starts true and is cleared only when the write fails. Update does
 * nothing, and Dispatch returns false for every package.
 */
using System;

namespace Bravevia.MotionControl
{
    public class PWMLOCK : IControllerApp
    {
        private Controller owner;
        public String AppName { get; private set; }
        #region 构造函数
        public PWMLOCK(Controller owner)
        {
            this.owner = owner;
            AppName = "PWMLOCK";
        }
        #endregion
        public bool Set(int nPWMLOCK)
        {
            PWMLOCKPara param = new PWMLOCKPara();
            param.nPWMLOCK = nPWMLOCK;
            param.Result = true;
            owner.Owner.Owner.appThread.appSynchronizationContext.Send(SetCallback, param);
            return param.Result;
        }

        private unsafe void SetCallback(object obj)
        {
            PWMLOCKPara param = (PWMLOCKPara)obj;
            // The package is six bytes, but only bytes 0-3 are filled; bytes 4-5 stay zero.
            byte[] package = new byte[6];
            fixed (byte* p = package)
            {
                p[0] = (byte)package.Length;
                *(UInt16*)(p + 1) = 0x0050;
                // Only the low byte of nPWMLOCK is sent; for example, 258 becomes 2.
                p[3] = (byte)(param.nPWMLOCK);

            }

            if (!owner.WriteAppInfo(package, 6))
            {
              param.Result = false;
            }
        }




        #region IControllerApp
        public bool Dispatch(byte[] package)
        {
            return false;
        }

        public void Update()
        {

        }

        #endregion

        #region PWMLOCKPara配置参数
        /// <summary>
        /// Carries the lock value into the callback and the write result back.
        /// </summary>
        private class PWMLOCKPara
        {
            public int nPWMLOCK { get; set; }
            public bool Result { get; set; }

        }
        #endregion

    }
}
