// Stand-in for the commercial Modbus master library (WSMBS serial RTU, WSMBT TCP), which no
// registry serves. It speaks Modbus itself: function 03 (read holding registers) and 06 (write
// single register), over a serial port (RTU frames with CRC-16) or TCP (MBAP header). No licence
// key is accepted here, so the library runs as unlicensed: every call after the demo period of
// DemoMinutes from the first use in the process returns DEMO_TIMEOUT.
using System;
using System.Diagnostics;
using System.IO;

namespace WSMBShared
{
    internal static class Demo
    {
        public const int DemoMinutes = 30;
        private static Stopwatch since;

        /// <summary>True once the unlicensed demo period is over.</summary>
        public static bool Expired
        {
            get
            {
                lock (typeof(Demo))
                {
                    if (since == null) since = Stopwatch.StartNew();
                    return since.Elapsed.TotalMinutes >= DemoMinutes;
                }
            }
        }
    }

    /// <summary>Outcome of one exchange, before each library names it.</summary>
    internal enum Outcome
    {
        Ok = 0,
        IllegalFunction = 1,
        IllegalDataAddress = 2,
        IllegalDataValue = 3,
        SlaveDeviceFailure = 4,
        Acknowledge = 5,
        SlaveDeviceBusy = 6,
        NegativeAcknowledge = 7,
        MemoryParityError = 8,
        Timeout = 100,
        Closed,
        Crc,
        Response,
        ByteCount,
        Quantity,
        Function,
        Write,
        Read,
        DemoTimeout,
    }

    /// <summary>
    /// The protocol data units of functions 03 and 06 and the check of a reply's PDU.
    /// </summary>
    internal abstract class Master
    {
        protected byte[] tx = new byte[0];
        protected byte[] rx = new byte[0];

        public int ResponseTimeout { get; set; } = 1000;

        protected abstract bool IsOpen { get; }

        /// <summary>Sends one request PDU to the slave and gives the reply's PDU.</summary>
        protected abstract Outcome Exchange(byte slave, byte[] pdu, out byte[] reply);

        public Outcome ReadHoldingRegisters(byte slave, ushort start, ushort count, short[] registers)
        {
            if (count < 1 || count > 125 || registers.Length < count) return Outcome.Quantity;
            byte[] reply;
            Outcome o = Call(slave, new byte[] { 3, (byte)(start >> 8), (byte)start, (byte)(count >> 8), (byte)count }, out reply);
            if (o != Outcome.Ok) return o;
            if (reply.Length < 2 || reply[1] != count * 2 || reply.Length != 2 + count * 2) return Outcome.ByteCount;
            for (int i = 0; i < count; i++) registers[i] = (short)(reply[2 + 2 * i] << 8 | reply[3 + 2 * i]);
            return Outcome.Ok;
        }

        public Outcome WriteSingleRegister(byte slave, ushort address, short value)
        {
            byte[] pdu = { 6, (byte)(address >> 8), (byte)address, (byte)(value >> 8), (byte)value };
            byte[] reply;
            Outcome o = Call(slave, pdu, out reply);
            if (o != Outcome.Ok) return o;
            for (int i = 0; i < pdu.Length; i++)
                if (reply.Length != pdu.Length || reply[i] != pdu[i]) return Outcome.Write;
            return Outcome.Ok;
        }

        public int GetTxBuffer(byte[] buffer)
        {
            int n = Math.Min(buffer.Length, tx.Length);
            Array.Copy(tx, buffer, n);
            return n;
        }

        public int GetRxBuffer(byte[] buffer)
        {
            int n = Math.Min(buffer.Length, rx.Length);
            Array.Copy(rx, buffer, n);
            return n;
        }

        private Outcome Call(byte slave, byte[] pdu, out byte[] reply)
        {
            reply = null;
            if (Demo.Expired) return Outcome.DemoTimeout;
            if (!IsOpen) return Outcome.Closed;
            Outcome o;
            try
            {
                o = Exchange(slave, pdu, out reply);
            }
            catch (TimeoutException)
            {
                return Outcome.Timeout;
            }
            catch (IOException)
            {
                return Outcome.Timeout;
            }
            if (o != Outcome.Ok) return o;
            if (reply.Length < 2) return Outcome.Response;
            if (reply[0] == (pdu[0] | 0x80)) return (Outcome)reply[1];
            if (reply[0] != pdu[0]) return Outcome.Function;
            return Outcome.Ok;
        }

        internal static ushort Crc16(byte[] buffer, int length)
        {
            ushort crc = 0xFFFF;
            for (int i = 0; i < length; i++)
            {
                crc ^= buffer[i];
                for (int bit = 0; bit < 8; bit++) crc = (crc & 1) != 0 ? (ushort)((crc >> 1) ^ 0xA001) : (ushort)(crc >> 1);
            }
            return crc;
        }
    }
}
