/*
 * Declares the fixed-layout structs that are passed to the driver and filled by it, all with
 * sequential layout and Pack = 8 so that field offsets match the native side. Each request starts
 * with a header and adds its own fields. Several requests carry pointers that the driver sets to
 * its shared areas, and the Device and Adapter code then reads through those pointers, as
 * Configure does with pDeviceSW.
 */
using System;
using System.Runtime.InteropServices;

namespace Bravevia.MotionControl
{
    // The structures the driver fills in through DeviceIoControl. Each request is an FNAP_HEADER
    // (128 bytes) followed by its fields; the driver (stubs/DeviceDriver) keeps the same layouts.

    [StructLayout(LayoutKind.Sequential, Pack = 8)]
    public unsafe struct DEVICE
    {
        /// <summary>
        /// Three single bytes are followed by an int, which Pack = 8 aligns to offset 4.
        /// Device.Configure keeps bool pointers to the three bytes and a pointer to the count, so
        /// it reads this memory in place rather than a copy.
        /// </summary>
        public byte bEstop;
        public byte bEnablePrint;
        public byte bEnablePlc;
        public int nNumOfBusController;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 8)]
    public unsafe struct ADAPTER
    {
        public byte nFirmwareVersion;
        public byte nFirmwareMinorVersion;
        public byte nFirmwareBuildNo;
        public byte nNumofBus;
        public ushort nErrorCode;
        public fixed sbyte szTypeName[32];
    }

    [StructLayout(LayoutKind.Sequential, Pack = 8)]
    public unsafe struct CONTROLLER
    {
        public fixed sbyte szTypeName[32];
        public int nNumofAxis;
        public byte bOnline;
        public byte nFirmwareVersion;
        public byte nFirmwareBuildNo;
        public byte bHasGotInMap;
        public ushort nErrorCode;
        public ushort nErrorCount;
        public int nInBitsLength;
        public int nOutBitsLength;
        public int nInDataLength;
        public int nOutDataLength;
        /// <summary>
        /// Pointer fields take 4 or 8 bytes depending on the process. The offsets of this struct,
        /// and of every other struct here that holds pointers, therefore follow the process
        /// bitness, and the driver's layout must match it.
        /// </summary>
        public byte* pInBits;
        public byte* pOutBits;
        public byte* pInData;
        public byte* pOutData;
        public byte* pInPortAttributes;
        public BLOCKRINGBUFFER* pMonitorUpFifo;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 8)]
    public struct BusErrorInfo
    {
        public ushort nErrorCode;
        public ushort nErrorCount;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 8)]
    public struct ADAPTER_DYN_INFO_V2
    {
        public int nLength;
        public ushort nAdapterBusErrorCode;
        public ushort nAdapterBusErrorCount;
        /// <summary>
        /// ByValArray makes Ctrls a managed array, so this struct is not blittable. It is reached
        /// through the IntPtr in FNAP_ADAPTER_DYNINFO and has to be marshaled, which yields exactly
        /// 4 entries.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        public BusErrorInfo[] Ctrls;
    }

    /// <summary>
    /// A ring of fixed-size blocks the driver fills and the app reads.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 8)]
    public unsafe struct BLOCKRINGBUFFER
    {
        public int nBlockSize;
        public int nNumofBlock;
        public int nReadIndex;
        public int nWriteIndex;
        public byte* pBlocks;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 8)]
    public unsafe struct BOARDINFO
    {
        public fixed sbyte szBoardName[32];
        public uint nBoardNo;
        public byte nFirmwareVersion;
        public byte nFirmwareBuildNo;
    }

    /// <summary>
    /// What the CTS (registration) area of the board holds.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 8)]
    public unsafe struct DA_CtsInfo
    {
        public uint nBoardNo;
        public uint nRegType;
        public uint nExpireDate;
        public fixed sbyte szCustomer[32];
    }

    [StructLayout(LayoutKind.Sequential, Pack = 8)]
    public struct FNAP_CONNECT_CONTROLLER
    {
        public FNAP_HEADER Header;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 8)]
    public struct FNAP_MOTIONBUFFER_CLEAR
    {
        public FNAP_HEADER Header;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 8)]
    public struct FNAP_DEVICE_INITIATE
    {
        public FNAP_HEADER Header;
        public byte nUserSynIrql;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 8)]
    public unsafe struct FNAP_DEVICE_CONFIGURE
    {
        public FNAP_HEADER Header;
        /// <summary>
        /// The driver fills this in. Configure passes the header size and this struct's size as the
        /// two sizes, then reads pDeviceSW after the call returns.
        /// </summary>
        public DEVICE* pDeviceSW;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 8)]
    public unsafe struct FNAP_ADAPTER_CONFIGURE
    {
        public FNAP_HEADER Header;
        public int nSizeofAdapterSW;
        public ADAPTER* pAdapterSW;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 8)]
    public unsafe struct FNAP_ADAPTER_DYNINFO
    {
        public FNAP_HEADER Header;
        public IntPtr pAdapterDynInfo;
        public bool* pAdapterDynSwith;
    }

    /// <summary>
    /// One configured controller: the bus it sits on, its number there and its type name.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 8)]
    public unsafe struct CONTROLLER_TYPE
    {
        /// <summary>
        /// All members are byte-sized, so the struct is 34 bytes with no padding. That is the
        /// stride FNAP_CONTROLLER_INFO.Types relies on.
        /// </summary>
        public byte nBusNo;
        public byte nControllerNo;
        public fixed sbyte szTypeName[32];
    }

    [StructLayout(LayoutKind.Sequential, Pack = 8)]
    public unsafe struct FNAP_CONTROLLER_INFO
    {
        public const int c_nMaxController = 16;
        public FNAP_HEADER Header;
        public int nNumofController;
        /// <summary>
        /// Holds room for 16 CONTROLLER_TYPE entries of 34 bytes each, laid out back to back.
        /// ConfigureControllerInfo caps its count at c_nMaxController, which keeps it inside this
        /// buffer.
        /// </summary>
        public fixed byte Types[c_nMaxController * 34];

        public CONTROLLER_TYPE* Type(int i)
        {
            fixed (byte* p = Types)
            {
                // Entry i starts at i * 34 bytes; for example, i = 2 starts at byte 68. Nothing
                // checks i here, so callers must keep it below c_nMaxController.
                return (CONTROLLER_TYPE*)(p + i * sizeof(CONTROLLER_TYPE));
            }
        }
    }

    [StructLayout(LayoutKind.Sequential, Pack = 8)]
    public unsafe struct FNAP_BUS_CONFIGURE
    {
        public FNAP_HEADER Header;
        public int nNumofController;
        public TypeNames Types;

        [StructLayout(LayoutKind.Sequential, Pack = 8)]
        public struct TypeName
        {
            public fixed sbyte szTypeName[32];
        }

        [StructLayout(LayoutKind.Sequential, Pack = 8)]
        public struct TypeNames
        {
            public TypeName T0, T1, T2, T3, T4, T5, T6, T7;

            /// <summary>
            /// Treats T0 to T7 as an array of eight, so i must be 0 to 7. The result is a copy, so
            /// changing it leaves the struct unchanged.
            /// </summary>
            public TypeName this[int i]
            {
                get
                {
                    fixed (TypeName* p = &T0)
                    {
                        return p[i];
                    }
                }
            }
        }
    }

    [StructLayout(LayoutKind.Sequential, Pack = 8)]
    public unsafe struct FNAP_CONTROLLER_CONFIGURE
    {
        public FNAP_HEADER Header;
        public int nSizeofControllerSW;
        public CONTROLLER* pControllerSW;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 8)]
    public unsafe struct FNAP_APPINFO
    {
        /// <summary>
        /// 255 equals the largest value the byte fields nLength and nOutLength can hold.
        /// </summary>
        public const int c_nMaxLength = 255;
        public FNAP_HEADER Header;
        public byte nLength;
        public byte nOutLength;
        public byte bResult;
        public fixed byte Data[c_nMaxLength];
    }

    [StructLayout(LayoutKind.Sequential, Pack = 8)]
    public unsafe struct FNAP_BUSSERVO_CONFIGURE
    {
        public FNAP_HEADER Header;
        public int nNumofServo;
        public byte bAbsolute;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 8)]
    public unsafe struct FNAP_SPRUCE_MAP
    {
        public FNAP_HEADER Header;
        public void* pMap;
    }
}
