using System;
using System.ComponentModel;
using System.IO;

namespace Bravevia.Phoenix.ExternalLibrary
{
    /// <summary>
    /// File and folder operations that report a shell error code instead of throwing: 0 is
    /// success, anything else is a Win32 error code that GetErrorString turns into text.
    /// </summary>
    public static class ShellFileOperation
    {
        private const int ERROR_FILE_NOT_FOUND = 2;
        private const int ERROR_ACCESS_DENIED = 5;
        private const int ERROR_ALREADY_EXISTS = 183;
        private const int ERROR_GEN_FAILURE = 31;

        /// <summary>Renames (moves) a file or a folder from source to destination.</summary>
        public static int Rename(string source, string destination)
        {
            try
            {
                if (Directory.Exists(source))
                {
                    if (Directory.Exists(destination) || File.Exists(destination)) return ERROR_ALREADY_EXISTS;
                    Directory.Move(source, destination);
                    return 0;
                }
                if (File.Exists(source))
                {
                    if (Directory.Exists(destination) || File.Exists(destination)) return ERROR_ALREADY_EXISTS;
                    File.Move(source, destination);
                    return 0;
                }
                return ERROR_FILE_NOT_FOUND;
            }
            catch (UnauthorizedAccessException)
            {
                return ERROR_ACCESS_DENIED;
            }
            catch (IOException ex)
            {
                int code = ex.HResult & 0xFFFF;
                return code == 0 ? ERROR_GEN_FAILURE : code;
            }
        }

        public static string GetErrorString(int errorCode)
        {
            return new Win32Exception(errorCode).Message;
        }
    }
}
