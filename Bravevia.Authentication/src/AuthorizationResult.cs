/*
 * Carries one verification or permission-check outcome to callers: code, version and lock type,
 * the message chosen for the code, and the per-source details, which are null when the login
 * dialog is dropped.
 */
using System.Collections.Generic;
using Bravevia.Authorization;

namespace Bravevia.Authentication
{
    public class AuthorizationResult
    {
        public RESULTCODE Code;
        public VERSION Version;
        public LOCKTYPE LockType;
        public string Message;
        public IList<PermissionDetail> Details;

        public AuthorizationResult(RESULTCODE code, VERSION version, LOCKTYPE type, string message, IList<PermissionDetail> details)
        {
            Version = version;
            LockType = type;
            Code = code;
            Message = message;
            Details = details;
        }
    }
}
