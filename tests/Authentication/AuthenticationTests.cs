/*
 * Checks that a cloud login through CloudAccesser, aimed at a local refusing server on a free
 * loopback port, fails with the server's error code and that exactly one request reaches the
 * server.
 */
using System;
using System.Net;
using System.Net.Sockets;
using Bravevia.Authentication;
using Bravevia.NetHttpClient.Utils;
using NcCloudServer;
using Xunit;

namespace Bravevia.Tests.Authentication
{
    public class AuthenticationTests
    {
        // The service itself needs WPF (Application.Current); its cloud half is CloudAccesser.
        [Fact]
        public void CloudLoginIsRefusedByTheServer()
        {
            // Binding to port 0 lets the OS choose a free port; the listener is stopped at once so
            // the refusing server can bind that same port.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            var address = "http://127.0.0.1:" + port + "/";
            // The client's server address is static, so every later caller in the process also
            // goes to this local address.
            Bravevia.NetHttpClient.Client.ServerAddress = address;

            using (var server = new RefusingCloudServer(address))
            {
                server.Start();
                var accesser = new CloudAccesser { Configuration = new AuthenticationCloudData { ProductName = "NcStudio" } };

                // The refusal comes back wrapped in an AggregateException, with the
                // NcCloudException as its inner exception.
                var ex = Assert.Throws<AggregateException>(() => accesser.GetAuthFile("user", "secret"));
                var refusal = Assert.IsType<NcCloudException>(ex.InnerException);
                Assert.Equal("用户账号认证失败！", AuthenticationServiceHelper.GetErrorString(refusal.ErrorNo));
                Assert.Equal(1, server.Requests);
            }
        }
    }
}
