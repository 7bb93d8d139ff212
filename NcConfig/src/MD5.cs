using System.IO;
using System.Linq;

namespace NcConfig
{
    /// <summary>
    /// MD5 digests of files.
    /// </summary>
    public static class MD5
    {
        /// <summary>True when both files have the same MD5 digest (the same content).</summary>
        public static bool Check(string file1, string file2)
        {
            return Hash(file1).SequenceEqual(Hash(file2));
        }

        static byte[] Hash(string file)
        {
            using (var md5 = System.Security.Cryptography.MD5.Create())
            using (var stream = File.OpenRead(file))
            {
                return md5.ComputeHash(stream);
            }
        }
    }
}
