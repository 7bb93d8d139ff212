/*
 * Wraps a native DXF library through P/Invoke: each SimpleDxfParser construction calls the native
 * create function and increments a shared counter, and the finalizer destroys the native parser
 * once that counter returns to zero. To read a width, set FilePath first, then set
 * GetWorkSizeInXDir to true, which stores the native result in WorkSizeX.
 */
using System;
using System.Runtime.InteropServices;
using System.Threading;

namespace Bravevia.Phoenix.Addins.DxfParser
{
    public class SimpleDxfParser
    {
        public static SimpleDxfParser GetInstance()
        {
            return (new SimpleDxfParser());
        }

        /// <summary>
        /// Lazy's default mode is thread-safe, so Instance builds one shared parser on first
        /// access.
        /// </summary>
        public static Lazy<SimpleDxfParser> instance =
             new Lazy<SimpleDxfParser>(() => GetInstance());


        public static SimpleDxfParser Instance
        {
            get
            {
                return instance.Value;
            }
        }

        private static int liveCount;

        public SimpleDxfParser()
        {
            DxfParserInterface.CreateDxfParser();
            // The count spans all instances: creating two and finalizing one leaves it at 1, so
            // the native parser stays alive.
            Interlocked.Increment(ref liveCount);
        }

        /// <summary>
        /// The finalizer runs on the GC thread at an unspecified time to release the native parser
        /// once no other instance remains.
        /// </summary>
        ~SimpleDxfParser()
        {
            if (Interlocked.Decrement(ref liveCount) == 0)
                DxfParserInterface.DestroyDxfParser();
        }

        public double WorkSizeX { get; set; }
        public string FilePath { get; set; }
        public bool GetWorkSizeInXDir
        {
            set
            {
                // Setting false leaves WorkSizeX unchanged.
                if (value == true)
                {
                    WorkSizeX = DxfParserInterface.GetRectSizeX(FilePath);
                }
            }
        }
    }

    public class DxfParserInterface
    {
        private const string DxfParserDLL = "DxfParser.dll";

        [DllImport(DxfParserDLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern void CreateDxfParser();

        [DllImport(DxfParserDLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern void DestroyDxfParser();

        [DllImport(DxfParserDLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern double GetRectSizeX(String FileName);
    }
}
