/*
 * Settings handed to the cloud sign-in: AuthenticationData extended with the login form's values,
 * timing options and machine identifiers. The file also holds the lock kinds, the result kinds and
 * the permission result with its three details.
 */
using Bravevia.Authorization;

namespace Bravevia.Authentication
{
    public enum AuthorizationLock
    {
        Local,
        Cloud
    }

    public enum AuthorizationResultType
    {
        OK,
        Failed
    }

    public class AuthenticationCloudData : AuthenticationData
    {
        public AuthorizationLock Lock;
        public string Password;
        public bool IsAutoLogin;
        public bool IsRemeberPassword;
        public bool IsQrCodeLogin;
        public bool AutoSave;
        public string WorkDir;
        public string ResourceID;
        public string HardwareID;
        public string CloudTMS;
        /// <summary>
        /// The timing check is on and a heartbeat is retried three times unless these are set
        /// otherwise; both intervals start at 0.
        /// </summary>
        public bool EnableTimingCheck = true;
        public int QueryAuthFileInterval;
        public int HeartBeatInterval;
        public int HeartBeatRetryCount = 3;
    }

    public struct PermissionResult
    {
        public RESULTCODE Code;
        public VERSION Version;
        public LOCKTYPE LockType;
        public PermissionDetail dogDetail;
        public PermissionDetail boardDetail;
        public PermissionDetail emptyDetail;
    }
}
