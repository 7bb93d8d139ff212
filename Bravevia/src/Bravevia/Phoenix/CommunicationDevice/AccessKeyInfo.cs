/*
 * Splits an access key on "." into a dictionary key and an optional ushort index. For example,
 * "Speed.3" gives DictKey "Speed", HasTargetIndex true and TargetIndex 3, while "Speed" gives
 * TargetIndex ushort.MaxValue.
 */
using System;
using System.Linq;

namespace Bravevia.Phoenix.CommunicationDevice
{
    public class AccessKeyInfo
    {
        public string AccessKey { get; }

        /// <summary>
        /// 含有"."下标 的 Dict-Key
        /// </summary>
        public string DictKey { get; }

        /// <summary>
        /// AccessKey包含 .下标 => true
        /// AccessKey不包含 .下标 => false
        /// </summary>
        public bool HasTargetIndex { get; }
        public ushort TargetIndex { get; }

        public AccessKeyInfo(string accessKey)
        {
            AccessKey = accessKey;
            // Empty parts are dropped, so "Speed..3" still gives two parts. Empty input or three
            // or more parts match neither branch and leave DictKey null and TargetIndex 0.
            var list = accessKey.Split("."?.ToArray(), StringSplitOptions.RemoveEmptyEntries).ToList();
            if (list.Count == 1)
            {
                DictKey = list[0];
                HasTargetIndex = false;
                TargetIndex = ushort.MaxValue;
            }
            else if (list.Count == 2)
            {
                DictKey = list[0];
                HasTargetIndex = true;
                // ushort.Parse throws on a non-numeric index or one above 65535.
                TargetIndex = ushort.Parse(list[1]);
            }
        }
    }

}
