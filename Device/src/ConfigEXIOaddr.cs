/*
 * Sends the controller's EXIO slave addresses once owner.HasGotInMap is true. ExioAddrConfig reads
 * the addresses from the config entry for this controller number. On the app thread it builds the
 * package and raises a pending flag. Update, called repeatedly, writes the package once the flag
 * is set and the map condition holds. The true result of ExioAddrConfig reflects only that the
 * package was built, not that it was sent.
 */
using System;
using System.Diagnostics;

namespace Bravevia.MotionControl
{
    public class ConfigEXIOaddr : IControllerApp
  {
        #region 数据域
        private Controller owner;
        private byte[] addrPara;
        private bool isNeedSend;
        #endregion

        #region 构造函数
        public ConfigEXIOaddr(Controller owner)
        {
            this.owner = owner;
            AppName = "ConfigEXIOaddr";
        }               
        #endregion
        public bool ExioAddrConfig()
        {
            int count = owner.Owner.Owner.Owner.ControllerInfoCFG[owner.CtrlNo].NumOfExio;
            byte[] exioAddr = new byte[count];
            for (int i = 0; i < count; i++)
            {
                // Each slave address keeps only its low byte.
                exioAddr[i] = (byte)owner.Owner.Owner.Owner.ControllerInfoCFG[owner.CtrlNo].ExioCtrl[i].SlaveAddr;
            }
            EXIOaddrPara param = new EXIOaddrPara();
            param.Addr = exioAddr;
            param.Result = true;
            owner.Owner.Owner.appThread.appSynchronizationContext.Send(ConfigEXIOaddrCallback,param);
            return param.Result;

        }
        private void ConfigEXIOaddrCallback(object obj)
        {
            EXIOaddrPara param = (EXIOaddrPara)obj;
            int count = param.Addr.Length + 3;
            addrPara = new byte[count];
            // Byte 0 is the total length, 3 plus one byte per address, so 4 EXIO modules give 7;
            // bytes 1-2 form ID 0x4001, low byte first.
            addrPara[0] = (byte)count;
            addrPara[1] = 0x01;
            addrPara[2] = 0x40;

            for (int i = 0; i < param.Addr.Length; i++)
            {
                addrPara[3 + i] = param.Addr[i];
            }
            this.isNeedSend = true;
            param.Result = true;
        }

        public void Update()
        {
            if (this.isNeedSend && owner.HasGotInMap)
            {
                Trace.WriteLine(">> r3 HasGotInMap");
                if (!owner.WriteAppInfo(addrPara, 6))
                {
                    this.ErrorCode = 1;
                }
                // Cleared even when the write fails, so a failed send is not retried; only
                // ErrorCode 1 records it.
                this.isNeedSend = false;
            }
        }

        public bool Dispatch(byte[] package)
        {
            return true;
        }



        public String AppName { get; private set; }
        public Byte ErrorCode { get;  set; }
    }


}
