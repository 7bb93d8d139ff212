/*
 * Keeps a cached enable flag for each of three channels and sends curve and enable settings to the
 * controller as length-prefixed packets. Every public write wraps its arguments in a parameter
 * object, runs the matching callback synchronously on the application thread's synchronization
 * context, and reads the outcome back from that object. Enable writes do not touch the cache; the
 * cache changes only when Dispatch accepts a reply packet. ArrayData exposes the cache as an
 * indexed view whose reads and writes go through GetIsEnable and SetIsEnable.
 */
using System;
using System.Dynamic;
namespace Bravevia.MotionControl
{
    public class DemarcateCurve : IControllerApp
    {
        public string AppName { get; private set; }
        private const Int32 MAX_FOLLOW_COUNT = 3;
        /// <summary>
        /// Filled only by Dispatch; read through Enable, which uses index 0, and through Enables.
        /// </summary>
        readonly bool[] enables = new bool[MAX_FOLLOW_COUNT];
        private Controller owner;
        public DemarcateCurve(Controller owner)
        {
            this.owner = owner;
            AppName = "DemarcateCurve";
            // The indexer checks the index against MAX_FOLLOW_COUNT before calling either
            // delegate, so GetIsEnable and SetIsEnable only ever receive indexes 0 to 2.
            Enables = new ArrayData<bool>(MAX_FOLLOW_COUNT, GetIsEnable, SetIsEnable);
        }
        public void Update()
        {

        }
        public unsafe bool Dispatch(byte[] package)
        {
            fixed (byte* fixed_package = package)
            {
                // Bytes 1 and 2 form the header after the length byte; the second one is used when
                // it is nonzero, otherwise the first.
                byte PnnId0 = fixed_package[1];
                byte PnnId1 = fixed_package[2];
                byte pnnId = PnnId1 == 0 ? PnnId0 : PnnId1;
                if (pnnId != 2)
                {
                    return false;
                }
                // Only odd PnnId0 values pass, so the packets accepted are those whose PnnId1 is
                // 2; a header of 2 then 0 passes the first test but fails here because (2 - 1) % 2
                // is 1.
                if (((PnnId0 - 1) % 2) != 0)
                {
                    return false;
                }
                // Example: header bytes 3 and 2 give index (3 - 1) / 2 = 1, while a PnnId0 of 7
                // gives 3 and is rejected below; this is the inverse of the 2 * index + 1 header
                // that UpdateIsEnable writes.
                int index = (PnnId0 - 1) / 2;
                if (index < MAX_FOLLOW_COUNT)
                {
                    // Any nonzero status byte at offset 3 counts as enabled.
                    enables[index] = fixed_package[3] > 0;
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
        /// <summary>
        /// 标定曲线。
        /// </summary>
        /// <param name="config">The config.</param>
        /// <returns></returns>
        public bool DemarcateCurveSet(DemarcateCurveConfig config)
        {
            var para = new DemarcateCurvePara();
            para.Config = config;
            para.Result = false;
            // Send blocks until the callback has run, so Result has already been set when it is
            // returned.
            owner.Owner.Owner.appThread.appSynchronizationContext.Send(DemarcateCurveSetCallback, para);
            return para.Result;
        }
        private unsafe void DemarcateCurveSetCallback(object obj)
        {
            var para = (DemarcateCurvePara)obj;
            var buffer = new byte[para.Config.Cap.Length + 10];
            fixed (byte* pointer = buffer)
            {
                // Layout: length at 0, Int16 2 at 1-2, ID as Int32 at 3-6, StepValue at 7-8 (the
                // Int16 pointer at offset 1 advanced by 3 elements is offset 7), Count at 9, then
                // the Cap bytes from offset 10; a 4-byte Cap therefore gives a 14-byte packet.
                pointer[0x00] = (byte)buffer.Length;
                *(Int16*)(pointer + 0x01) = 2;
                *(Int32*)(pointer + 0x03) = (Int32)para.Config.ID;
                *(UInt16*)((Int16*)(pointer + 0x01) + 3) = para.Config.StepValue;
                pointer[9] = para.Config.Count;
                for (int i = 0; i < para.Config.Cap.Length; i++)
                {
                    pointer[10 + i] = para.Config.Cap[i];
                }
            }
            para.Result = owner.WriteAppInfo(buffer, 0x06);
        }

        public bool Set(byte[] config)
        {
            // Only an empty array is rejected; any nonempty config is forwarded unchanged.
            if (config.Length == 0)
            {
                throw new ArgumentException("标定曲线失败，config长度小于等于0！");
            }
            var para = new DemarcateCurveSetPara();
            para.SetConfig = config;
            para.Result = false;
            owner.Owner.Owner.appThread.appSynchronizationContext.Send(SetCallback, para);
            return para.Result;
        }

        private unsafe void SetCallback(object obj)
        {
            var para = (DemarcateCurveSetPara)obj;
            // Three header bytes precede the config: a 5-byte config yields an 8-byte packet whose
            // first byte is 8, followed by Int16 2 at offsets 1-2.
            var buffer = new byte[para.SetConfig.Length + 3];
            buffer[0] = (byte)buffer.Length;
            fixed (byte* pointer = buffer)
            {
                *(Int16*)(pointer + 0x01) = 2;
                for (int i = 0; i < para.SetConfig.Length; i++)
                {
                    pointer[3 + i] = para.SetConfig[i];
                }
            }
            para.Result = owner.WriteAppInfo(buffer, 0x06);
        }

        public bool Set(byte[] config, byte index)
        {


            if (config.Length == 0)
            {
                throw new ArgumentException("标定曲线失败，config长度小于等于0！");
            }
            var para = new DemarcateCurveSetPara();
            para.SetConfig = config;
            para.Result = false;
            para.Index = index;
            owner.Owner.Owner.appThread.appSynchronizationContext.Send(SetsCallback, para);
            return para.Result;
        }

        private unsafe void SetsCallback(object obj)
        {
            var para = (DemarcateCurveSetPara)obj;
            var buffer = new byte[para.SetConfig.Length + 3];
            buffer[0] = (byte)buffer.Length;
            fixed (byte* pointer = buffer)
            {
                // Curve writes use the even header 2 * index + 2 (index 0 gives 2, index 1 gives
                // 4), while enable writes use the odd 2 * index + 1, so the two kinds of packet
                // never share a header byte.
                pointer[1] = (byte)(2 * para.Index + 2);
                pointer[2] = 0x02;
                for (int i = 0; i < para.SetConfig.Length; i++)
                {
                    pointer[3 + i] = para.SetConfig[i];
                }
            }
            para.Result = owner.WriteAppInfo(buffer, 0x06);
        }

        public bool Enable
        {
            get
            {
                // Reflects the last state Dispatch recorded for channel 0, not the value last
                // assigned.
                return enables[0];
            }
            set
            {
                DemarcateCurveSetPara para = new DemarcateCurveSetPara();
                para.Enable = value;
                // The setter neither updates enables nor returns para.Result; the new state
                // becomes visible only after the controller's reply reaches Dispatch.
                owner.Owner.Owner.appThread.appSynchronizationContext.Send(UpdateEnable, para);
            }
        }
        private unsafe void UpdateEnable(object obj)
        {
            var para = (DemarcateCurveSetPara)obj;
            var buffer = new byte[4];
            buffer[0] = (byte)buffer.Length;
            // On a little-endian machine the Int16 0x0201 at offset 1 lands as bytes 1 then 2, the
            // same header UpdateIsEnable builds for index 0.
            fixed (byte* pointer = buffer)
            {
                *(Int16*)(pointer + 1) = 0x0201;
                pointer[3] = para.Enable ? (byte)1 : (byte)0;
            }
            para.Result = owner.WriteAppInfo(buffer, 0x06);
        }


        private bool GetIsEnable(byte index)
        {
            return enables[index];
        }

        private bool SetIsEnable(byte index, bool value)
        {
            // An unchanged value skips the write; true means a write was requested, not that it
            // succeeded, and the cache still changes only through Dispatch.
            if (value == enables[index])
            {
                return false;
            }
            DemarcateCurveSetPara para = new DemarcateCurveSetPara();
            para.Enable = value;
            para.Index = index;
            owner.Owner.Owner.appThread.appSynchronizationContext.Send(UpdateIsEnable, para);
            return true;
        }

        private unsafe void UpdateIsEnable(object obj)
        {
            var para = (DemarcateCurveSetPara)obj;
            var buffer = new byte[4];
            buffer[0] = (byte)buffer.Length;
            fixed (byte* pointer = buffer)
            {
                // Example: index 2 gives header byte 5, which Dispatch maps back to index (5 - 1)
                // / 2 = 2.
                pointer[1] = (byte)(2 * para.Index + 1);
                pointer[2] = 0x02;
                pointer[3] = para.Enable ? (byte)1 : (byte)0;
            }
            para.Result = owner.WriteAppInfo(buffer, 0x06);
        }


        /// <summary>
        /// 使能。
        /// </summary>
        /// <value>
        /// <c>true</c> if [enables]; otherwise, <c>false</c>.
        /// </value>
        public ArrayData<bool> Enables { get; set; }
    }
    /// <summary>
    /// Carries the configuration into DemarcateCurveSetCallback and its outcome back to the caller
    /// across the synchronous Send.
    /// </summary>
    public class DemarcateCurvePara
    {
        public DemarcateCurveConfig Config { get; set; }
        public bool Enable { get; set; }
        public bool Result { get; set; }
    }
    /// <summary>
    /// Shared carrier for Set, the enable writes and their callbacks; each call creates its own
    /// instance, which Send hands to the callback and which the caller reads afterwards.
    /// </summary>
    class DemarcateCurveSetPara
    {

        public byte[] SetConfig { get; set; }

        public bool Enable { get; set; }
        public byte Index { get; set; }
        public bool Result { get; set; }
    }
    /// <summary>
    /// Presents a fixed-length indexed view whose elements live behind the supplied get and set
    /// delegates rather than in the object itself.
    /// </summary>
    public class ArrayData<T> : DynamicObject
    {
        private readonly Func<byte, T> get;
        private readonly Func<byte, T, bool> set;

        public ArrayData(int length, Func<byte, T> get, Func<byte, T, bool> set)
        {
            if (length <= 0)
            {
                throw new ArrayDataException("初始化长度必须大于0");
            }
            // One delegate may be null, which gives a read-only or write-only view; the indexer
            // throws when the missing direction is used.
            if (get == null && set == null)
            {
                throw new ArrayDataException("初始化读写委托为空！");
            }
            Length = length;
            this.get = get;
            this.set = set;
        }
        public int Length { get; private set; }
        public T this[byte index]
        {
            get
            {
                // An out-of-range read throws ArgumentException, while the setter throws
                // ArrayDataException for the same case.
                if (index < 0 || index >= Length)
                {
                    throw new ArgumentException("索引值超出范围！");
                }
                if (get == null)
                {
                    throw new InvalidOperationException("读索引委托为空！");
                }
                return get(index);
            }
            set
            {
                if (index < 0 || index >= Length)
                {
                    throw new ArrayDataException("索引值超出范围！");
                }
                // A missing write delegate throws; otherwise the bool that the delegate returns is
                // discarded.
                if (set == null)
                {
                    throw new ArrayDataException("写索引委托为空！");
                }
                set(index, value);
            }
        }
    }
    [global::System.Serializable]
    public class ArrayDataException : Exception
    {
        public ArrayDataException(string message)
            : base(message)
        {
        }
    }
}
