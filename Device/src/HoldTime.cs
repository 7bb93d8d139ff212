/*
 * Configures per-axis hold times and keeps the values the controller reports back. Set validates
 * the entries. On the app thread it serialises them into a fixed 164-byte buffer and raises
 * writeEnable. Update then writes that buffer on each call until a write succeeds. Dispatch parses
 * ID 0x0032 replies into resHoldConfig, which Set resizes to the entry count, and ignores packages
 * while a write is still pending.
 */
using System;
using System.Linq;

namespace Bravevia.MotionControl
{
    public class HoldTime : IControllerApp
  {

        #region 数据域
        byte[] buffer;

        bool writeEnable = false;

        private Controller owner;
        #endregion

        #region 构造函数
        public HoldTime(Controller owner)
        {
            this.owner = owner;
            AppName = "HoldTime";
            this.writeEnable = false;
            // A 3-byte header plus 5 bytes per entry: the remaining 161 bytes hold 32 entries with
            // one byte to spare.
            this.buffer = new byte[164];
        }
        #endregion


        #region IControllerApp
        /// <summary>
        /// Index is allowed to equal NumofAxis. The config array length is checked against the
        /// buffer's 32-entry capacity.
        /// </summary>
        public void Set(HoldConfig[] config)
        {
            // Each HoldTimeValue must be 0..2000; one bad entry aborts the whole request before
            // anything is queued.
            for (int i = 0; i < config.Length; i++)
            {
                if (config[i].Index < 0 || config[i].Index > this.owner.NumofAxis)
                {
                    throw new ArgumentException("轴索引配置错误。");
                }
                if (config[i].HoldTimeValue < 0 || config[i].HoldTimeValue > 2000)
                {
                    throw new ArgumentException("时间配置错误。");
                }
            }
            if (config.Length > (buffer.Length - 3) / 5)
            {
                throw new ArgumentException("配置数量超出范围。");
            }
            // A configuration still waiting for Update blocks a new one, so the pending buffer is
            // not overwritten before it is sent.
            if (this.writeEnable) throw new ArgumentException("正在配置中。");

            // A fresh array sized to this request; replies fill at most this many entries, and
            // entries without a reply stay zero.
            resHoldConfig = new HoldConfig[config.Length];
            owner.Owner.Owner.appThread.appSynchronizationContext.Send(SetCallback, config);
        }

        private unsafe void SetCallback(object obj)
        {
            HoldConfig[] param = (HoldConfig[])obj;
            int count = param.Length;
            // Two entries give 3 + 2 * 5 = 13, while Update still writes the whole 164-byte
            // buffer.
            buffer[0] = (byte)(3 + count * 5);
            buffer[1] = 0x32;
            buffer[2] = 0x00;
            fixed (byte* p = buffer)
            {
                for (int i = 0; i < count; i++)
                {
                    // Entry i occupies bytes 3 + 5i to 7 + 5i: the axis index, then the hold time
                    // as a native-order Int32.
                    p[3 + i * 5] = param[i].Index;
                    *(int*)(p + 3 + 1 + i * 5) = param[i].HoldTimeValue;
                }
            }
            this.writeEnable = true;//写完 buffer 后才开放此 flag
        }


        /// <summary>
        /// 发送消息
        /// </summary>
        public void Update()
        {
            if (!this.writeEnable) return;

            // A failed write leaves writeEnable set, so the next Update tries again.
            if (!owner.WriteAppInfo(buffer, 6))
            {
                return;
            }
            this.writeEnable = false; ;
        }



        public unsafe bool Dispatch(byte[] package)
        {
            if (package == null || package.Length < 3) return false;
            if (this.writeEnable) return false;
            fixed (byte* p = package)
            {
                UInt16 pnn = *(UInt16*)(p + 1);
                if (pnn == 0x0032)
                {
                    // For example, p[0] = 13 gives 10 data bytes and therefore 2 entries.
                    int realByteCount = ((p[0] - 1) - 2); //下位机给的字节数据中包含了控制字指令，故要减2
                    int readCount = realByteCount / 5;
                    // The count is also capped by the bytes actually present and by resHoldConfig,
                    // so an overstated length byte cannot read or write past either array.
                    readCount = Math.Min(readCount, (package.Length - 3) / 5);
                    readCount = resHoldConfig == null ? 0 : Math.Min(readCount, resHoldConfig.Length);

                    for (int i = 0; i < readCount; i++)
                    {
                        // Array elements of a struct type are variables, so these assignments
                        // change the entries stored in resHoldConfig.
                        resHoldConfig[i].Index = p[3 + i * 5];
                        resHoldConfig[i].HoldTimeValue = *(int*)(p + 3 + 1 + i * 5);
                    }
                }
            }
            // Any package that passes the first checks returns true, whatever its ID.
            return true;
        }

        private Boolean result { get; set; }



        public String AppName { get; private set; }
        #endregion





        #region 返回   BlockTime 的配置值
        public HoldConfig[] resHoldConfig { get; private set; }

        public struct HoldConfig
        {
            public byte Index;
            public Int32 HoldTimeValue;
        }

        #endregion
    }
}
