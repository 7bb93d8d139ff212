// Stand-in for the native licence verifier Bravevia.Authorization (its managed wrapper: CAuthenticationService,
// AuthenticationConfig, PermissionResult/PermissionDetail, StringVector, RESULTCODE/VERSION/LOCKTYPE).
// It holds no key, so it can verify nothing: every start and every permission check is refused.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;

namespace Bravevia.Authorization
{
    public enum RESULTCODE
    {
        PERMISSION_OK,
        PERMISSION_NOTALLOW,
        PERMISSION_WRONGVALUE,
        PERMISSION_SERVICENOTSTART,
        PERMISSION_IDNOTEXIST,
        PERMISSION_BLACKLIST,
        PERMISSION_NOLOCK,
        PERMISSION_NOTAVAILABLE,
        PERMISSION_STOP,
        PERMISSION_UNDUE,
        PERMISSION_OVERDUE,
        PERMISSION_TIMEMODIFY
    }

    public enum VERSION { STANDARD, PROFESSIONAL }

    public enum LOCKTYPE { NONE, DOG, BOARD, EMPTY, CLOUD }

    public class PermissionDetail
    {
        public bool bUsable;
        public RESULTCODE nCode;
        public VERSION nVersion;
        public LOCKTYPE nType;
    }

    public class PermissionResult
    {
        public RESULTCODE nCode;
        public VERSION nVersion;
        public LOCKTYPE nType;
        public PermissionDetail dogDetail;
        public PermissionDetail boardDetail;
        public PermissionDetail emptyDetail;
    }

    public class AuthenticationConfig
    {
        public string pszProductName;
        public string pszEmptyAuthPath;
        public string pszEmptyFeature;
        public string pszMajorVersion;
        public string pszMinorVersion;
    }

    public class StringVector : List<string>
    {
        public StringVector(IEnumerable<string> items) : base(items ?? Enumerable.Empty<string>()) { }
    }

    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate void AuthenticationCallback(int code, int version, int lockType);

    public static class CAuthenticationService
    {
        private static Delegate _callback;
        private static RESULTCODE _emptyCode = RESULTCODE.PERMISSION_SERVICENOTSTART;
        private static string _cloudTms;
        private static List<string> _blacklist = new List<string>();

        public static void SetAuthenticationCallback(IntPtr callback)
        {
            // A pointer made from a managed delegate may give back that delegate, of the caller's own type.
            _callback = callback == IntPtr.Zero ? null
                : Marshal.GetDelegateForFunctionPointer(callback, typeof(AuthenticationCallback));
        }

        public static string GetHardwareID()
        {
            var mac = NetworkInterface.GetAllNetworkInterfaces()
                .Select(n => n.GetPhysicalAddress().ToString())
                .FirstOrDefault(a => !string.IsNullOrEmpty(a) && a.Trim('0').Length > 0);
            using (var md5 = MD5.Create())
            {
                var hash = md5.ComputeHash(Encoding.UTF8.GetBytes(Environment.MachineName + "|" + mac));
                return BitConverter.ToString(hash).Replace("-", "");
            }
        }

        public static void SetCloudTMS(string cloudTms)
        {
            _cloudTms = cloudTms;
        }

        // Without an auth file there is no lock; with one, its signature cannot be checked here: refused either way.
        public static int Start(AuthenticationConfig config)
        {
            if (config == null || string.IsNullOrEmpty(config.pszEmptyAuthPath) || !File.Exists(config.pszEmptyAuthPath))
                _emptyCode = RESULTCODE.PERMISSION_NOLOCK;
            else if (_blacklist.Contains(config.pszEmptyFeature))
                _emptyCode = RESULTCODE.PERMISSION_BLACKLIST;
            else
                _emptyCode = RESULTCODE.PERMISSION_NOTALLOW;

            _callback?.DynamicInvoke((int)_emptyCode, (int)VERSION.STANDARD, (int)LOCKTYPE.EMPTY);
            return 0;
        }

        public static PermissionResult CheckPermission(int id, string permissionKey)
        {
            return new PermissionResult
            {
                nCode = _emptyCode == RESULTCODE.PERMISSION_SERVICENOTSTART ? _emptyCode : RESULTCODE.PERMISSION_NOLOCK,
                nVersion = VERSION.STANDARD,
                nType = LOCKTYPE.NONE,
                dogDetail = new PermissionDetail { nCode = RESULTCODE.PERMISSION_NOLOCK, nType = LOCKTYPE.DOG },
                boardDetail = new PermissionDetail { nCode = RESULTCODE.PERMISSION_NOLOCK, nType = LOCKTYPE.BOARD },
                emptyDetail = new PermissionDetail { nCode = _emptyCode, nType = LOCKTYPE.EMPTY },
            };
        }

        public static int SetEmptyBlacklist(StringVector blackList)
        {
            _blacklist = new List<string>(blackList);
            return 1;
        }

        public static void SetWHCloudIdentity(string token, string clientFlag, string mac, string ip, string protocol, string effectTime)
        {
        }
    }
}
