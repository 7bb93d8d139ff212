/*
 * Wraps the HTTP client for the cloud service: login and logout, authorization file download, QR
 * code id request, QR login status polling and ping. Passwords are hashed with MD5 unless md5 is
 * false. Results land on fields (QRCodeId, LoginStatus) or come back as a tuple. Configuration
 * must be set before GetAuthFile, which copies product, hardware, resource and version values onto
 * the client on every call. GetAuthFile and PingAsync block with Wait, so failures reach callers
 * wrapped in AggregateException.
 */
using System;
using QRCoder;
using System.Drawing;
using System.Security.Cryptography;
using System.Text;
using Bravevia.NetHttpClient;
using Bravevia.NetHttpClient.Model;
using System.Threading.Tasks;

namespace Bravevia.Authentication
{
    public class CloudAccesser
    {
        private Bravevia.NetHttpClient.Client _client;
        public CheckLoginStatusResponse LoginStatus;
        public AuthenticationCloudData Configuration { get; set; }
        public string QRCodeId = string.Empty;
        public string UserName = null;

        public CloudAccesser()
        {
            _client = new Bravevia.NetHttpClient.Client();
            _client.SetTimeout(30);
        }

        /// <summary>
        /// With md5 false the password is sent as given, as the auto-login path does.
        /// </summary>
        public async Task LogIn(string username, string password, bool md5 = true)
        {
            if (md5)
            {
                password = Md5(password);
            }
            await _client.LoginAsync(username, password);
        }

        public async Task LogOut(string username, string password, bool md5 = true)
        {
            if (md5)
            {
                password = Md5(password);
            }
            await _client.LogoutAsync(username, password);
        }

        /// <summary>
        /// Logs in, then runs the username-only overload; a login failure throws from Wait before
        /// any file is requested.
        /// </summary>
        public Tuple<string, string> GetAuthFile(string username, string password, bool md5 = true)
        {
            _client.ProductName = Configuration.ProductName;
            _client.HardwareID = Configuration.HardwareID;
            _client.ResourceID = Configuration.ResourceID;
            _client.VersionMajor = Configuration.VersionMajor;
            _client.VersionMinor = Configuration.VersionMinor;

            LogIn(username, password, md5).Wait();
            var ret = GetAuthFile(username);

            return ret;
        }

        /// <summary>
        /// Returns the downloaded file's path and the TMS value the client holds once
        /// ApplyAuthFileAsync has completed.
        /// </summary>
        public Tuple<string, string> GetAuthFile(string username)
        {
            _client.ProductName = Configuration.ProductName;
            _client.HardwareID = Configuration.HardwareID;
            _client.ResourceID = Configuration.ResourceID;
            _client.VersionMajor = Configuration.VersionMajor;
            _client.VersionMinor = Configuration.VersionMinor;

            _client.ApplyAuthFileAsync(username).Wait();

            return new Tuple<string, string>(_client.AuthFilePath, _client.CloudTMS);
        }

        /// <summary>
        /// Stores the id instead of returning it; callers read QRCodeId after waiting.
        /// </summary>
        public async Task GetQRCodeID(int timeout)
        {
            QRCodeId = await _client.GetQRCodeID(timeout);
        }

        public async Task GetLoginStatus(string codeId)
        {
            LoginStatus = await _client.CheckLoginStatus(codeId);
        }

        /// <summary>
        /// Blocks until the ping completes, so a failure is thrown to HeartBeat instead of staying
        /// inside a task.
        /// </summary>
        public void PingAsync(string username)
        {
            _client.PingAsync(username).Wait();
        }

        private Bitmap CreateQrCodeImage(string url)
        {
            QRCodeGenerator qrGenerator = new QRCodeGenerator();
            // Error-correction level Q is used, and GetGraphic(20) draws 20 pixels per module.
            QRCodeData qrCodeData = qrGenerator.CreateQrCode(url, QRCodeGenerator.ECCLevel.Q);

            QRCode qrCode = new QRCode(qrCodeData);
            Bitmap qrCodeImage = qrCode.GetGraphic(20);
            return qrCodeImage;
        }
        /// <summary>
        /// Returns null for null or empty input rather than hashing an empty string. Otherwise the
        /// UTF-8 bytes are hashed and each of the 16 result bytes is written as two lowercase hex
        /// digits, 32 characters in all.
        /// </summary>
        private string Md5(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return null;
            }
            string sm5 = null;
            using (var m = new MD5CryptoServiceProvider())
            {
                var algorithmResult = m.ComputeHash(Encoding.UTF8.GetBytes(value));

                StringBuilder sb = new StringBuilder();
                for (int i = 0; i < algorithmResult.Length; i++)
                {
                    sb.Append(algorithmResult[i].ToString("x2"));
                }
                sm5 = sb.ToString();
            }
            return sm5;
        }
    }
}
