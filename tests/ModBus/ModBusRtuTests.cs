/*
 * A loopback Modbus TCP slave runs on a worker task and answers the device client's first two
 * requests with canned replies. Meanwhile the test drives that client through Connect and two
 * holding-register reads. The slave hands back the first request frame. That frame is checked only
 * after both reads, because reading the task's result blocks until the second reply has been
 * written.
 */
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using Bravevia.Phoenix.Framework;
using Bravevia.Tests.Framework;
using ModBus;
using Xunit;

namespace Bravevia.Tests.ModBus
{
    [Collection("Phoenix")]
    public class ModBusRtuTests
    {
        /// <summary>
        /// A Modbus TCP slave on the loopback that answers two read requests: register 500, then
        /// exception 2 (illegal data address). Gives the first request frame.
        /// </summary>
        private static Task<byte[]> Slave(TcpListener listener)
        {
            return Task.Run(() =>
            {
                using (var client = listener.AcceptTcpClient())
                {
                    var s = client.GetStream();
                    byte[] first = null;
                    foreach (var pdu in new[] { new byte[] { 3, 2, 0x01, 0xF4 }, new byte[] { 0x83, 2 } })
                    {
                        // Each request is read as exactly 12 bytes: the 7-byte MBAP header plus
                        // the function byte, a two-byte address and a two-byte count. The loop
                        // repeats because one Read may return fewer bytes than asked.
                        var request = new byte[12];
                        for (int n = 0; n < 12;) n += s.Read(request, n, 12 - n);
                        if (first == null) first = request;
                        var reply = new byte[7 + pdu.Length];
                        // The reply echoes the request's transaction id and unit byte, and the
                        // protocol id stays zero.
                        reply[0] = request[0];
                        reply[1] = request[1];
                        // Only the low length byte is set. It counts the unit byte plus the PDU,
                        // so the 4-byte register reply gives 5 and an 11-byte frame.
                        reply[5] = (byte)(pdu.Length + 1);
                        reply[6] = request[6];
                        pdu.CopyTo(reply, 7);
                        s.Write(reply, 0, reply.Length);
                    }
                    return first;
                }
            });
        }

        [Fact]
        public void AReadRegisterIsScaledByMultipleAndAnExceptionReplyLeavesTheValue()
        {
            Runtime.Boot(BootFolder.CopySample());
            // Port 0 lets the system pick a free port, which is read back from LocalEndpoint for
            // the device.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var slave = Slave(listener);
            var device = new DeviceViewModel { CommMode = 0, IP = "127.0.0.1", Port = ((IPEndPoint)listener.LocalEndpoint).Port };
            device.DeviceSetting.SlaveAddress = 7;
            device.ModbusRtu = new ModBusRtu(device);
            var param = new ParamViewModel { RegAddr = "2000", Multiple = "0.1" };

            Assert.True(device.ModbusRtu.Connect(device));
            Assert.Equal(ErrorCodeFlag.SUCCESS, device.ModbusRtu.ExecuteFunction(device, FunctionCodeFlag.ReadHoldingRegisters, param));
            // The register value 500 times Multiple 0.1 gives 50.
            Assert.Equal("50", param.CurValue);
            Assert.Equal(ErrorCodeFlag.ILLEGAL_DATA_ADDRESS, device.ModbusRtu.ExecuteFunction(device, FunctionCodeFlag.ReadHoldingRegisters, param));
            // The exception reply gives ILLEGAL_DATA_ADDRESS and leaves the earlier value in
            // place.
            Assert.Equal("50", param.CurValue);

            byte[] request = slave.Result;
            listener.Stop();
            // Unit 7, function 3, register 0x2000 (hex text "2000"), one register.
            Assert.Equal(new byte[] { 7, 3, 0x20, 0x00, 0, 1 }, new[] { request[6], request[7], request[8], request[9], request[10], request[11] });
        }
    }
}
