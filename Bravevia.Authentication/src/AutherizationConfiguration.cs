/*
 * Defines the service's own copy of a permission detail and the input handed to Start.
 * PermissionDetail.From copies the four fields of the library's detail object, and IsNotDefault
 * tells a filled struct from a zeroed one so empty slots can be skipped. AuthenticationData
 * carries feature names, file paths, product name and version parts.
 */
using System;
using Bravevia.Authorization;

namespace Bravevia.Authentication
{
    public struct PermissionDetail
    {
        public RESULTCODE Code;
        public bool Useable;
        public VERSION Version;
        public LOCKTYPE LockType;

        public bool IsNotDefault()
        {
            // A default struct has Useable false and every enum at 0, so setting any one field
            // makes this true.
            return Useable || Code != 0 || Version != 0 || LockType != 0;
        }

        public static PermissionDetail From(Bravevia.Authorization.PermissionDetail detail)
        {
            return new PermissionDetail
            {
                Useable = detail.bUsable,
                Code = detail.nCode,
                Version = detail.nVersion,
                LockType = detail.nType
            };
        }
    }

    public class AuthenticationData
    {
        public string Feature;
        public string AuthFilePath;
        public string BoardFeature;
        public string BoardAuthFilePath;
        public string ProductName;
        public string VersionMajor;
        public string VersionMinor;
    }
}
