// Stand-in for the maker's cloud sign-in / licence server. It grants nothing: a login is refused
// (1042010, account authentication failed) and every other request finds no session (1042011, not logged in).
// Start: mono NcCloudServer.exe [http://127.0.0.1:8086/]
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Threading.Tasks;

namespace NcCloudServer
{
    public class RefusingCloudServer : IDisposable
    {
        private readonly HttpListener _listener = new HttpListener();

        public int Requests { get; private set; }

        public RefusingCloudServer(string prefix)
        {
            _listener.Prefixes.Add(prefix);
        }

        public void Start()
        {
            _listener.Start();
            Task.Run(() => Serve());
        }

        private void Serve()
        {
            while (_listener.IsListening)
            {
                HttpListenerContext context;
                try { context = _listener.GetContext(); }
                catch (Exception) { return; }
                Requests++;
                var login = context.Request.Url.AbsolutePath.TrimEnd('/').EndsWith("/login");
                var reply = login ? "code=1042010\nmessage=account authentication failed\n"
                                  : "code=1042011\nmessage=not logged in\n";
                var bytes = Encoding.UTF8.GetBytes(reply);
                context.Response.ContentType = "text/plain; charset=utf-8";
                context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                context.Response.Close();
            }
        }

        public void Dispose()
        {
            _listener.Close();
        }

        public static void Main(string[] args)
        {
            using (var server = new RefusingCloudServer(args.Length > 0 ? args[0] : "http://127.0.0.1:8086/"))
            {
                server.Start();
                Console.WriteLine("Refusing cloud server; press Enter to stop.");
                Console.ReadLine();
            }
        }
    }
}
