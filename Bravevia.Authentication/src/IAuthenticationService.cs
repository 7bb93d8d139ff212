/*
 * Contracts between the authentication service and the sign-in view it shows. The service starts
 * with settings and a result callback and answers permission queries.
 */
using System;
using System.Collections.Generic;

namespace Bravevia.Authentication
{
    public interface IAuthenticationService
    {
        int Start(AuthenticationData configuration, Action<AuthorizationResult> resultCallback);
        AuthorizationResult CheckPermission(int id);
        AuthorizationResult CheckPermission(string permissionKey);
        bool SetEmptyBlacklist(IList<string> blackList);
        void SetWHCloudIdentity(string pszWHCloudToken_, string pszClientFlag, string pszMAC, string pszIP, string pszProtocol, string pszEffectTime);
        void Close();
    }

    public interface IAuthenticationView
    {
        bool IsClosed { get; }
        bool IsDrop { get; }
        /// <summary>
        /// The login action is what the view runs when the user confirms; LoginDialog first copies
        /// the entered values into the configuration.
        /// </summary>
        bool ShowDialog(AuthenticationCloudData configuration, Action login);
        void CloseDialog();
        void SetQrCodeImage(string url);
        void ShowAuthenticationResult(AuthorizationResult result);
    }
}
