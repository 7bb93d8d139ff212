using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Bravevia.MotionControl
{
    public static unsafe class Helper
    {
        /// <summary>
        /// Copies s as a zero-terminated ASCII string into the size bytes at p; a longer string is
        /// cut so that the terminator still fits.
        /// </summary>
        public static void StringToAsciiz(string s, sbyte* p, int size)
        {
            byte[] bytes = Encoding.ASCII.GetBytes(s);
            int n = Math.Min(bytes.Length, size - 1);
            for (int i = 0; i < n; i++)
                p[i] = (sbyte)bytes[i];
            for (int i = n; i < size; i++)
                p[i] = 0;
        }

        public static string AsciizToString(sbyte* p, int size)
        {
            int n = 0;
            while (n < size && p[n] != 0)
                n++;
            return new string(p, 0, n, Encoding.ASCII);
        }
    }

    /// <summary>
    /// The pass-through app packet as text: hex bytes, optionally split by spaces, commas or dashes.
    /// </summary>
    public static class CPacket
    {
        public static byte[] DecodePacket(byte[] text)
        {
            string hex = new string(Encoding.UTF8.GetString(text).Where(Uri.IsHexDigit).ToArray());
            if (hex.Length == 0 || hex.Length % 2 != 0)
                throw new FormatException("packet");
            byte[] packet = new byte[hex.Length / 2];
            for (int i = 0; i < packet.Length; i++)
                packet[i] = Convert.ToByte(hex.Substring(2 * i, 2), 16);
            return packet;
        }
    }

    /// <summary>
    /// The value types a software port may have, and the type of the port at each address.
    /// </summary>
    public sealed class SWPortHelper
    {
        private static readonly SWPortHelper instance = new SWPortHelper();

        private SWPortHelper()
        {
            SupportedGenericTypes = new HashSet<Type>
            {
                typeof(bool), typeof(byte), typeof(sbyte), typeof(short), typeof(ushort),
                typeof(int), typeof(uint), typeof(long), typeof(ulong), typeof(float), typeof(double),
            };
            SupportedGenericTypeDetails = string.Join(", ", SupportedGenericTypes.Select(t => t.Name));
            AddressTypeMaps = new ConcurrentDictionary<ulong, Type>();
        }

        public static SWPortHelper Instance { get { return instance; } }

        public HashSet<Type> SupportedGenericTypes { get; private set; }

        public string SupportedGenericTypeDetails { get; private set; }

        public ConcurrentDictionary<ulong, Type> AddressTypeMaps { get; private set; }
    }
}
