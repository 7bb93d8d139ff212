/*
 * Starts and stops the module. Initiate opens the PUB socket before creating and starting the REP
 * side, and Halt undoes these in reverse order. Because rep doubles as the started flag, repeated
 * calls do nothing.
 */
using System;

namespace CNCPort
{
    /// <summary>
    /// 模块的端口, 由CNCPortHost反射创建: Launch/Terminate/Dispose调用Initiate/Halt/Dispose.
    /// </summary>
    public class CNCPort : IDisposable
    {
        /// <summary>
        /// 适配器的REP地址"tcp://IP:Port": 初值来自设置AdapterAddress, ADP_REQ_INIT改写
        /// </summary>
        public static string AdapterAddress { get; set; } = CNC.Setting("AdapterAddress");

        private CNCRep rep;

        public void Initiate()
        {
            if (rep != null) return;
            CNC.OpenPub();
            rep = new CNCRep();
            rep.start();
        }

        public void Halt()
        {
            if (rep == null) return;
            rep.stop();
            rep.Dispose();
            rep = null;
            CNC.ClosePub();
        }

        public void Dispose()
        {
            Halt();
        }
    }
}
