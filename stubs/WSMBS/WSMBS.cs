// Stand-in for the commercial Modbus RTU master WSMBS (see ModbusMaster.cs).
using System;
using System.IO.Ports;
using System.Threading;
using WSMBShared;

namespace WSMBS
{
    public enum Parity
    {
        None,
        Odd,
        Even,
    }

    public enum Result
    {
        SMBS_OK = 0,
        SMBS_ILLEGAL_FUNCTION = 1,
        SMBS_ILLEGAL_DATA_ADDRESS = 2,
        SMBS_ILLEGAL_DATA_VALUE = 3,
        SMBS_SLAVE_DEVICE_FAILURE = 4,
        SMBS_ACKNOWLEDGE = 5,
        SMBS_SLAVE_DEVICE_BUSY = 6,
        SMBS_NEGATIVE_ACKNOWLEDGE = 7,
        SMBS_MEMORY_PARITY_ERROR = 8,
        SMBS_RESPONSE_TIMEOUT = 100,
        SMBS_IS_CLOSED,
        SMBS_CRC,
        SMBS_RESPONSE,
        SMBS_BYTECOUNT,
        SMBS_QUANTITY,
        SMBS_FUNCTION,
        SMBS_WRITE,
        SMBS_READ,
        SMBS_DEMO_TIMEOUT,
    }

    public class WSMBSControl
    {
        private readonly RtuMaster master = new RtuMaster();

        public string PortName { get; set; } = "COM1";
        public int BaudRate { get; set; } = 9600;
        public Parity Parity { get; set; }
        public int DataBits { get; set; } = 8;
        public int StopBits { get; set; } = 1;

        public int ResponseTimeout
        {
            get { return master.ResponseTimeout; }
            set { master.ResponseTimeout = value; }
        }

        /// <summary>Takes the licence key; none is valid here, so the library stays unlicensed.</summary>
        public void LicenseKey(string key)
        {
        }

        public Result Open()
        {
            try
            {
                var parity = Parity == Parity.Odd ? System.IO.Ports.Parity.Odd : Parity == Parity.Even ? System.IO.Ports.Parity.Even : System.IO.Ports.Parity.None;
                master.Open(PortName, BaudRate, parity, DataBits, StopBits == 2 ? System.IO.Ports.StopBits.Two : System.IO.Ports.StopBits.One);
                return Result.SMBS_OK;
            }
            catch (Exception)
            {
                return Result.SMBS_IS_CLOSED;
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

        /// <summary>RTU framing: slave, PDU, CRC-16 low byte first; the reply ends after a silent gap.</summary>
        private class RtuMaster : Master
        {
            private SerialPort port;

            protected override bool IsOpen => port != null && port.IsOpen;

            public void Open(string name, int baud, System.IO.Ports.Parity parity, int dataBits, System.IO.Ports.StopBits stopBits)
            {
                Close();
                port = new SerialPort(name, baud, parity, dataBits, stopBits);
                port.Open();
            }

            public void Close()
            {
                if (port != null) port.Close();
                port = null;
            }

            protected override Outcome Exchange(byte slave, byte[] pdu, out byte[] reply)
            {
                reply = null;
                var frame = new byte[pdu.Length + 3];
                frame[0] = slave;
                Array.Copy(pdu, 0, frame, 1, pdu.Length);
                ushort crc = Crc16(frame, frame.Length - 2);
                frame[frame.Length - 2] = (byte)crc;
                frame[frame.Length - 1] = (byte)(crc >> 8);
                tx = frame;
                port.DiscardInBuffer();
                port.Write(frame, 0, frame.Length);

                var got = new System.Collections.Generic.List<byte>();
                var deadline = DateTime.Now.AddMilliseconds(ResponseTimeout);
                while (DateTime.Now < deadline)
                {
                    if (port.BytesToRead > 0)
                    {
                        var chunk = new byte[port.BytesToRead];
                        int n = port.Read(chunk, 0, chunk.Length);
                        for (int i = 0; i < n; i++) got.Add(chunk[i]);
                        deadline = DateTime.Now.AddMilliseconds(20);
                    }
                    else
                    {
                        Thread.Sleep(2);
                    }
                }
                rx = got.ToArray();
                if (rx.Length == 0) return Outcome.Timeout;
                if (rx.Length < 4) return Outcome.Response;
                ushort check = Crc16(rx, rx.Length - 2);
                if (rx[rx.Length - 2] != (byte)check || rx[rx.Length - 1] != (byte)(check >> 8)) return Outcome.Crc;
                if (rx[0] != slave) return Outcome.Response;
                reply = new byte[rx.Length - 3];
                Array.Copy(rx, 1, reply, 0, reply.Length);
                return Outcome.Ok;
            }
        }
    }
}
