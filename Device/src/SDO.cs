/*
 * Sends blocking read and write requests for an object entry, addressed by slave address, index
 * and subindex, and matches the controller's replies to them. Read and Write check the command and
 * store a copy in ReadCmd or WriteCmd. They then run the frame-building callback synchronously
 * through the app thread's synchronization context, and the callback hands the frame to the owning
 * Controller. After that they poll ReadSign or WriteSign for up to Timeout milliseconds. Dispatch
 * sets those flags when an incoming package carries the matching opcode and echoes the stored
 * command's addressing fields, and it copies a read's payload into the stored command's
 * ReadStream.
 */
using System;
using System.Threading;
using System.Diagnostics;

namespace Bravevia.MotionControl
{
    public class SDO : IControllerApp
    {
        /// <summary>
        /// On the wire this is the single mode byte: Common is sent as 0 and All as 1, and on
        /// receipt any nonzero byte decodes as All.
        /// </summary>
        public enum AccessMode : byte
        {
            Common = 0,
            All = 1
        }

        /// <summary>
        /// The constructor allocates ReadStream with exactly ReadLen bytes, or leaves it null when
        /// ReadLen is 0, which Read then rejects.
        /// </summary>
        public struct SDOReadCmd
        {
            public UInt16 SlaveAddr;
            public UInt16 Index;
            public byte SubIndex;
            public AccessMode Mode;
            public byte ReadLen;
            public byte[] ReadStream;
            public SDOReadCmd(UInt16 slaveAddr, UInt16 index, byte subIndex, AccessMode mode, byte readLen)
            {
                SlaveAddr = slaveAddr;
                Index = index;
                SubIndex = subIndex;
                Mode = mode;
                ReadLen = readLen;
                if (ReadLen > 0)
                {
                    ReadStream = new byte[ReadLen];
                }
                else
                {
                    ReadStream = null;
                }
            }

            /// <summary>
            /// MemberwiseClone copies the fields but not the ReadStream array, so the clone shares
            /// the caller's buffer; this is how reply bytes copied by Dispatch reach the array the
            /// caller passed to Read.
            /// </summary>
            public SDOReadCmd Clone()
            {
                return (SDOReadCmd)this.MemberwiseClone();
            }
        }

        /// <summary>
        /// The constructor stores writeStream as given; Write accepts the command only when
        /// WriteLen equals its length.
        /// </summary>
        public struct SDOWriteCmd
        {
            public UInt16 SlaveAddr;
            public UInt16 Index;
            public byte SubIndex;
            public AccessMode Mode;
            public byte WriteLen;
            public byte[] WriteStream;
            public SDOWriteCmd(UInt16 slaveAddr, UInt16 index, byte subIndex, AccessMode mode, byte writeLen, byte[] writeStream)
            {
                SlaveAddr = slaveAddr;
                Index = index;
                SubIndex = subIndex;
                Mode = mode;
                WriteLen = writeLen;
                WriteStream = writeStream;
            }

            /// <summary>
            /// Shallow copy, so WriteStream still refers to the caller's array while WriteCallBack
            /// reads it.
            /// </summary>
            public SDOWriteCmd Clone()
            {
                return (SDOWriteCmd)this.MemberwiseClone();
            }
        }

        /// <summary>
        /// Controller that transmits frames; the chain owner.Owner.Owner leads to the object whose
        /// app thread runs the callbacks.
        /// </summary>
        Controller owner;
        /// <summary>
        /// Completion flags written by Dispatch and polled by Read and Write; each call clears its
        /// own flag before sending, so a reply that arrived earlier cannot end the new wait.
        /// </summary>
        bool ReadSign = false;
        bool WriteSign = false;
        /// <summary>
        /// The request in flight: the callbacks build frames from these copies, and CheckReadCmd
        /// and CheckWriteCmd compare replies against them.
        /// </summary>
        SDOReadCmd ReadCmd = new SDOReadCmd();
        SDOWriteCmd WriteCmd = new SDOWriteCmd();
        Stopwatch WriteWatch = new Stopwatch();
        Stopwatch ReadWatch = new Stopwatch();


        /// <summary>
        /// Timeout is in milliseconds. MaxSDOLen caps the payload at 240 bytes, which keeps a write
        /// frame within its one-byte length field: 10 + 240 = 250.
        /// </summary>
        readonly int Timeout = 1000;
        readonly int MaxSDOLen = 240;

        public SDO(Controller owner)
        {
            this.owner = owner;
            AppName = "SDO";
        }

        /// <summary>
        /// Returns true only when a matching reply arrives within Timeout. A ReadLen of 0, above
        /// 240, or different from ReadStream.Length fails at once. The wait loops on ReadSign
        /// without sleeping.
        /// </summary>
        public bool Read(ref SDOReadCmd cmd)
        {
            ReadSign = false;
            if (cmd.ReadLen > MaxSDOLen || cmd.ReadStream == null || cmd.ReadLen != cmd.ReadStream.Length || cmd.ReadLen == 0)
            {
                return false;
            }

            ReturnStatus rtStatus = new ReturnStatus();
            ReadCmd = cmd.Clone();
            // Send returns only after ReadCallBack has finished, so rtStatus already holds the
            // send result when it is checked on the next line.
            owner.Owner.Owner.appThread.appSynchronizationContext.Send(this.ReadCallBack, rtStatus);

            if (!rtStatus.isSuccess)
            {
                return false;
            }

            // The timer starts only after the frame has been handed over, so Timeout counts from
            // transmission.
            ReadWatch.Restart();
            do
            {
                if (ReadSign)
                {
                    ReadSign = false;
                    return true;
                }
            } while (ReadWatch.ElapsedMilliseconds <= Timeout);
            return false;
        }

        /// <summary>
        /// Builds a 9-byte frame. Byte 0 is the length and bytes 1–2 hold the read opcode 18689,
        /// which Dispatch matches. Bytes 3–4 hold the slave address, 5–6 the index, 7 the subindex
        /// and 8 the mode. The multi-byte fields are written through pointers, so they use the
        /// machine's byte order.
        /// </summary>
        unsafe private void ReadCallBack(object obj)
        {
            ReturnStatus _rtStatus = (ReturnStatus)obj;

            byte[] frameStream = new byte[9];
            frameStream[0] = 9;
            fixed (byte* p = frameStream)
            {
                *(Int16*)(p + 1) = 18689;
                *(UInt16*)(p + 3) = ReadCmd.SlaveAddr;
                *(UInt16*)(p + 5) = ReadCmd.Index;
                *(p + 7) = ReadCmd.SubIndex;
                if (((ReadCmd.Mode)) == AccessMode.Common)
                {
                    *(p + 8) = 0;
                }
                else
                {
                    *(p + 8) = 1;
                }
            }

            // A refused frame is reported to Read through the shared ReturnStatus, and Read then
            // returns false without waiting.
            if (!owner.WriteAppInfo(frameStream, 6))
            {
                _rtStatus.isSuccess = false;
                return;
            }

            _rtStatus.isSuccess = true;
            return;
        }

        /// <summary>
        /// Follows the same flow as Read. A WriteLen of 0, above 240, or different from
        /// WriteStream.Length is rejected; otherwise the frame is sent on the app thread and
        /// WriteSign is polled for up to Timeout.
        /// </summary>
        public bool Write(SDOWriteCmd cmd)
        {
            // Cleared before validation, so even a rejected call discards any earlier
            // acknowledgement.
            WriteSign = false;

            ReturnStatus rtStatus = new ReturnStatus();
            if (cmd.WriteLen > MaxSDOLen || cmd.WriteStream == null || cmd.WriteLen != cmd.WriteStream.Length || cmd.WriteLen == 0)
            {
                return false;
            }

            WriteCmd = cmd.Clone();
            owner.Owner.Owner.appThread.appSynchronizationContext.Send(this.WriteCallBack, rtStatus);

            if (!rtStatus.isSuccess)
            {
                return false;
            }

            WriteWatch.Restart();
            do
            {
                if (WriteSign)
                {
                    WriteSign = false;
                    return true;
                }
            } while (WriteWatch.ElapsedMilliseconds <= Timeout);
            return false;
        }

        unsafe private void WriteCallBack(object obj)
        {
            ReturnStatus _rtStatus = (ReturnStatus)obj;
            // The frame is a 10-byte header plus the payload. For example, a 4-byte write gives
            // frameLen 14, which goes in byte 0, with WriteLen repeated at byte 9 and the payload
            // starting at byte 10.
            byte frameLen = (byte)(10 + WriteCmd.WriteLen);
            byte[] writeFrame = new byte[frameLen];
            writeFrame[0] = frameLen;
            fixed (byte* p = writeFrame)
            {
                *(Int16*)(p + 1) = 18690;
                *(UInt16*)(p + 3) = WriteCmd.SlaveAddr;
                *(UInt16*)(p + 5) = WriteCmd.Index;
                *(p + 7) = WriteCmd.SubIndex;
                if ((WriteCmd.Mode) == AccessMode.Common)
                {
                    *(p + 8) = 0;
                }
                else
                {
                    *(p + 8) = 1;
                }
                *(p + 9) = WriteCmd.WriteLen;
                for (int i = 0; i < WriteCmd.WriteLen; i++)
                {
                    *(p + 10 + i) = WriteCmd.WriteStream[i];
                }
            }

            if (!owner.WriteAppInfo(writeFrame, 6))
            {
                _rtStatus.isSuccess = false;
                return;
            }

            _rtStatus.isSuccess = true;
            return;
        }

        /// <summary>
        /// No periodic work; everything is driven by Read, Write and Dispatch.
        /// </summary>
        public void Update() { }

        /// <summary>
        /// Takes the opcode from bytes 1–2 and routes to the read or write reply branch. It returns
        /// true and sets the matching flag only when the reply fits the request in flight, and
        /// otherwise clears that flag. Any other opcode returns false and leaves both flags alone.
        /// </summary>
        unsafe public bool Dispatch(byte[] package)
        {
            if (package == null || package.Length < 3)
            {
                return false;
            }

            fixed (byte* p = package)
            {
                Int16 opCode = *(Int16*)(p + 1);
                if (opCode == 18689)
                {
                    //ACK /ReqRead
                    if (package.Length < 10)
                    {
                        // A read reply shorter than its 10-byte header is rejected, so a waiting
                        // Read runs on until a valid reply or its timeout.
                        ReadSign = false;
                        return false;
                    }
                    SDOReadCmd Rxcmd = new SDOReadCmd();
                    Rxcmd.SlaveAddr = *(UInt16*)(p + 3);
                    Rxcmd.Index = *(UInt16*)(p + 5);
                    Rxcmd.SubIndex = *(p + 7);
                    if (*(p + 8) == 0)
                    {
                        Rxcmd.Mode = AccessMode.Common;
                    }
                    else
                    {
                        Rxcmd.Mode = AccessMode.All;
                    }
                    // Byte 9 gives the payload length, and the payload starts at byte 10.
                    Rxcmd.ReadLen = *(p + 9);

                    // The package must hold every announced payload byte; for example, a ReadLen
                    // of 4 needs a Length of at least 14.
                    if (package.Length >= 10 + Rxcmd.ReadLen && CheckReadCmd(Rxcmd))
                    {
                        // Only the first ReadLen bytes of the caller's buffer are filled.
                        // CheckReadCmd has already ensured that the reply length does not exceed
                        // the buffer reserved for the request.
                        ReadCmd.ReadLen = Rxcmd.ReadLen;
                        for (int i = 0; i < Rxcmd.ReadLen; i++)
                        {
                            ReadCmd.ReadStream[i] = *(p + 10 + i);
                        }
                        ReadSign = true;
                        return true;
                    }
                    else
                    {
                        ReadSign = false;
                        return false;
                    }
                }
                else if (opCode == 18690)
                {
                    //ACK /ReqWrite
                    if (package.Length < 9)
                    {
                        WriteSign = false;
                        return false;
                    }
                    SDOWriteCmd RxCmd = new SDOWriteCmd();
                    RxCmd.SlaveAddr = *(UInt16*)(p + 3);
                    RxCmd.Index = *(UInt16*)(p + 5);
                    RxCmd.SubIndex = *(p + 7);
                    // Byte 8 is read as signed, so only raw values 1–127 count as success; 0 and
                    // 128–255 fail.
                    sbyte ack = *(sbyte*)(p + 8);
                    // Write replies are matched on slave address, index and subindex only.
                    if (CheckWriteCmd(RxCmd) && ack > 0)
                    {
                        WriteSign = true;
                        return true;
                    }
                    else
                    {
                        WriteSign = false;
                        return false;
                    }
                }
                else
                {//Error code
                    return false;
                }
            }
        }

        /// <summary>
        /// Rejects a reply length of 0, above 240, or larger than the request's buffer, which keeps
        /// the copy in Dispatch inside ReadStream. It then requires all four addressing fields to
        /// equal the request.
        /// </summary>
        private bool CheckReadCmd(SDOReadCmd cmd)
        {
            if (cmd.ReadLen == 0 || cmd.ReadLen > MaxSDOLen || cmd.ReadLen > ReadCmd.ReadLen)
            {
                return false;
            }
            if (cmd.SlaveAddr == ReadCmd.SlaveAddr && cmd.Index == ReadCmd.Index && cmd.SubIndex == ReadCmd.SubIndex && cmd.Mode == ReadCmd.Mode)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Compares only the addressing fields, because the write reply carries no length or
        /// payload.
        /// </summary>
        private bool CheckWriteCmd(SDOWriteCmd cmd)
        {
            if (cmd.SlaveAddr == WriteCmd.SlaveAddr && cmd.Index == WriteCmd.Index && cmd.SubIndex == WriteCmd.SubIndex)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        public string AppName { get; private set; }

        /// <summary>
        /// Declared as a class, so the callback's assignment to isSuccess is seen by the caller
        /// after Send returns; a boxed struct would be changed only in an unboxed copy.
        /// </summary>
        private class ReturnStatus
        {
            public bool isSuccess { get; set; }
        }
    }
}
