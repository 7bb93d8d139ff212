/*
 * Packs follow-tapping parameters into a 38-byte package and has the controller write it on the
 * controller app thread, returning whether the write succeeded. Separately, Dispatch parses state
 * replies into two cached fields, and Get returns those fields. The two paths share no state: Set
 * never updates mode or master, so Get reflects only the last accepted reply.
 */
using System;

namespace Bravevia.MotionControl
{
    /// <summary>
    /// Follow tapping (追随攻丝) of the Lambda boards: Set sends the follow and compensation
    /// parameters as [len][u16 0x0040][data]; the board answers 0x0041 with its mode and master axis.
    /// </summary>
    public class DrillTap : IControllerApp
    {
        /// <summary>
        /// Ids occupy bytes 1–2 in machine byte order. Dispatch rejects any package with another
        /// id, which leaves that package for other apps.
        /// </summary>
        private const ushort PNN_SET = 0x0040, PNN_STATE = 0x0041;
        private readonly Controller owner;
        private int mode, master;

        public DrillTap(Controller owner)
        {
            this.owner = owner;
            AppName = "DrillTap";
        }

        private class SetPara
        {
            public byte[] Package;
            public bool Result;
        }

        public unsafe bool Set(byte onOffSign, byte sign, int followRatioNum, int followRatioDen, byte index,
            int stopMaxSpeed, int compRatioNum, int compRatioDen, int maxStopCompensationDiffer, int mode, int master)
        {
            // Layout: byte 0 is the length, bytes 1–2 the id, bytes 3 and 4 the two sign bytes,
            // then 32-bit values at 5 and 9, the index byte at 13, and six more 32-bit values
            // covering bytes 14 to 37. That adds up to 38 bytes.
            byte[] package = new byte[38];
            fixed (byte* p = package)
            {
                p[0] = (byte)package.Length;
                *(UInt16*)(p + 1) = PNN_SET;
                p[3] = onOffSign;
                p[4] = sign;
                *(Int32*)(p + 5) = followRatioNum;
                *(Int32*)(p + 9) = followRatioDen;
                p[13] = index;
                *(Int32*)(p + 14) = stopMaxSpeed;
                *(Int32*)(p + 18) = compRatioNum;
                *(Int32*)(p + 22) = compRatioDen;
                *(Int32*)(p + 26) = maxStopCompensationDiffer;
                *(Int32*)(p + 30) = mode;
                *(Int32*)(p + 34) = master;
            }
            SetPara para = new SetPara { Package = package };
            // Send runs the write on the app thread and blocks until it finishes, so para.Result
            // is set before the return below. An exception thrown by WriteAppInfo is rethrown
            // here.
            owner.Owner.Owner.appThread.appSynchronizationContext.Send(o => para.Result = owner.WriteAppInfo(para.Package, 6), null);
            return para.Result;
        }

        /// <summary>
        /// The mode and master axis the board reported last.
        /// </summary>
        public void Get(ref int mode, ref int master)
        {
            mode = this.mode;
            master = this.master;
        }

        public unsafe bool Dispatch(byte[] package)
        {
            // 11 bytes is the minimum for a state reply: the length byte, the 2-byte id, mode at
            // bytes 3–6 and master at bytes 7–10.
            if (package == null || package.Length < 11)
                return false;
            fixed (byte* p = package)
            {
                if (*(UInt16*)(p + 1) != PNN_STATE)
                    return false;
                mode = *(Int32*)(p + 3);
                master = *(Int32*)(p + 7);
            }
            return true;
        }

        public String AppName { get; private set; }
    }
}
