/*
 * Static wrappers that hand each call straight to the driver library: NativeMethods for the
 * physical board, and Simulator for the simulated device. The physical device is closed without a
 * handle argument, while the simulator is opened by a Guid and closed by the handle that call
 * returned. Request, registration and user-space calls take raw pointers, so callers must keep
 * that memory pinned or on the stack for the length of the call.
 */
using System;
using DeviceDriver;

namespace Bravevia.MotionControl
{
    /// <summary>
    /// The board driver and ncch365.dll (stubs/DeviceDriver): device handle, requests, licence
    /// checks, CTS information and the adapter's user space.
    /// </summary>
    internal static unsafe class NativeMethods
    {
        internal static IntPtr OpenDevice() { return Native.OpenDevice(); }

        internal static void CloseDeviceHandle() { Native.CloseDeviceHandle(); }

        /// <summary>
        /// The header is the front of a larger request structure, and the caller sizes that
        /// structure through the header it initialised.
        /// </summary>
        internal static bool DeviceIoControl(IntPtr handle, FNAP_HEADER* header) { return Native.DeviceIoControl(handle, header); }

        internal static bool CheckCtsIntegrity() { return Native.CheckCtsIntegrity(); }

        internal static bool CheckSignature() { return Native.CheckSignature(); }

        internal static bool CheckPermission(int maxAxis, int maxChannel, string modules)
        {
            return Native.CheckPermission(maxAxis, maxChannel, modules);
        }

        internal static bool GetCtsInfo(ref DA_CtsInfo info)
        {
            // The fixed statement pins info only for this call, so the driver must not keep the
            // pointer after GetCtsInfo returns.
            fixed (DA_CtsInfo* p = &info)
            {
                return Native.GetCtsInfo(p);
            }
        }

        internal static bool GetRegisterInfo(REGISTER* info) { return Native.GetRegisterInfo(info); }

        /// <summary>
        /// The vals buffer must hold at least len bytes, and len is one byte, so at most 255 bytes
        /// move per call.
        /// </summary>
        internal static bool SetUserSpace(byte type, byte addr, byte* vals, byte len) { return Native.SetUserSpace(type, addr, vals, len); }

        internal static bool GetUserSpace(byte type, byte addr, byte* vals, byte len) { return Native.GetUserSpace(type, addr, vals, len); }

        internal static void CopyMemory(void* destination, void* source, int length)
        {
            // Buffer.MemoryCopy takes the source first, the reverse of this method's order. Length
            // is passed both as the destination size and as the count, so the caller must make
            // sure destination holds length bytes.
            Buffer.MemoryCopy(source, destination, length, length);
        }
    }

    /// <summary>
    /// The simulated device (no board): the driver's simulator in stubs/DeviceDriver.
    /// </summary>
    public static unsafe class Simulator
    {
        public static IntPtr OpenDevice(Guid guid) { return SimulatedDriver.Open(guid); }

        public static void CloseHandle(IntPtr handle) { SimulatedDriver.Close(handle); }

        internal static bool DeviceIoControl(IntPtr handle, FNAP_HEADER* header) { return SimulatedDriver.IoControl(handle, header); }
    }
}
