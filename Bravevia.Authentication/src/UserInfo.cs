/*
 * Loads and saves the remembered sign-ins as User elements of one XML file under the program
 * folder. GetLoginInfo returns at least two entries, the account login first and the QR login
 * second. CreateXml writes back whatever list it is given.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace Bravevia.Authentication
{
    public class UserInfo
    {
        public string UserName;
        public string UserPwd;
        public bool RememberPwd;
        public bool AutomaticLogon;
        public bool IsQrCode;
        public bool LastLogin;
    }

    // The saved sign-ins, <app>\UserConfig\LoginInfo.xml: entry 0 is the account login, entry 1 the QR login.
    public class LoginInfoXmlHelper
    {
        private readonly string _path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "UserConfig", "LoginInfo.xml");

        public IList<UserInfo> GetLoginInfo()
        {
            var users = new List<UserInfo>();
            if (File.Exists(_path))
            {
                // A missing flag reads as false, and a missing name or password as null.
                users.AddRange(XDocument.Load(_path).Root.Elements("User").Select(e => new UserInfo
                {
                    UserName = (string)e.Attribute("UserName"),
                    UserPwd = (string)e.Attribute("UserPwd"),
                    RememberPwd = (bool?)e.Attribute("RememberPwd") ?? false,
                    AutomaticLogon = (bool?)e.Attribute("AutomaticLogon") ?? false,
                    IsQrCode = (bool?)e.Attribute("IsQrCode") ?? false,
                    LastLogin = (bool?)e.Attribute("LastLogin") ?? false,
                }));
            }
            // Pads a missing or short file. With no file, the result is a blank entry plus one
            // with IsQrCode set; with one saved entry, only the QR entry is added.
            if (users.Count < 1)
                users.Add(new UserInfo());
            if (users.Count < 2)
                users.Add(new UserInfo { IsQrCode = true });
            return users;
        }

        public void CreateXml(IList<UserInfo> users)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(_path));
            // The password is kept only when RememberPwd or AutomaticLogon is set; for example,
            // both false writes an empty UserPwd. Null strings are written as empty.
            new XDocument(new XElement("LoginInfo", users.Select(u => new XElement("User",
                new XAttribute("UserName", u.UserName ?? ""),
                new XAttribute("UserPwd", u.RememberPwd || u.AutomaticLogon ? u.UserPwd ?? "" : ""),
                new XAttribute("RememberPwd", u.RememberPwd),
                new XAttribute("AutomaticLogon", u.AutomaticLogon),
                new XAttribute("IsQrCode", u.IsQrCode),
                new XAttribute("LastLogin", u.LastLogin))))).Save(_path);
        }
    }
}
