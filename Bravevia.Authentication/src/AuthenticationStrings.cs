/*
 * Static, writable texts for dialogs and for the messages GetPermissionMessage puts into each
 * AuthorizationResult, plus QRCodeValidTime, the timeout argument passed to the cloud QR-code
 * request on each refresh.
 */
namespace Bravevia.Authentication
{
    public static class AuthenticationStrings
    {
        public static string Dialog_Confirm = "确定";
        public static string Dialog_WeChat = "微信扫一扫";

        public static string Permission_NotAllow = "没有开通该权限，请联系供应商";
        public static string Permission_Ok = "验证成功";
        public static string Permission_UnDue = "授权未生效，请联系供应商";
        public static string Permission_OverDue = "授权已过期，请联系供应商";
        public static string Permission_TimeModify = "系统时间被修改，请联系供应商";
        public static string Permission_Failed = "未检测到授权，请联系供应商";
        public static string Permission_Drop = "放弃验证";

        public static int QRCodeValidTime = 600000;
    }
}
