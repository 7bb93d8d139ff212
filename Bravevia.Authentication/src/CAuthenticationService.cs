/*
 * Runs product authentication either against a cloud account or against a local authorization
 * file, and answers permission checks through the unmanaged CAuthenticationService wrapper. Start
 * stores the configuration and result callback. In cloud mode a login dialog collects a password
 * or a scanned QR code; a BackgroundWorker then downloads an authorization file, verifies it,
 * deletes it and saves the login to XML. Timers send heartbeats, refetch the file and poll QR
 * login state. Unmanaged errors arrive through a registered callback and become an
 * AuthorizationResult for the view and the caller. Configuration and _userInfo are shared across
 * these threads.
 */
using System;
using Bravevia.Authorization;
using System.Collections.Generic;
using System.Windows;
using System.Text;
using System.Runtime.InteropServices;
using System.Timers;
using System.Threading.Tasks;
using System.Linq;
using System.ComponentModel;
using System.Net;
using System.Net.Http;
using System.Globalization;
using Bravevia.NetHttpClient.Model;
using Bravevia.NetHttpClient.Utils;
using System.Diagnostics;
using System.IO;
using Bravevia.Phoenix.Localization;

namespace Bravevia.Authentication
{
    public class AuthenticationCloudService : IAuthenticationService
    {
        #region Authentication callback delegate        
        /// <summary>
        /// Signature the unmanaged library calls back with; Cdecl must match that caller's
        /// convention or the stack is left unbalanced on return.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate void OnAuthenticationCallback(int code, int version, int lockType);
        #endregion Authentication callback delegate

        #region Properties
        /// <summary>
        /// Must hold an AuthenticationCloudData; UpdateConfiguration replaces it on each Start and
        /// hands the same object to _cloudAccesser.
        /// </summary>
        public AuthenticationCloudData Configuration { get; set; }

        public IAuthenticationView View { get; set; }
        #endregion Properties

        #region Fields
        /// <summary>
        /// These are System.Timers timers, so their handlers run on thread-pool threads; UI work
        /// from them goes through Application.Current.Dispatcher.
        /// </summary>
        private Timer _heartBeatTimer;
        private Timer _updateAuthFileTimer;
        private Timer _checkLoginTimer;

        /// <summary>
        /// Holds the last result built, overwritten by a dropped dialog, the unmanaged error
        /// callback and each CheckPermission.
        /// </summary>
        private AuthorizationResult _authorizationResult;
        private Action<AuthorizationResult> _callbackAction;

        /// <summary>
        /// Counts consecutive failed heartbeats; a successful ping sets it back to 0.
        /// </summary>
        private int keepAliveCurrentRetryCount = 0;
        private CloudAccesser _cloudAccesser = new CloudAccesser();

        /// <summary>
        /// Saved login entries read from XML; the code indexes [0] when none is marked LastLogin
        /// and [1] after a QR login.
        /// </summary>
        private IList<UserInfo> userInfos;
        /// <summary>
        /// Kept in a field so the delegate stays reachable while unmanaged code holds its function
        /// pointer; a collected delegate would leave that pointer dangling.
        /// </summary>
        private OnAuthenticationCallback _authenticationCallback;
        /// <summary>
        /// Runs BeginAuthentication off the UI thread. RunWorkerAsync throws while the worker is
        /// busy, and StartAuthenticationAsync swallows that, so a second request during a run is
        /// dropped.
        /// </summary>
        private BackgroundWorker bw = new BackgroundWorker() { WorkerSupportsCancellation = true };
        private LoginInfoXmlHelper loginInfoXmlHelper = new LoginInfoXmlHelper();
        private UserInfo _userInfo = new UserInfo();
        /// <summary>
        /// True only while a login started from saved auto-login data runs; CheckCloudAuthFile then
        /// sends the saved password with md5 set to false.
        /// </summary>
        private bool IsAutoLogining = false;
        /// <summary>
        /// Id from the last QR-code request; CheckLoginStatus polls the cloud with it.
        /// </summary>
        private string _qrCodeId;
        #endregion Fields
        /// <summary>
        /// Wires the worker and timers, registers the unmanaged callback and loads saved logins
        /// before any Start. New timers are disabled until StartTimingCheck or RefreshQrCode turns
        /// them on.
        /// </summary>
        public AuthenticationCloudService()
        {
            bw.DoWork += (o, e) => BeginAuthentication();

            _heartBeatTimer = new Timer();
            _heartBeatTimer.Elapsed += (s, e) => HeartBeat();
            // AutoReset makes the timer fire repeatedly; HeartBeat disables it while it runs so
            // slow pings do not stack.
            _heartBeatTimer.AutoReset = true;

            _updateAuthFileTimer = new Timer();
            // Each tick passes qrcode true, so a refresh takes the auto-login or username-only
            // path, never a fresh hashed-password login.
            _updateAuthFileTimer.Elapsed += (s, e) => CheckCloudAuthFile(true);
            _updateAuthFileTimer.AutoReset = true;

            // No Interval is set for this timer, so it keeps the System.Timers default of 100 ms
            // between polls.
            _checkLoginTimer = new Timer();
            _checkLoginTimer.Elapsed += (s, e) => CheckLoginStatus();
            _checkLoginTimer.AutoReset = true;

            _authenticationCallback = OnAuthenticationError;
            CAuthenticationService.SetAuthenticationCallback(Marshal.GetFunctionPointerForDelegate(_authenticationCallback));

            // Loading here lets UpdateConfiguration copy saved credentials into the first Start.
            LoadConfiguration();

            #region Add handler for PresentationFramework.Application Closed
            if (Application.Current != null)
            {
                // On WPF application exit the timers are closed and the session logged out.
                Application.Current.Exit += (s, e) => Close();
            }
            #endregion Add handler for PresentationFramework.Application Closed
        }

        #region Public methods
        /// <summary>
        /// Returns 1 whatever happens; outcomes reach resultCallback from the unmanaged callback
        /// or, in cloud mode, when the dialog is dropped.
        /// </summary>
        public int Start(AuthenticationData configuration, Action<AuthorizationResult> resultCallback)
        {
            UpdateConfiguration(configuration);

            _callbackAction = resultCallback;

            // Local mode verifies synchronously on the calling thread; cloud mode blocks in the
            // modal dialog unless saved auto-login is set.
            if (Configuration.Lock == AuthorizationLock.Cloud)
            {
                ProcessCloudAuthentication();
            }
            else
            {
                ProcessLocalAuthentication();
            }
            return 1;
        }

        /// <summary>
        /// Throws ArgumentException when configuration is null or not an AuthenticationCloudData.
        /// Saved login values override the caller's Feature and flags; the saved password replaces
        /// the caller's only when remember-password or auto-login was saved.
        /// </summary>
        private void UpdateConfiguration(AuthenticationData configuration)
        {
            Configuration = configuration as AuthenticationCloudData ??
                                    throw new ArgumentException("Configuration is null, please set Configuration first.");

            if (!string.IsNullOrEmpty(_userInfo.UserName))
            {
                Configuration.Feature = _userInfo.UserName;
            }
 
            if (_userInfo.RememberPwd || _userInfo.AutomaticLogon)
            {
                Configuration.Password = _userInfo.UserPwd;
            }
            Configuration.IsAutoLogin = _userInfo.AutomaticLogon;
            Configuration.IsRemeberPassword = _userInfo.RememberPwd;
            Configuration.IsQrCodeLogin = _userInfo.IsQrCode;

            // The working directory keeps the caller's AuthFilePath, because AuthFilePath itself
            // is later overwritten with the downloaded file's path.
            Configuration.WorkDir = Configuration.AuthFilePath;

            Configuration.ResourceID = Configuration.ResourceID;
            // Comes from the unmanaged library and goes to the cloud client in GetAuthFile and
            // into the QR url.
            Configuration.HardwareID = CAuthenticationService.GetHardwareID();
            Configuration.ProductName = Configuration.ProductName;
            Configuration.VersionMajor = Configuration.VersionMajor;
            Configuration.VersionMinor = Configuration.VersionMinor;

            _cloudAccesser.Configuration = Configuration;

            // Disabling first means a second Start does not leave the previous checks running;
            // BeginAuthentication enables them again.
            _updateAuthFileTimer.Enabled = false;
            _heartBeatTimer.Enabled = false;

            // A zero or negative setting falls back to 1800000 and 10000; System.Timers intervals
            // are milliseconds, so that is 30 minutes and 10 seconds.
            _updateAuthFileTimer.Interval = Configuration.QueryAuthFileInterval > 0 ? Configuration.QueryAuthFileInterval : 1800000;
            _heartBeatTimer.Interval = Configuration.HeartBeatInterval > 0 ? Configuration.HeartBeatInterval : 10000;
        }

        private void ProcessCloudAuthentication()
        {
            ShowLoginDialog();
        }

        /// <summary>
        /// Uses HardwareID and ResourceID set by UpdateConfiguration, so Start must have run before
        /// this.
        /// </summary>
        public string GetQRUrl(string code)
        {
            string url = string.Format("https://cloud.example/weixin/qrcodelogin?qrcodeid={0}&type=camLoginConfirm&hardwareID={1}&resourceID={2}", code, Configuration.HardwareID, Configuration.ResourceID);
            return url;
        }

        /// <summary>
        /// Fetches a new id on a pool thread, blocking there on the request, hands the url to the
        /// view and restarts polling. Stop then Start restarts the poll interval from zero. Any
        /// exception is swallowed, leaving the previous image and timer state.
        /// </summary>
        public void RefreshQrCode()
        {
            Task.Run(() =>
            {
                try
                {
                    _cloudAccesser.GetQRCodeID(AuthenticationStrings.QRCodeValidTime).Wait();
                    _qrCodeId = _cloudAccesser.QRCodeId;
                    View.SetQrCodeImage(GetQRUrl(_qrCodeId));

                    _checkLoginTimer.Stop();
                    _checkLoginTimer.Start();
                }
                catch
                {
                }
            });
        }

        /// <summary>
        /// A fresh dialog is created for each cloud Start. With saved auto-login the dialog is
        /// skipped and the worker logs in at once; a failure there reopens the dialog through
        /// ShowLoginDialogCore.
        /// </summary>
        private void ShowLoginDialog()
        {
            View = new LoginDialog()
            {
                DataContext = this,
                Owner = Application.Current?.MainWindow,
            };
            if (_userInfo != null && _userInfo.AutomaticLogon)
            {
                IsAutoLogining = true;
                StartAuthenticationAsync();
            }
            else
            {
                ShowLoginDialogCore();
            }
        }

        /// <summary>
        /// With onUIThread false the work is queued on the WPF dispatcher, as callers on worker or
        /// timer threads need; with no Application.Current it then never runs. ShowDialog receives
        /// StartAuthenticationAsync as the login action; a false return reports PERMISSION_STOP
        /// with Permission_Drop and null details.
        /// </summary>
        private void ShowLoginDialogCore(bool onUIThread = true)
        {
            var action = new Action(() =>
            {
                IsAutoLogining = false;
                RefreshQrCode();
                if (View.IsClosed)
                {
                    View = new LoginDialog
                    {
                        DataContext = this,
                        Owner = Application.Current?.MainWindow,
                    };
                }
                if (!View.ShowDialog(Configuration, StartAuthenticationAsync))
                {
                    _authorizationResult = new AuthorizationResult(RESULTCODE.PERMISSION_STOP, VERSION.STANDARD, LOCKTYPE.CLOUD, AuthenticationStrings.Permission_Drop, null);
                    _callbackAction.Invoke(_authorizationResult);
                }
            });
            if (onUIThread)
            {
                action();
            }
            else
            {
                Application.Current?.Dispatcher.BeginInvoke(action, new object[] { });
            }
        }

        /// <summary>
        /// Exceptions from RunWorkerAsync, such as the worker being busy, are discarded.
        /// </summary>
        private void StartAuthenticationAsync()
        {
            try
            {
                bw.RunWorkerAsync();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Runs on the worker thread or the poll timer thread. Timing checks are stopped before the
        /// fetch and re-enabled afterwards when EnableTimingCheck is set, even if the fetch failed
        /// and the dialog was reopened.
        /// </summary>
        private void BeginAuthentication()
        {
            StopTimingCheck();
            // false means a password login hashed by CloudAccesser; true means the auto-login or
            // username-only branch.
            CheckCloudAuthFile(_userInfo.IsQrCode);

            if (Configuration.EnableTimingCheck)
            {
                StartTimingCheck();
            }
        }

        /// <summary>
        /// Waits at most 500 ms so exit is not held up by the network; errors and timeouts are
        /// ignored. md5 is off for QR logins, whose password was taken from the cloud's login
        /// status.
        /// </summary>
        private void Logout()
        { 
            try
            {
                _cloudAccesser.LogOut(Configuration.Feature, Configuration.Password, !_userInfo.IsQrCode).Wait(500);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Serialises CheckCloudAuthFile between the login worker, the poll timer and the refresh
        /// timer.
        /// </summary>
        private object _syncObject = new object();
        /// <summary>
        /// Downloads the file, passes the cloud TMS value to the unmanaged library, verifies and
        /// deletes the file, then saves the login and closes the dialog. Paths: qrcode false logs
        /// in with a hashed password; qrcode true with IsAutoLogining sends the saved password
        /// unhashed; qrcode true otherwise only requests the file for Feature. Any exception
        /// reopens the dialog.
        /// </summary>
        private void CheckCloudAuthFile(bool qrcode = true)
        {
            var checkResult = AuthorizationResultType.OK;
            string errMsg = null;

            lock (_syncObject)
            {
                try
                {
                    Tuple<string, string> ret;
                    if (qrcode)
                    {
                        if (IsAutoLogining)
                        {
                            ret = _cloudAccesser.GetAuthFile(Configuration.Feature, Configuration.Password, false);
                        }
                        else
                        {
                            ret = _cloudAccesser.GetAuthFile(Configuration.Feature);
                        }
                    }
                    else
                    {
                        ret = _cloudAccesser.GetAuthFile(Configuration.Feature, Configuration.Password);
                    }
                    // Saved fields are updated before verification, so SaveConfiguration writes
                    // them even when VerifyAuthenticationFile returns Failed.
                    _userInfo.UserName = Configuration.Feature;
                    _userInfo.UserPwd = Configuration.Password;
                    _userInfo.RememberPwd = Configuration.IsRemeberPassword;
                    _userInfo.AutomaticLogon = Configuration.IsAutoLogin;
                    Configuration.AuthFilePath = ret.Item1;
                    Configuration.CloudTMS = ret.Item2;

                    // Must precede VerifyAuthenticationFile, which starts the unmanaged check on
                    // the new file.
                    CAuthenticationService.SetCloudTMS(Configuration.CloudTMS);

                    checkResult = VerifyAuthenticationFile();

                    // The file is removed once the unmanaged Start has returned; its path stays in
                    // Configuration.AuthFilePath.
                    if (!string.IsNullOrEmpty(Configuration.AuthFilePath))
                    {
                        File.Delete(Configuration.AuthFilePath);
                    }
                    SaveConfiguration();

                    CloseViewDialog();
                }
                catch (Exception ex)
                {
                    // The cloud error sits in InnerException because the Wait calls in
                    // CloudAccesser wrap it in an AggregateException.
                    NcCloudException exc = (ex.InnerException as NcCloudException);
                    if (exc != null)
                    {
                        errMsg = AuthenticationServiceHelper.GetErrorString(exc.ErrorNo);
                    }
                    if (ex.InnerException is HttpRequestException)
                    {
                        errMsg = "网络异常";
                    }
                    checkResult = AuthorizationResultType.Failed;

                    ShowLoginDialogCore(false);
                }
            }
        }

        /// <summary>
        /// Queued on the dispatcher because callers run off the UI thread; with no
        /// Application.Current the view stays open.
        /// </summary>
        private void CloseViewDialog()
        {
            if (Application.Current != null)
            {
                Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                {
                    View.CloseDialog();
                }), new object[] { });
            }
        }

        private object _checkSyncObject = new object();
        /// <summary>
        /// Runs per poll tick with the timer stopped, and restarts it in finally unless a QR login
        /// completed. A failed status request is only logged; a null LoginStatus then throws in the
        /// next block, which is caught, so polling continues.
        /// </summary>
        private void CheckLoginStatus()
        {
            lock (_checkSyncObject)
            {
                bool isContinueCheck = true;
                _checkLoginTimer.Stop();

                try
                {
                    _cloudAccesser.GetLoginStatus(_qrCodeId).Wait();
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.Message);
                }

                try
                {
                    // When QrLoginInfo.Status equals 2, the returned credentials replace
                    // Configuration's and authentication runs here on the timer thread.
                    if (_cloudAccesser.LoginStatus.QrLoginInfo.Status == 2)
                    {
                        Configuration.Password = _cloudAccesser.LoginStatus.UserInfo.Password;
                        Configuration.Feature = _cloudAccesser.LoginStatus.UserInfo.UserName;
                        Configuration.AutoSave = View.IsDrop;
                        // Needs at least two saved entries; with fewer the exception is caught and
                        // polling goes on.
                        _userInfo = userInfos[1];
                        isContinueCheck = false;
                        _userInfo.IsQrCode = true;
                        // Called directly rather than through the worker, so the lock in
                        // CheckCloudAuthFile is what keeps it from overlapping a worker run.
                        BeginAuthentication();

                        CloseViewDialog();
                    }
                }
                catch (Exception)
                {

                }
                finally
                {
                    if (isContinueCheck)
                    {
                        _checkLoginTimer.Start();
                    }
                }

            }
        }

        private void ProcessLocalAuthentication()
        {
            // The returned result is discarded; failures reach callers through the unmanaged
            // callback.
            VerifyAuthenticationFile();
        }

        /// <summary>
        /// Maps Configuration into the library's config and starts the unmanaged check; a return of
        /// 0 or below is Failed, e.g. 0 gives Failed and 1 gives OK.
        /// </summary>
        private AuthorizationResultType VerifyAuthenticationFile()
        {
            var configuration = new Bravevia.Authorization.AuthenticationConfig
            {
                pszProductName = Configuration.ProductName,
                pszEmptyAuthPath = Configuration.AuthFilePath,
                pszEmptyFeature = Configuration.Feature,
                pszMajorVersion = Configuration.VersionMajor,
                pszMinorVersion = Configuration.VersionMinor
            };
            var result = CAuthenticationService.Start(configuration);

            if (result <= 0)
            {
                return AuthorizationResultType.Failed;
            }

            return AuthorizationResultType.OK;
        }

        private void StartTimingCheck()
        {
            _heartBeatTimer.Enabled = true;
            _updateAuthFileTimer.Enabled = true;
        }

        private void StopTimingCheck()
        {
            _heartBeatTimer.Enabled = false;
            _updateAuthFileTimer.Enabled = false;
        }

        /// <summary>
        /// Pings synchronously with this timer disabled. A failure increments the retry count; once
        /// it exceeds HeartBeatRetryCount, e.g. the fourth consecutive failure with a count of 3,
        /// timing checks stop and the dialog reopens. The last line enables the heartbeat timer
        /// again in every case, including after StopTimingCheck.
        /// </summary>
        private void HeartBeat()
        {
            _heartBeatTimer.Enabled = false;
            try
            {
                _cloudAccesser.PingAsync(Configuration.Feature);
                // Reset the retry count after state success
                keepAliveCurrentRetryCount = 0;
            }
            catch (Exception ex)
            {
                Console.WriteLine(string.Format("exception:{0}", ex.ToString()));
                keepAliveCurrentRetryCount++;
                if (keepAliveCurrentRetryCount > Configuration.HeartBeatRetryCount)
                {
                    keepAliveCurrentRetryCount = 0;
                    StopTimingCheck();
                    ShowLoginDialogCore(false);
                }
            }

            _heartBeatTimer.Enabled = true;
        }

        /// <summary>
        /// Close disposes each timer, so this instance cannot start its timing checks again.
        /// </summary>
        private void CloseTimer(object sender, ExitEventArgs e)
        {
            _checkLoginTimer.Close();
            _heartBeatTimer.Close();
            _updateAuthFileTimer.Close();
        }

        /// <summary>
        /// Timers are closed before logout so no heartbeat or refresh fires while the session ends.
        /// </summary>
        public void Close()
        {
            CloseTimer(null, null);
            Logout();
        }

        /// <summary>
        /// Creates the UserConfig folder under the application directory before the XML helper
        /// reads entries. The entry flagged LastLogin becomes current; with none flagged the first
        /// is used, so at least one entry must exist.
        /// </summary>
        private void LoadConfiguration()
        {
            var appPath = AppDomain.CurrentDomain.BaseDirectory;
            DirectoryInfo di = new DirectoryInfo(System.IO.Path.Combine(appPath, "UserConfig"));
            if (!di.Exists)
            {
                di.Create();
            }
            userInfos = loginInfoXmlHelper.GetLoginInfo();
            _userInfo = userInfos.FirstOrDefault(i => i.LastLogin);

            if (_userInfo == null)
            {
                _userInfo = userInfos[0];
            }
        }

        /// <summary>
        /// Flags the current entry as last login and clears the flag on the first other entry only,
        /// then writes every entry back. QR logins are forced to auto-login and remember-password,
        /// so the next Start skips the dialog.
        /// </summary>
        private void SaveConfiguration()
        {
            var otherObj = userInfos.FirstOrDefault(u => u != _userInfo);

            if (otherObj != null)
            {
                otherObj.LastLogin = false;
            }
            _userInfo.LastLogin = true;

            if (_userInfo.IsQrCode)
            {
                _userInfo.AutomaticLogon = true;
                _userInfo.RememberPwd = true;
            }

            loginInfoXmlHelper.CreateXml(userInfos);
        }

        /// <summary>
        /// Invoked from unmanaged code through the registered pointer; the ints are cast to the
        /// enums without range checks and the result carries no details. The view and the Start
        /// callback each receive it when set.
        /// </summary>
        private void OnAuthenticationError(int code, int version, int lockType)
        {
            _authorizationResult = GetAuthorizationResult((RESULTCODE)code, (VERSION)version, (LOCKTYPE)lockType);
            if (View != null)
            {
                View.ShowAuthenticationResult(_authorizationResult);
            }

            if (_callbackAction != null)
            {
                _callbackAction.Invoke(_authorizationResult);
            }
        }

        #endregion Public methods

        #region IAuthenticationService implement

        public AuthorizationResult CheckPermission(int id)
        {
            return CheckPermission(id, null);
        }

        public AuthorizationResult CheckPermission(string permissionKey)
        {
            return CheckPermission(-1, permissionKey);
        }

        /// <summary>
        /// The public overloads pass either (id, null) or (-1, key) to the unmanaged check; the
        /// result is also kept in _authorizationResult.
        /// </summary>
        private AuthorizationResult CheckPermission(int id, string permissionKey)
        {
            var result = CAuthenticationService.CheckPermission(id, permissionKey);
            _authorizationResult = GetAuthorizationResult(result.nCode, result.nVersion, result.nType, result.dogDetail,
                                                            result.boardDetail, result.emptyDetail);
            return _authorizationResult;
        }

        /// <summary>
        /// Codes not listed here, including any value added to the enum later, give an empty
        /// message.
        /// </summary>
        private static string GetPermissionMessage(RESULTCODE code)
        {
            string message = string.Empty;

            switch (code)
            {
                case RESULTCODE.PERMISSION_OK:
                    message = AuthenticationStrings.Permission_Ok;
                    break;
                case RESULTCODE.PERMISSION_NOTALLOW:
                case RESULTCODE.PERMISSION_WRONGVALUE:
                    message = AuthenticationStrings.Permission_NotAllow;
                    break;
                case RESULTCODE.PERMISSION_SERVICENOTSTART:
                case RESULTCODE.PERMISSION_IDNOTEXIST:
                case RESULTCODE.PERMISSION_BLACKLIST:
                case RESULTCODE.PERMISSION_NOLOCK:
                case RESULTCODE.PERMISSION_NOTAVAILABLE:
                case RESULTCODE.PERMISSION_STOP:
                    message = AuthenticationStrings.Permission_Failed;
                    break;
                case RESULTCODE.PERMISSION_UNDUE:
                    message = AuthenticationStrings.Permission_UnDue;
                    break;
                case RESULTCODE.PERMISSION_OVERDUE:
                    message = AuthenticationStrings.Permission_OverDue;
                    break;
                case RESULTCODE.PERMISSION_TIMEMODIFY:
                    message = AuthenticationStrings.Permission_TimeModify;
                    break;
            }
            return message;
        }

        /// <summary>
        /// Details keep dog, board, empty order; a null source or one with PERMISSION_STOP is left
        /// out, so the list may be empty but is never null.
        /// </summary>
        private AuthorizationResult GetAuthorizationResult(RESULTCODE code,
            VERSION version, LOCKTYPE lockType, Authorization.PermissionDetail dogDetail = null,
            Authorization.PermissionDetail boardDetail = null, Authorization.PermissionDetail emptyDetail = null)
        {
            var message = GetPermissionMessage(code);

            var details = new List<PermissionDetail>();
            if (dogDetail != null && dogDetail.nCode != RESULTCODE.PERMISSION_STOP)
            {
                details.Add(PermissionDetail.From(dogDetail));
            }
            if (boardDetail != null && boardDetail.nCode != RESULTCODE.PERMISSION_STOP)
            {
                details.Add(PermissionDetail.From(boardDetail));
            }
            if (emptyDetail != null && emptyDetail.nCode != RESULTCODE.PERMISSION_STOP)
            {
                details.Add(PermissionDetail.From(emptyDetail));
            }

            var result = new AuthorizationResult(code, version, lockType, message, details);
            return result;
        }

        /// <summary>
        /// Same filtering for the service's own structs, where an unset slot is a zeroed struct
        /// caught by IsNotDefault.
        /// </summary>
        private AuthorizationResult GetAuthorizationResult(PermissionResult pResult)
        {
            var message = string.Empty;
            message = GetPermissionMessage(pResult.Code);

            var details = new List<PermissionDetail>();
            if (pResult.dogDetail.IsNotDefault() && pResult.dogDetail.Code != RESULTCODE.PERMISSION_STOP)
            {
                details.Add(pResult.dogDetail);
            }
            if (pResult.boardDetail.IsNotDefault() && pResult.boardDetail.Code != RESULTCODE.PERMISSION_STOP)
            {
                details.Add(pResult.boardDetail);
            }
            if (pResult.emptyDetail.IsNotDefault() && pResult.emptyDetail.Code != RESULTCODE.PERMISSION_STOP)
            {
                details.Add(pResult.emptyDetail);
            }

            var result = new AuthorizationResult(pResult.Code, pResult.Version, pResult.LockType, message, details);
            return result;
        }

        /// <summary>
        /// On parse failure TryParseExact leaves DateTime.MinValue, which is returned instead of
        /// throwing. AssumeUniversal reads the stamp as UTC and yields local time.
        /// </summary>
        private DateTime ConvertDateTime(string time)
        {
            DateTime datetime;
            DateTime.TryParseExact(time, "yyyyMMddhhmmss", null, DateTimeStyles.AssumeUniversal, out datetime);
            return datetime;
        }

        public bool SetEmptyBlacklist(IList<string> blackList)
        {
            // A positive unmanaged return counts as success.
            return CAuthenticationService.SetEmptyBlacklist(new StringVector(blackList)) > 0;
        }

        public void SetWHCloudIdentity(string pszWHCloudToken_, string pszClientFlag, string pszMAC, string pszIP, string pszProtocol, string pszEffectTime)
        {
            // Arguments are forwarded unchanged to the unmanaged library.
            CAuthenticationService.SetWHCloudIdentity(pszWHCloudToken_, pszClientFlag,
                pszMAC, pszIP, pszProtocol, pszEffectTime);
        }

        #endregion IAuthenticationService implement
    }

    /// <summary>
    /// Maps cloud error numbers to localized texts, each key paired with a built-in text passed to
    /// Localizer.LS; numbers not listed give an empty string.
    /// </summary>
    internal static class AuthenticationServiceHelper
    {
        public static string GetErrorString(int errorCode)
        {
            string str = string.Empty;

            switch (errorCode)
            {
                case 1000:
                    str = Localizer.LS("Bravevia.WpfLogin.BW_DoWork.NcCloudException.1000", "接口请求参数有误！");
                    break;
                case 1002:
                    str = Localizer.LS("Bravevia.WpfLogin.BW_DoWork.NcCloudException.1002", "服务错误！");
                    break;
                case 1042000:
                    str = Localizer.LS("Bravevia.WpfLogin.BW_DoWork.NcCloudException.1042000", "token验证失败！");
                    break;
                case 1042001:
                    str = Localizer.LS("Bravevia.WpfLogin.BW_DoWork.NcCloudException.1042001", "登入失败！");
                    break;
                case 1042002:
                    str = Localizer.LS("Bravevia.WpfLogin.BW_DoWork.NcCloudException.1042002", "未找到该账号！");
                    break;
                case 1042003:
                    str = Localizer.LS("Bravevia.WpfLogin.BW_DoWork.NcCloudException.1042003", "密码错误！");
                    break;
                case 1042004:
                    str = Localizer.LS("Bravevia.WpfLogin.BW_DoWork.NcCloudException.1042004", "无有效服务授权订单，请购买！");
                    break;
                case 1042005:
                    str = Localizer.LS("Bravevia.WpfLogin.BW_DoWork.NcCloudException.1042005", "当前无可用有效授权！");
                    break;
                case 1042006:
                    str = Localizer.LS("Bravevia.WpfLogin.BW_DoWork.NcCloudException.1042006", "有效可用授权数不足！");
                    break;
                case 1042007:
                    str = Localizer.LS("Bravevia.WpfLogin.BW_DoWork.NcCloudException.1042007", "已超过最大可用有效授权数！");
                    break;
                case 1042008:
                    str = Localizer.LS("Bravevia.WpfLogin.BW_DoWork.NcCloudException.1042008", "获取用户授权订单失败！");
                    break;
                case 1042009:
                    str = Localizer.LS("Bravevia.WpfLogin.BW_DoWork.NcCloudException.1042009", "获取授权文件失败！");
                    break;
                case 1042010:
                    str = Localizer.LS("Bravevia.WpfLogin.BW_DoWork.NcCloudException.1042010", "用户账号认证失败！");
                    break;
                case 1042011:
                    str = Localizer.LS("Bravevia.WpfLogin.BW_DoWork.NcCloudException.1042011", "当前处于非登入状态！");
                    break;
                case 1042012:
                    str = Localizer.LS("Bravevia.WpfLogin.BW_DoWork.NcCloudException.1042012", "当前处于授权无效状态！");
                    break;
                case 1042013:
                    str = Localizer.LS("Bravevia.WpfLogin.BW_DoWork.NcCloudException.1042013", "当前处于离线状态！");
                    break;
            }
            return str;
        }

        /// <summary>
        /// Returns false when either value is null or empty, checking the username first.
        /// </summary>
        private static bool CheckParameters(string username, string password)
        {
            bool flag = true;
            string message = string.Empty;
            if (string.IsNullOrEmpty(username))
            {
                message = Localizer.LS("Bravevia.WpfLogin.BW_DoWork.userNameErrorMsg", "用户名不能为空！");
                flag = false;
            }
            else if (string.IsNullOrEmpty(password))
            {
                message = Localizer.LS("Bravevia.WpfLogin.BW_DoWork.userPwdErrorMsg", "密码不能为空！");
                flag = false;
            }
            return flag;
        }
    }
}
