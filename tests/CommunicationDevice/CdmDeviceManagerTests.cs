/*
 * Runs a CdmDeviceManager against an in-memory CNC and a small Modbus TCP slave on loopback, both
 * set up by the test, and checks that values flow both ways through the refresh loop and through
 * direct ReadByKey/WriteByKey. The configuration and its two dictionaries go into a fresh
 * temporary folder. The manager is used in the order Initialize, Launch, then Terminate in the
 * finally block. Polling through WaitFor covers the delay before the loop copies a value. The
 * slave class is internal so that CNCPortHostTests can reuse it.
 */
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Bravevia.Phoenix.CommunicationDevice;
using Bravevia.Phoenix.CommunicationDevice.CmtContract;
using Xunit;

namespace Bravevia.Tests.CommunicationDevice
{
    public class CdmDeviceManagerTests
    {
        // The CNC side as the start would give it: values by Phoenix address.
        class TestCnc : ICncInCmt
        {
            /// <summary>
            /// Keys are Phoenix addresses; values are stored boxed and cast straight to T on read,
            /// so asking for another type throws.
            /// </summary>
            public readonly ConcurrentDictionary<string, object> Values = new ConcurrentDictionary<string, object>();
            public string Name => "Cnc";
            public bool Start(IAccessByKey cmtDevice, string attachInfo) => true;
            public bool Stop() => true;
            public bool IsKeyExists(string accessKey) => Values.ContainsKey(accessKey);
            public T ReadByKey<T>(string accessKey) => (T)Values[accessKey];
            public bool WriteByKey<T>(string accessKey, T value) { Values[accessKey] = value; return true; }
        }

        class NoLog : ILog
        {
            public void Inner(string content, string source) { }
            public void Information(string content, string source) { }
            public void Error(string content, string source) { }
            public void Warning(string content, string source) { }
        }

        // A minimal Modbus TCP slave on 127.0.0.1: holding registers, functions 03 and 16.
        internal class TestSlave : IDisposable
        {
            /// <summary>
            /// Only addresses 0..15 exist; a request beyond them throws inside Serve, and the catch
            /// there ends the serving thread.
            /// </summary>
            public readonly ushort[] Registers = new ushort[16];
            readonly TcpListener _listener = new TcpListener(IPAddress.Loopback, 0);
            public int Port => ((IPEndPoint)_listener.LocalEndpoint).Port;

            public TestSlave()
            {
                _listener.Start();
                // A background thread, so an unfinished Serve cannot keep the process alive.
                new Thread(Serve) { IsBackground = true }.Start();
            }

            void Serve()
            {
                try
                {
                    // Only one client is accepted; once that connection ends, Serve returns.
                    using (var client = _listener.AcceptTcpClient())
                    using (var s = client.GetStream())
                    {
                        // The Modbus TCP header is 7 bytes: transaction id (2), protocol id (2),
                        // length (2) and unit id (1).
                        var header = new byte[7];
                        while (Fill(s, header))
                        {
                            // The length field counts the unit id plus the PDU, hence the −1; a
                            // read request with length 6 leaves a 5-byte PDU: function, address
                            // hi/lo, count hi/lo.
                            var pdu = new byte[((header[4] << 8) | header[5]) - 1];
                            Fill(s, pdu);
                            // Address and count are big-endian; bytes 00 02 00 02 give addr 2 and
                            // count 2.
                            int addr = (pdu[1] << 8) | pdu[2], count = (pdu[3] << 8) | pdu[4];
                            var reply = new MemoryStream();
                            reply.WriteByte(pdu[0]);
                            lock (Registers)
                            {
                                if (pdu[0] == 0x03)
                                {
                                    // The byte count is two per register, and each register is
                                    // sent high byte first.
                                    reply.WriteByte((byte)(count * 2));
                                    for (int i = 0; i < count; i++) { reply.WriteByte((byte)(Registers[addr + i] >> 8)); reply.WriteByte((byte)Registers[addr + i]); }
                                }
                                else if (pdu[0] == 0x10)
                                {
                                    // In function 16, the values start at pdu[6], after the
                                    // function, address (2), count (2) and byte count (1).
                                    for (int i = 0; i < count; i++) Registers[addr + i] = (ushort)((pdu[6 + 2 * i] << 8) | pdu[7 + 2 * i]);
                                    // The reply echoes the address and count, pdu[1..4].
                                    reply.Write(pdu, 1, 4);
                                }
                            }
                            var body = reply.ToArray();
                            // The transaction id and unit id are copied from the request, the
                            // protocol id is 0, and the length is the body plus the unit id.
                            var adu = new byte[] { header[0], header[1], 0, 0, 0, (byte)(body.Length + 1), header[6] };
                            s.Write(adu, 0, adu.Length);
                            s.Write(body, 0, body.Length);
                        }
                    }
                }
                catch (Exception) { }
            }

            /// <summary>
            /// Read may return fewer bytes than asked for, so it loops until the buffer is full; a
            /// 0-byte read means the peer closed the connection, and Fill returns false.
            /// </summary>
            static bool Fill(Stream s, byte[] buf)
            {
                for (int read = 0; read < buf.Length;)
                {
                    int n = s.Read(buf, read, buf.Length - read);
                    if (n == 0) return false;
                    read += n;
                }
                return true;
            }

            /// <summary>
            /// Stopping the listener makes a pending AcceptTcpClient throw, which Serve's catch
            /// swallows.
            /// </summary>
            public void Dispose() => _listener.Stop();
        }

        /// <summary>
        /// Tries up to 100 times, 50 ms apart (about five seconds), then checks once more for the
        /// result.
        /// </summary>
        static bool WaitFor(Func<bool> condition)
        {
            for (int i = 0; i < 100 && !condition(); i++) Thread.Sleep(50);
            return condition();
        }

        [Fact]
        public void ValuesAreMirroredBetweenCncAndModbusPeripheral()
        {
            // A GUID-named folder keeps runs from sharing files; the finally block deletes it.
            var dir = Path.Combine(Path.GetTempPath(), "cdm" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(dir, "CdmDictDir"));
            using (var slave = new TestSlave())
            {
                File.WriteAllText(Path.Combine(dir, "CdmConfig.xml"),
                    "<CdmDeviceManagerConfig><CacheFreshBasePeriod>50</CacheFreshBasePeriod><DeviceArr>" +
                    "<CdmDeviceConfigItem Key=\"Pump\" Enabled=\"true\"><IsMasterMode>true</IsMasterMode>" +
                    "<CncDictConfigArr><Dict>cnc.xml</Dict></CncDictConfigArr><SchedulerLowTaskRate>4</SchedulerLowTaskRate>" +
                    "<Peripheral><AttachInfo>127.0.0.1:" + slave.Port + "</AttachInfo><DictConfigArr><Dict>modbus.xml</Dict></DictConfigArr></Peripheral>" +
                    "</CdmDeviceConfigItem></DeviceArr></CdmDeviceManagerConfig>");
                File.WriteAllText(Path.Combine(dir, "CdmDictDir", "cnc.xml"),
                    "<CncDictConfig><ItemArr>" +
                    "<Item><Key>Speed</Key><MonitorDataSource>Cnc</MonitorDataSource><PhoenixAddress>G.Pump.Speed</PhoenixAddress><DataType>int</DataType></Item>" +
                    "<Item><Key>Pressure</Key><MonitorDataSource>Peripheral</MonitorDataSource><PhoenixAddress>G.Pump.Pressure</PhoenixAddress><DataType>double</DataType></Item>" +
                    "</ItemArr></CncDictConfig>");
                File.WriteAllText(Path.Combine(dir, "CdmDictDir", "modbus.xml"),
                    "<ModbusDictConfig><ItemArr>" +
                    "<Item><Key>Speed</Key><DataType>ushort</DataType><Address>0</Address></Item>" +
                    "<Item><Key>Pressure</Key><DataType>float</DataType><Address>2</Address></Item>" +
                    "</ItemArr></ModbusDictConfig>");

                var cnc = new TestCnc();
                // Speed's monitor source is Cnc, so this 1200 is expected to be pushed to register
                // 0.
                cnc.Values["G.Pump.Speed"] = 1200;
                cnc.Values["G.Pump.Pressure"] = 0.0;
                var manager = new CdmDeviceManager(dir, cnc, new NoLog());
                manager.Initialize();
                manager.Launch();
                try
                {
                    // "Pump" is the Key attribute of the device's entry in CdmConfig.xml.
                    Assert.Equal(EnumDeviceError.Ok, manager["Pump"].ErrorStatus);
                    // CNC -> peripheral by the refresh loop: int 1200 becomes register 0.
                    Assert.True(WaitFor(() => { lock (slave.Registers) return slave.Registers[0] == 1200; }));

                    // Peripheral -> CNC: float 2.5 (0x4020_0000) in registers 2..3 becomes double 2.5.
                    lock (slave.Registers) slave.Registers[2] = 0x4020;
                    // The pattern match also fails while the value is still a non-double, so
                    // WaitFor keeps polling.
                    Assert.True(WaitFor(() => cnc.Values["G.Pump.Pressure"] is double d && d == 2.5));

                    // Direct access in master mode goes to the peripheral, converted to the CNC-side type.
                    Assert.Equal(2.5, manager.ReadByKey<double>("Pressure"));
                    // Speed is written through to register 0, replacing the 1200 copied there
                    // earlier.
                    Assert.True(manager.WriteByKey("Speed", 800));
                    lock (slave.Registers) Assert.Equal(800, slave.Registers[0]);
                    // A key found in neither dictionary throws CdmKeyException.
                    Assert.Throws<CdmKeyException>(() => manager.ReadByKey<int>("Unknown"));
                }
                finally
                {
                    manager.Terminate();
                    Directory.Delete(dir, true);
                }
            }
        }
    }
}
