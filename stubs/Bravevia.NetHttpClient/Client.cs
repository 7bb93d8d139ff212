// Stand-in for the maker's cloud sign-in client Bravevia.NetHttpClient (Client, Model.CheckLoginStatusResponse,
// Utils.NcCloudException). It talks plain HTTP to the address in the setting "NcCloudServer" (app .config
// appSettings, default http://127.0.0.1:8086/); a reply is "code=<n>" plus "key=value" lines, and a non-zero
// code is thrown as NcCloudException. The server stand-in (stubs/NcCloudServer) refuses every request.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;
using Bravevia.NetHttpClient.Model;
using Bravevia.NetHttpClient.Utils;

namespace Bravevia.NetHttpClient
{
    public class Client
    {
        public static string ServerAddress = ConfigurationManager.AppSettings["NcCloudServer"] ?? "http://127.0.0.1:8086/";

        private readonly HttpClient _http = new HttpClient();
        private string _token;

        public string ProductName { get; set; }
        public string HardwareID { get; set; }
        public string ResourceID { get; set; }
        public string VersionMajor { get; set; }
        public string VersionMinor { get; set; }
        public string AuthFilePath { get; private set; }
        public string CloudTMS { get; private set; }

        public void SetTimeout(int seconds)
        {
            _http.Timeout = TimeSpan.FromSeconds(seconds);
        }

        public async Task LoginAsync(string username, string password)
        {
            var reply = await PostAsync("login", new Dictionary<string, string> { ["username"] = username, ["password"] = password });
            _token = reply["token"];
        }

        public async Task LogoutAsync(string username, string password)
        {
            await PostAsync("logout", new Dictionary<string, string> { ["username"] = username, ["password"] = password });
            _token = null;
        }

        public async Task ApplyAuthFileAsync(string username)
        {
            var reply = await PostAsync("authfile", new Dictionary<string, string>
            {
                ["username"] = username, ["productName"] = ProductName, ["hardwareID"] = HardwareID,
                ["resourceID"] = ResourceID, ["versionMajor"] = VersionMajor, ["versionMinor"] = VersionMinor,
            });
            AuthFilePath = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".auth");
            File.WriteAllBytes(AuthFilePath, Convert.FromBase64String(reply["authFile"]));
            CloudTMS = reply["cloudTMS"];
        }

        public async Task<string> GetQRCodeID(int timeout)
        {
            var reply = await PostAsync("qrcode", new Dictionary<string, string> { ["timeout"] = timeout.ToString() });
            return reply["qrcodeId"];
        }

        public async Task<CheckLoginStatusResponse> CheckLoginStatus(string codeId)
        {
            var reply = await PostAsync("loginstatus", new Dictionary<string, string> { ["qrcodeId"] = codeId });
            return new CheckLoginStatusResponse
            {
                QrLoginInfo = new QrLoginInfo { Status = int.Parse(reply["status"]) },
                UserInfo = new CloudUserInfo { UserName = reply["username"], Password = reply["password"] },
            };
        }

        public async Task PingAsync(string username)
        {
            await PostAsync("ping", new Dictionary<string, string> { ["username"] = username });
        }

        private async Task<Dictionary<string, string>> PostAsync(string action, Dictionary<string, string> values)
        {
            if (_token != null)
                values["token"] = _token;
            var response = await _http.PostAsync(ServerAddress.TrimEnd('/') + "/" + action, new FormUrlEncodedContent(values));
            response.EnsureSuccessStatusCode();
            var reply = new Dictionary<string, string>();
            foreach (var line in (await response.Content.ReadAsStringAsync()).Split('\n'))
            {
                int eq = line.IndexOf('=');
                if (eq > 0)
                    reply[line.Substring(0, eq).Trim()] = line.Substring(eq + 1).Trim();
            }
            int code;
            if (!reply.TryGetValue("code", out var text) || !int.TryParse(text, out code))
                throw new NcCloudException(1002, "bad reply");
            if (code != 0)
                throw new NcCloudException(code, reply.TryGetValue("message", out var msg) ? msg : null);
            return reply;
        }
    }
}

namespace Bravevia.NetHttpClient.Model
{
    public class CheckLoginStatusResponse
    {
        public QrLoginInfo QrLoginInfo { get; set; }
        public CloudUserInfo UserInfo { get; set; }
    }

    public class QrLoginInfo
    {
        public int Status { get; set; }
    }

    public class CloudUserInfo
    {
        public string UserName { get; set; }
        public string Password { get; set; }
    }
}

namespace Bravevia.NetHttpClient.Utils
{
    public class NcCloudException : Exception
    {
        public int ErrorNo { get; }

        public NcCloudException(int errorNo, string message) : base(message)
        {
            ErrorNo = errorNo;
        }
    }
}
