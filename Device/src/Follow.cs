/*
 * Talks to the controller for up to three follow channels by building packets and sending them
 * through the owner's WriteAppInfo on the application thread. Each public call packs its arguments
 * into a small carrier object, runs a callback synchronously through the synchronization context,
 * and returns the result that the callback stored. Queries complete later: a request marks a
 * channel Sended or clears its enable flag, Dispatch stores the controller's reply in per-channel
 * caches, and the matching Get method returns the value only once a reply has arrived. A
 * successful zero-encoder write also blocks further writes until its reply has been read.
 */
using System;
using System.Runtime.InteropServices;

namespace Bravevia.MotionControl
{
    public class Follow : IControllerApp
    {
        public string AppName { get; private set; }
        /// <summary>
        /// Pack = 1 gives a 4-byte image of length, two-byte sub id and channel, which
        /// Marshal.SizeOf reports as 4; GetSingleInfoMsg(94, 1) serializes to 4, 94, 0, 1 on a
        /// little-endian machine.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct GetSingleInfoMsg
        {
            public byte nLen;//!<消息长度
            public UInt16 nSubPnnId;//!<子应用Pnn id 
            public Byte nFollowChannelNo;
            public GetSingleInfoMsg(
                                      UInt16 nSubPnnId_
                                      , Byte nFollowChannelNo_)
            {
                this.nSubPnnId = nSubPnnId_;
                nLen = (byte)Marshal.SizeOf(typeof(GetSingleInfoMsg));
                nFollowChannelNo = nFollowChannelNo_;
            }
        };
        /// <summary>
        /// Dispatch overlays this struct directly on a received packet: with Pack = 1 the channel
        /// sits at offset 3 and nZPosition at offsets 4-7, 9 bytes in all.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct BoardHeightResultMsg
        {
            public byte nLen;//!<消息长度
            public UInt16 nSubPnnId;//!<子应用Pnn id 
            public Byte nFollowChannelNo;
            public Int32 nZPosition;//!<板高
            public byte nCrc;
        }
        /// <summary>
        /// Same 9-byte layout as BoardHeightResultMsg, with the capacitance value in place of the
        /// height.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct CapacitanceCompensationResultMsg
        {
            public byte nLen;//!<消息长度
            public UInt16 nSubPnnId;//!<子应用Pnn id 
            public Byte nFollowChannelNo;
            public Int32 nCap;//!<基础电容
            public byte nCrc;
        }
        /// <summary>
        /// Carries a message struct into SendSyncMsg and the write outcome back out.
        /// </summary>
        public class SyncMsg
        {
            public object objMsg;
            public bool Result;
        }
        private const Int32 MAX_FOLLOW_COUNT = 3;

        private Controller owner;
        public byte[] GetConfig;
        /// <summary>
        /// Upper bound for SingleParaSet's index, which accepts 0 through this value inclusive.
        /// </summary>
        private const int c_nTotalPara = 39;
        /// <summary>
        /// ParaSetCallback reads this struct field by field and places each byte offset by hand, so
        /// the struct's own memory layout does not affect the packet.
        /// </summary>
        public struct FollowParaSet
        {
            public UInt16 Kp;
            public UInt16 Ki;
            public UInt16 Kd;
            public UInt16 FilterPara;
            public UInt16 Direction;
            public UInt16 InRange;
            public UInt16 OutRange;
            public UInt16 FollowSpeed;
            public UInt16 Acceleration;
            public UInt16 StopStatus;
            public UInt16 BoardCapacit;
            public UInt16 HeightVariation;
            public UInt16 PulsePerM;

        }
        /// <summary>
        /// Per-call carrier for the parameter and zero-encoder callbacks; each callback reads only
        /// the members that its public method filled.
        /// </summary>
        private class FollowPara
        {
            public byte[] Config { get; set; }
            public bool Result { get; set; }
            public byte Index { get; set; }
            public Int16 Para { get; set; }
            public byte Enable { get; set; }
            public UInt32 ZeroEncoder { get; set; }
        }
        class FollowParaSetPara
        {
            public FollowParaSet Config { get; set; }
            public bool Result { get; set; }
        }
        public struct ZeroEncoderConfig
        {
            public byte Enable { get; set; }
            public UInt32 ZeroEncoder { get; set; }
        }

        public Follow(Controller owner)
        {
            this.owner = owner;
            AppName = "Follow";
            State = ReadZeroEncoderState.Idle;
            // States, isZeroEncoderEnables and zeroEnables are indexed by channel 0 to 2; State is
            // the single flag used by the first-version zero-encoder calls.
            States = new ReadZeroEncoderState[MAX_FOLLOW_COUNT];
            isZeroEncoderEnables = new bool[MAX_FOLLOW_COUNT];
            zeroEnables = new byte[MAX_FOLLOW_COUNT];
            for (int i = 0; i < MAX_FOLLOW_COUNT; i++)
            {
                // SingleInfo is a struct, so its elements are set in place through the array.
                m_CapacitanceCompensationInfo[i].nGetState = GetSingleInfoState.Idle;
                m_BoardHeightInfo[i].nGetState = GetSingleInfoState.Idle;
            }
        }
        public void Update()
        {

        }
        public unsafe bool Dispatch(byte[] package)
        {

            fixed (byte* fixed_package = package)
            {
                byte PnnId0 = fixed_package[1];
                byte PnnId1 = fixed_package[2];
                // Same header rule as elsewhere: the second header byte if it is nonzero,
                // otherwise the first.
                byte pnnId = PnnId1 == 0 ? PnnId0 : PnnId1;
                if (pnnId == 5)
                {
                    // A 4-byte reply updates channel 0, and a 5-byte reply names its channel at
                    // offset 4; a reply of any other length is accepted without effect.
                    if (package[0] == 4)
                    {
                        zeroEnables[0] = fixed_package[3];
                        isZeroEncoderEnables[0] = true;
                    }
                    else if (package[0] == 5)
                    {
                        if (fixed_package[4] >= MAX_FOLLOW_COUNT)
                            return false;
                        zeroEnables[fixed_package[4]] = fixed_package[3];
                        isZeroEncoderEnables[fixed_package[4]] = true;
                    }
                }

                else if (pnnId == 93)
                {
                    // The received bytes are read in place through the packed struct, so each
                    // field comes from the offset the struct declares.
                    var resultMsg = (BoardHeightResultMsg*)fixed_package;
                    if (resultMsg->nFollowChannelNo >= MAX_FOLLOW_COUNT)
                        return false;
                    // Marking the channel Received is what allows GetBoardHeightResult to return
                    // the value.
                    m_BoardHeightInfo[resultMsg->nFollowChannelNo].value = resultMsg->nZPosition;
                    m_BoardHeightInfo[resultMsg->nFollowChannelNo].nGetState = GetSingleInfoState.Received;
                }
                else if (pnnId == 94)
                {
                    var resultMsg = (CapacitanceCompensationResultMsg*)fixed_package;
                    if (resultMsg->nFollowChannelNo >= MAX_FOLLOW_COUNT)
                        return false;
                    m_CapacitanceCompensationInfo[resultMsg->nFollowChannelNo].value = resultMsg->nCap;
                    m_CapacitanceCompensationInfo[resultMsg->nFollowChannelNo].nGetState = GetSingleInfoState.Received;
                }
                else
                {
                    // Returning false marks the packet as not handled here.
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// Copies a struct's marshalled bytes into a new array through a temporary unmanaged
        /// buffer; GetSingleInfoMsg gives 4 bytes.
        /// </summary>
        private byte[] StructToBytes(object obj)
        {
            //得到结构体的大小  
            int size = Marshal.SizeOf(obj);
            //创建byte数组  
            byte[] bytes = new byte[size];
            //分配结构体大小的内存空间  
            IntPtr structPtr = Marshal.AllocHGlobal(size);
            //将结构体拷到分配好的内存空间  
            Marshal.StructureToPtr(obj, structPtr, false);
            //从内存空间拷到byte数组  
            Marshal.Copy(structPtr, bytes, 0, size);
            //释放内存空间  
            Marshal.FreeHGlobal(structPtr);
            //返回byte数组  
            return bytes;
        }

        /// <summary>
        /// Runs on the application thread through Send; the request header travels inside the
        /// struct's own bytes.
        /// </summary>
        private void SendSyncMsg(object obj)
        {
            var syncMsg = (SyncMsg)obj;
            byte[] bytes = StructToBytes(syncMsg.objMsg);
            syncMsg.Result = owner.WriteAppInfo(bytes, 0x06);
        }
        /// <summary>
        /// Per-channel request cycle: Idle at start, Sended after a request, and Received when
        /// Dispatch stores the reply.
        /// </summary>
        private enum GetSingleInfoState
        {
            Idle,
            Sended,
            Received//InBoard接收到参数，并且装入缓存
        };
        struct SingleInfo
        {
            public GetSingleInfoState nGetState;
            public Int32 value;
        }
        SingleInfo[] m_CapacitanceCompensationInfo = new SingleInfo[MAX_FOLLOW_COUNT];
        SingleInfo[] m_BoardHeightInfo = new SingleInfo[MAX_FOLLOW_COUNT];
        /// <summary>
        /// The request uses sub id 94, which Dispatch routes to m_CapacitanceCompensationInfo.
        /// </summary>
        public bool SendCapacitanceCompensationRequest(byte nFollowChannelNo)
        {
            if (nFollowChannelNo >= MAX_FOLLOW_COUNT)
                return false;
            SyncMsg syncMsg = new SyncMsg();
            syncMsg.objMsg = new GetSingleInfoMsg(94, nFollowChannelNo);
            owner.Owner.Owner.appThread.appSynchronizationContext.Send(SendSyncMsg, syncMsg);
            // The channel is marked Sended even when the write fails, so a Received value left
            // from an earlier request is no longer returned.
            m_CapacitanceCompensationInfo[nFollowChannelNo].nGetState = GetSingleInfoState.Sended;
            return syncMsg.Result;
        }
        public bool GetCapacitanceCompensationResult(byte nFollowChannelNo, ref Int32 nRet_)
        {
            if (nFollowChannelNo >= MAX_FOLLOW_COUNT)
                return false;
            var nGetState = m_CapacitanceCompensationInfo[nFollowChannelNo];
            // Received is not cleared on reading, so repeated calls return the same value until
            // the next request.
            if (nGetState.nGetState != GetSingleInfoState.Received)
                return false;
            nRet_ = m_CapacitanceCompensationInfo[nFollowChannelNo].value;
            return true;
        }
        public bool SendBoardHeightRequest(byte nFollowChannelNo)
        {
            if (nFollowChannelNo >= MAX_FOLLOW_COUNT)
                return false;
            SyncMsg syncMsg = new SyncMsg();
            // Sub id 93 pairs with the board-height branch of Dispatch.
            syncMsg.objMsg = new GetSingleInfoMsg(93, nFollowChannelNo);
            owner.Owner.Owner.appThread.appSynchronizationContext.Send(SendSyncMsg, syncMsg);
            m_BoardHeightInfo[nFollowChannelNo].nGetState = GetSingleInfoState.Sended;
            return syncMsg.Result;
        }
        /// <summary>
        /// Follows the same rules as GetCapacitanceCompensationResult, applied to
        /// m_BoardHeightInfo.
        /// </summary>
        public bool GetBoardHeightResult(byte nFollowChannelNo, ref Int32 nRet_)
        {
            if (nFollowChannelNo >= MAX_FOLLOW_COUNT)
                return false;
            var nGetState = m_BoardHeightInfo[nFollowChannelNo];
            if (nGetState.nGetState != GetSingleInfoState.Received)
                return false;
            nRet_ = m_BoardHeightInfo[nFollowChannelNo].value;
            return true;
        }
        public bool ZeroEncoderSet(byte enable, uint zeroEncoder)
        {
            var para = new FollowPara();
            para.Result = false;
            para.Enable = enable;
            para.ZeroEncoder = zeroEncoder;
            owner.Owner.Owner.appThread.appSynchronizationContext.Send(ZeroEncoderSetCallback, para);
            return para.Result;
        }

        public enum ReadZeroEncoderState
        {
            Idle,
            Reading,
        }

        public ReadZeroEncoderState State { get; private set; }
        public ReadZeroEncoderState[] States { get; private set; }
        private bool[] isZeroEncoderEnables { get; set; }
        private byte[] zeroEnables { get; set; }
        /// <summary>
        /// Refused while an earlier write is still waiting for GetZeroEncoderEnable, which is what
        /// resets State to Idle.
        /// </summary>
        private unsafe void ZeroEncoderSetCallback(object obj)
        {
            var para = (FollowPara)obj;
            if (State == ReadZeroEncoderState.Reading)
            {
                para.Result = false;
                return;
            }
            // Layout: length 8, Int16 5 at offsets 1-2, the enable byte at 3, and the encoder
            // value as Int32 at 4-7; the uint is reinterpreted, so values above Int32.MaxValue
            // keep their bits.
            var buffer = new byte[8];
            buffer[0] = (byte)buffer.Length;
            fixed (byte* pointer = buffer)
            {
                *(Int16*)(pointer + 1) = 5;
                pointer[3] = para.Enable;
                *(Int32*)(pointer + 4) = (Int32)para.ZeroEncoder;
            }
            para.Result = owner.WriteAppInfo(buffer, 0x06);
            // Only a successful write blocks further writes until the reply is read.
            if (para.Result) State = ReadZeroEncoderState.Reading;

            // Cleared even on failure, so GetZeroEncoderEnable reports false until Dispatch
            // delivers a channel-0 reply.
            isZeroEncoderEnables[0] = false;
        }
        public bool GetZeroEncoderEnable(out byte enable)
        {
            var para = new FollowPara();
            para.Result = false;
            owner.Owner.Owner.appThread.appSynchronizationContext.Send(GetZeroEnCoderEnableCallback, para);
            enable = para.Enable;
            return para.Result;
        }

        private void GetZeroEnCoderEnableCallback(object obj)
        {
            var para = (FollowPara)obj;
            // With no channel-0 reply yet, Result stays false and State is left unchanged, so new
            // writes stay blocked after a successful write.
            if (isZeroEncoderEnables[0] == false)
            {
                para.Result = false;
                return;
            }
            para.Result = isZeroEncoderEnables[0];
            para.Enable = zeroEnables[0];
            // Reading the reply unblocks ZeroEncoderSet; the flag stays true, so later calls
            // return the same byte.
            State = ReadZeroEncoderState.Idle;
        }
        public bool ParaSetV2(byte[] config)
        {
            if (config.Length == 0)
            {
                throw new ArgumentException("参数设置失败，config长度小于等于0！");
            }
            var para = new FollowPara();
            para.Config = config;
            para.Result = false;
            owner.Owner.Owner.appThread.appSynchronizationContext.Send(ParaSetV2Callback, para);
            return para.Result;
        }

        private unsafe void ParaSetV2Callback(object obj)
        {
            var para = (FollowPara)obj;
            // Three header bytes with header value 4, then the config: 6 bytes of config give a
            // 9-byte packet.
            var buffer = new byte[para.Config.Length + 3];
            buffer[0] = (byte)buffer.Length;
            fixed (byte* pointer = buffer)
            {
                *(Int16*)(pointer + 0x01) = 4;
                for (int i = 0; i < para.Config.Length; i++)
                {
                    pointer[3 + i] = para.Config[i];
                }
            }
            para.Result = owner.WriteAppInfo(buffer, 0x06);
        }

        public bool AllParasSet(byte[] config)
        {
            if (config.Length == 0)
            {
                throw new ArgumentException("参数设置失败，config长度小于等于0！");
            }
            var para = new FollowPara();
            para.Config = config;
            para.Result = false;
            owner.Owner.Owner.appThread.appSynchronizationContext.Send(AllParasSetCallback, para);
            return para.Result;
        }
        private unsafe void AllParasSetCallback(object obj)
        {
            var para = (FollowPara)obj;
            // Same framing as ParaSetV2 but with header value 1, the value that ParaSet also uses.
            var buffer = new byte[para.Config.Length + 3];
            buffer[0] = (byte)buffer.Length;
            fixed (byte* pointer = buffer)
            {
                *(Int16*)(pointer + 0x01) = 0x01;
                for (int i = 0; i < para.Config.Length; i++)
                {
                    pointer[3 + i] = para.Config[i];
                }
            }
            para.Result = owner.WriteAppInfo(buffer, 0x06);
        }

        public bool SingleParaSet(byte index, Int16 data)
        {
            // Accepts indexes 0 through c_nTotalPara, which is 40 values.
            if (index < 0 || index > c_nTotalPara)
            {
                throw new ArgumentException("单个参数设置失败，config长度小于等于0！");
            }
            var para = new FollowPara();
            para.Index = index;
            para.Para = data;
            para.Result = false;
            owner.Owner.Owner.appThread.appSynchronizationContext.Send(SingleParaSetCallback, para);
            return para.Result;
        }
        private unsafe void SingleParaSetCallback(object obj)
        {
            var para = (FollowPara)obj;
            // The high byte 1 and the index as the low byte: index 7 gives 0x0107, which is stored
            // as bytes 7 then 1 at offsets 1-2 on a little-endian machine.
            UInt16 sub = (UInt16)(0x100 | para.Index);

            // Five bytes: length, the sub id at 1-2 and the Int16 value at 3-4.
            byte[] b = new byte[0x05];
            b[0] = (byte)b.Length;
            fixed (byte* pointer = b)
            {
                *(UInt16*)(pointer + 0x01) = sub;
                *(Int16*)(pointer + 0x01 + 2) = para.Para;
            }
            para.Result = owner.WriteAppInfo(b, 0x06);
        }

        public bool ParaSet(FollowParaSet config)
        {
            var para = new FollowParaSetPara();
            para.Config = config;
            // Result starts true and is cleared only when the write fails.
            para.Result = true;
            owner.Owner.Owner.appThread.appSynchronizationContext.Send(ParaSetCallback, para);
            return para.Result;
        }

        private unsafe void ParaSetCallback(object obj)
        {
            var para = (FollowParaSetPara)obj;
            // 29 bytes: length, Int16 1 at offsets 1-2, then the 13 fields as UInt16 in
            // declaration order from offset 3; each Int16 pointer step adds 2 bytes, so Ki lands
            // at 5 and PulsePerM at 27-28.
            var buffer = new byte[29];
            fixed (byte* pointer = buffer)
            {
                pointer[0x00] = (byte)buffer.Length;
                *(Int16*)(pointer + 0x01) = 1;
                *(UInt16*)(pointer + 0x01 + 2) = para.Config.Kp;
                *(UInt16*)((Int16*)(pointer + 0x01) + 2) = para.Config.Ki;
                *(UInt16*)((Int16*)(pointer + 0x01) + 3) = para.Config.Kd;
                *(UInt16*)((Int16*)(pointer + 0x01) + 4) = para.Config.FilterPara;
                *(UInt16*)((Int16*)(pointer + 0x01) + 5) = para.Config.Direction;
                *(UInt16*)((Int16*)(pointer + 0x01) + 6) = para.Config.InRange;
                *(UInt16*)((Int16*)(pointer + 0x01) + 7) = para.Config.OutRange;
                *(UInt16*)((Int16*)(pointer + 0x01) + 8) = para.Config.FollowSpeed;
                *(UInt16*)((Int16*)(pointer + 0x01) + 9) = para.Config.Acceleration;
                *(UInt16*)((Int16*)(pointer + 0x01) + 10) = para.Config.StopStatus;
                *(UInt16*)((Int16*)(pointer + 0x01) + 11) = para.Config.BoardCapacit;
                *(UInt16*)((Int16*)(pointer + 0x01) + 12) = para.Config.HeightVariation;
                *(UInt16*)((Int16*)(pointer + 0x01) + 13) = para.Config.PulsePerM;
            }
            if (owner.WriteAppInfo(buffer, 0x06) == false)
            {
                para.Result = false;
            }
        }

        public bool ZeroEncoderSetV2(byte enable, uint zeroEncoder, byte index = 0)
        {
            // A channel outside 0 to 2 throws instead of returning false.
            if (index < 0 || index >= MAX_FOLLOW_COUNT)
                throw new ArgumentException("通道索引错误。");
            var para = new FollowPara();
            para.Index = index;
            para.Result = false;
            para.Enable = enable;
            para.ZeroEncoder = zeroEncoder;
            owner.Owner.Owner.appThread.appSynchronizationContext.Send(ZeroEncoderSetCallbackV2, para);
            return para.Result;
        }

        private unsafe void ZeroEncoderSetCallbackV2(object obj)
        {
            var para = (FollowPara)obj;
            // Each channel has its own lock, so a pending write on one channel does not block
            // another.
            if (States[para.Index] == ReadZeroEncoderState.Reading)
            {
                para.Result = false;
                return;
            }
            var buffer = new byte[9];
            buffer[0] = (byte)buffer.Length;
            fixed (byte* pointer = buffer)
            {
                *(Int16*)(pointer + 1) = 5;
                pointer[3] = para.Enable;
                *(Int32*)(pointer + 4) = (Int32)para.ZeroEncoder;
                // The ninth byte names the channel; otherwise the layout matches the 8-byte packet
                // of ZeroEncoderSetCallback.
                pointer[8] = para.Index;
            }
            para.Result = owner.WriteAppInfo(buffer, 0x06);
            if (para.Result) States[para.Index] = ReadZeroEncoderState.Reading;

            // Cleared even on failure, so GetZeroEncoderEnableV2 reports false for this channel
            // until Dispatch stores a 5-byte reply for it.
            isZeroEncoderEnables[para.Index] = false;
        }
        public bool GetZeroEncoderEnableV2(out byte enable, byte index)
        {
            if (index < 0 || index >= MAX_FOLLOW_COUNT)
                throw new ArgumentException("通道索引错误。");
            var para = new FollowPara();
            para.Index = index;
            para.Result = false;
            owner.Owner.Owner.appThread.appSynchronizationContext.Send(GetZeroEnCoderEnableCallbackV2, para);
            enable = para.Enable;
            return para.Result;
        }

        private void GetZeroEnCoderEnableCallbackV2(object obj)
        {
            var para = (FollowPara)obj;
            // With no reply yet, Result stays false and the channel's state is unchanged.
            if (isZeroEncoderEnables[para.Index] == false)
            {
                para.Result = false;
                return;
            }
            para.Result = isZeroEncoderEnables[para.Index];
            para.Enable = zeroEnables[para.Index];
            // Unblocks ZeroEncoderSetV2 for this channel; the stored flag stays set.
            States[para.Index] = ReadZeroEncoderState.Idle;
        }
    }
}
