/*
 * Strips the folder and extension from a job file path using the framework's path helper.
 */
using System.IO;

namespace MidaRel.BanTranslator.Helper
{
    static class FileHelper
    {
        /// <summary>
        /// "D:\jobs\door.ban" gives "door".
        /// </summary>
        public static string GetFileNameNoExtension(string fileName)
        {
            return Path.GetFileNameWithoutExtension(fileName);
        }
    }
}
