/*
 * Sends two PSO setup packages to the controller and keeps the error byte it returns. PSOConfig
 * and PSODistanceConfig each run a callback synchronously on the app thread. The callback lays the
 * config fields into a fixed-size package and writes it. PSOConfig reports failure only when the
 * write fails, while PSODistanceConfig starts from false and takes the write result. Dispatch
 * accepts only replies with ID 0x3701 and stores their byte 3 in ErrorCode.
 */
using System;

namespace Bravevia.MotionControl
{
    public class PSOProc : IControllerApp
    {
        
        #region 数据域
        private Controller owner;

        #endregion

        #region 构造函数
        public PSOProc(Controller owner)
        {
            this.owner = owner;
            AppName = "PSOProc";
        }
        #endregion


        public bool PSOConfig(PSOConfig config)
        {
            PSOConfigPara param = new PSOConfigPara();
            param.Config = config;
            param.Result = true;
            owner.Owner.Owner.appThread.appSynchronizationContext.Send(PSOCallback, param);
            return param.Result;
        }

        private unsafe void PSOCallback(object obj)
        {
            PSOConfigPara param = (PSOConfigPara)obj;
            // 24 bytes: a 3-byte header, then Distance at 3-4, Mode at 5, and PitchX/Y/Z as UInt16
            // at 6-11. Kx, Ky and Kz follow as Int32 at 12-23, all in native byte order.
            byte[] package = new byte[24];
            fixed (byte* p = package)
            {
                p[0] = (byte)package.Length;
                *(UInt16*)(p + 1) = 0x3701;
                *(UInt16*)(p + 3) = (UInt16)(param.Config.Distance);
                p[5] = (byte)(param.Config.Mode);
                *(UInt16*)(p + 6) = (UInt16)(param.Config.PitchX);
                *(UInt16*)(p + 8) = (UInt16)(param.Config.PitchY);
                *(UInt16*)(p + 10) = (UInt16)(param.Config.PitchZ);
                *(Int32*)(p + 12) = (Int32)(param.Config.Kx);
                *(Int32*)(p + 16) = (Int32)(param.Config.Ky);
                *(Int32*)(p + 20) = (Int32)(param.Config.Kz);


            }
            // Result was preset to true, so it stays true unless this write fails.
            if (!owner.WriteAppInfo(package, 6))
            {
                param.Result = false;
            }
        }


        public bool PSODistanceConfig(PSODistance config)
        {
            PSODistancePara param = new PSODistancePara();
            param.Config = config;
            param.Result = false;
            owner.Owner.Owner.appThread.appSynchronizationContext.Send(PSODistanceConfigCallback, param);
            return param.Result;
        }
        public unsafe void PSODistanceConfigCallback(object obj)
        {
            PSODistancePara param = (PSODistancePara)obj;
            // 27 bytes: 3 header bytes plus six Int32 values at offsets 3, 7, 11, 15, 19 and 23,
            // giving start then end for X, Y and Z.
            byte[] package = new byte[27];
            fixed (byte* p = package)
            {
               
                p[0] = (byte)package.Length;
                *(UInt16*)(p + 1) = 0x3702;
                *(Int32*)(p + 3 + 0 * 4) = (Int32)(param.Config.XStart);
                *(Int32*)(p + 3 + 1 * 4) = (Int32)(param.Config.XEnd);
                *(Int32*)(p + 3 + 2 * 4) = (Int32)(param.Config.YStart);
                *(Int32*)(p + 3 + 3 * 4) = (Int32)(param.Config.YEnd);
                *(Int32*)(p + 3 + 4 * 4) = (Int32)(param.Config.ZStart);
                *(Int32*)(p + 3 + 5 * 4) = (Int32)(param.Config.ZEnd);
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
                if (pnn != 0x3701)
                {
                    return false;
                }
                // Replies with ID 0x3702 never reach this line; they return false above.
                ErrorCode = p[3];



                return true;
            }
        }

        public String AppName { get; private set; }
        #endregion

        public Byte ErrorCode { get; set; }
    }
}
