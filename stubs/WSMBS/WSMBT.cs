// Stand-in for the commercial Modbus TCP master WSMBT (see ModbusMaster.cs).
using System;
using System.Net.Sockets;
using WSMBShared;

namespace WSMBT
{
    public enum Result
    {
        SMBT_OK = 0,
        SMBT_ILLEGAL_FUNCTION = 1,
        SMBT_ILLEGAL_DATA_ADDRESS = 2,
        SMBT_ILLEGAL_DATA_VALUE = 3,
        SMBT_SLAVE_DEVICE_FAILURE = 4,
        SMBT_ACKNOWLEDGE = 5,
        SMBT_SLAVE_DEVICE_BUSY = 6,
        SMBT_NEGATIVE_ACKNOWLEDGE = 7,
        SMBT_MEMORY_PARITY_ERROR = 8,
        SMBT_RESPONSE_TIMEOUT = 100,
        SMBT_IS_CLOSED,
        SMBT_CRC,
        SMBT_RESPONSE,
        SMBT_BYTECOUNT,
        SMBT_QUANTITY,
        SMBT_FUNCTION,
        SMBT_WRITE,
        SMBT_READ,
        SMBT_DEMO_TIMEOUT,
    }

    public class WSMBTControl
    {
        private readonly TcpMaster master = new TcpMaster();

        public int ConnectTimeout { get; set; } = 1000;

        public int ResponseTimeout
        {
            get { return master.ResponseTimeout; }
            set { master.ResponseTimeout = value; }
        }

        /// <summary>Takes the licence key; none is valid here, so the library stays unlicensed.</summary>
        public void LicenseKey(string key)
        {
        }

        public Result Connect(string ip, int port)
        {
            try
            {
                master.Connect(ip, port, ConnectTimeout);
                return Result.SMBT_OK;
            }
            catch (Exception)
            {
                return Result.SMBT_IS_CLOSED;
            }
        }

        public void Close()
        {
            master.Close();
        }

        public Result ReadHoldingRegisters(byte slave, ushort start, ushort count, short[] registers)
        {
            return (Result)master.ReadHoldingRegisters(slave, start, count, registers);
        }

        public Result WriteSingleRegister(byte slave, ushort address, short value)
        {
            return (Result)master.WriteSingleRegister(slave, address, value);
        }

        public int GetTxBuffer(byte[] buffer)
        {
            return master.GetTxBuffer(buffer);
        }

        public int GetRxBuffer(byte[] buffer)
        {
            return master.GetRxBuffer(buffer);
        }

        /// <summary>MBAP framing: transaction id, protocol 0, length, unit id, PDU.</summary>
        private class TcpMaster : Master
        {
            private TcpClient client;
            private ushort transaction;

            protected override bool IsOpen => client != null && client.Connected;

            public void Connect(string ip, int port, int timeout)
            {
                Close();
                var c = new TcpClient();
                if (!c.ConnectAsync(ip, port).Wait(timeout))
                {
                    c.Close();
                    throw new TimeoutException();
                }
                client = c;
            }

            public void Close()
            {
                if (client != null) client.Close();
                client = null;
            }

            protected override Outcome Exchange(byte slave, byte[] pdu, out byte[] reply)
            {
                reply = null;
                transaction++;
                var frame = new byte[7 + pdu.Length];
                frame[0] = (byte)(transaction >> 8);
                frame[1] = (byte)transaction;
                frame[4] = (byte)((pdu.Length + 1) >> 8);
                frame[5] = (byte)(pdu.Length + 1);
                frame[6] = slave;
                Array.Copy(pdu, 0, frame, 7, pdu.Length);
                tx = frame;
                var stream = client.GetStream();
                stream.ReadTimeout = ResponseTimeout;
                stream.Write(frame, 0, frame.Length);

                var header = new byte[7];
                ReadExactly(stream, header, 7);
                int length = header[4] << 8 | header[5];
                if (length < 2 || length > 254) return Outcome.Response;
                var body = new byte[length - 1];
                ReadExactly(stream, body, body.Length);
                rx = new byte[7 + body.Length];
                Array.Copy(header, rx, 7);
                Array.Copy(body, 0, rx, 7, body.Length);
                if (header[0] != frame[0] || header[1] != frame[1] || header[6] != slave) return Outcome.Response;
                reply = body;
                return Outcome.Ok;
            }

            private static void ReadExactly(NetworkStream stream, byte[] buffer, int count)
            {
                int done = 0;
                while (done < count)
                {
                    int n = stream.Read(buffer, done, count - done);
                    if (n == 0) throw new System.IO.IOException("Connection closed");
                    done += n;
                }
            }
        }
    }
}
