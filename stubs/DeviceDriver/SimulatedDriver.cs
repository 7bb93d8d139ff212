// Stand-in for the board driver: the kernel driver that Device.dll reaches through
// DeviceIoControl and the native library ncch365.dll beside it. There is no board here: the
// physical side opens nothing and the licence checks refuse; the simulated side keeps each
// configured board's I/O image in memory, so the code above it runs.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text;

namespace DeviceDriver
{
    /// <summary>
    /// The physical device and the licence functions of ncch365.dll: no board, every check refuses.
    /// </summary>
    public static unsafe class Native
    {
        public static IntPtr OpenDevice() { return IntPtr.Zero; }

        public static void CloseDeviceHandle() { }

        public static bool DeviceIoControl(IntPtr handle, void* request) { return false; }

        public static bool CheckCtsIntegrity() { return false; }

        public static bool CheckSignature() { return false; }

        public static bool CheckPermission(int maxAxis, int maxChannel, string modules) { return false; }

        public static bool GetCtsInfo(void* info) { return false; }

        /// <summary>
        /// Reads the registration; there is none, so false.
        /// </summary>
        public static bool GetRegisterInfo(void* info) { return false; }

        /// <summary>
        /// The user space of the adapter's flash: len bytes from addr.
        /// </summary>
        public static bool SetUserSpace(byte type, byte addr, byte* vals, byte len)
        {
            if (addr + len > UserSpace.Length)
                return false;
            lock (UserSpace)
                Marshal.Copy((IntPtr)vals, UserSpace, addr, len);
            return true;
        }

        public static bool GetUserSpace(byte type, byte addr, byte* vals, byte len)
        {
            if (addr + len > UserSpace.Length)
                return false;
            lock (UserSpace)
                Marshal.Copy(UserSpace, addr, (IntPtr)vals, len);
            return true;
        }

        private static readonly byte[] UserSpace = new byte[128];
    }

    /// <summary>
    /// One simulated board: its input and output bits, data bytes and input attributes, the app
    /// packets the host wrote to it and the replies waiting for the host.
    /// </summary>
    public unsafe sealed class SimulatedBoard
    {
        public const int BitsLength = 512, DataLength = 512, SpruceLength = 80;
        internal static readonly int PointerBase = (60 + IntPtr.Size - 1) / IntPtr.Size * IntPtr.Size;
        internal static readonly int Size = PointerBase + 6 * IntPtr.Size;

        internal readonly byte* Pointer;
        private readonly Queue<byte[]> replies = new Queue<byte[]>();

        internal SimulatedBoard(int busNo, int controllerNo, string typeName)
        {
            BusNo = busNo;
            ControllerNo = controllerNo;
            TypeName = typeName;
            Written = new List<byte[]>();
            Pointer = Alloc(Size);
            Encode(typeName, Pointer, 32);
            *(int*)(Pointer + 44) = BitsLength;
            *(int*)(Pointer + 48) = BitsLength;
            *(int*)(Pointer + 52) = DataLength;
            *(int*)(Pointer + 56) = DataLength;
            SetPointer(0, Alloc(BitsLength));
            SetPointer(1, Alloc(BitsLength));
            SetPointer(2, Alloc(DataLength));
            SetPointer(3, Alloc(DataLength));
            SetPointer(4, Alloc(BitsLength * 8));
            SetPointer(5, Alloc(32 + IntPtr.Size));
            Spruce = Alloc(SpruceLength);
            DiagnosisFifo = Alloc(8 + 2 * IntPtr.Size);
        }

        public int BusNo { get; private set; }
        public int ControllerNo { get; private set; }
        public string TypeName { get; private set; }

        public bool Online
        {
            get { return Pointer[36] != 0; }
            set { Pointer[36] = (byte)(value ? 1 : 0); Pointer[39] = Pointer[36]; }
        }

        internal int NumofAxis { set { *(int*)(Pointer + 32) = value; } }

        internal byte* Spruce { get; private set; }

        internal byte* DiagnosisFifo { get; private set; }

        /// <summary>The app packets the host sent, in order.</summary>
        public List<byte[]> Written { get; private set; }

        /// <summary>Queues a reply packet for the host's next Update.</summary>
        public void Reply(byte[] package)
        {
            lock (replies)
                replies.Enqueue(package);
        }

        public void SetInBit(int index, bool value) { SetBit(GetPointer(0), index, value); }
        public bool GetInBit(int index) { return (GetPointer(0)[index >> 3] & (1 << (index & 7))) != 0; }
        public bool GetOutBit(int index) { return (GetPointer(1)[index >> 3] & (1 << (index & 7))) != 0; }
        public void SetOutBit(int index, bool value) { SetBit(GetPointer(1), index, value); }
        public void SetAttribute(int index, byte value) { GetPointer(4)[index] = value; }

        /// <summary>The running simulator of this board, if any (SimulatorLink).</summary>
        internal SimulatorLink Link;

        internal byte[] ReadOutImage(int length)
        {
            byte[] bytes = new byte[length];
            Marshal.Copy((IntPtr)GetPointer(1), bytes, 0, length);
            return bytes;
        }

        internal void WriteInImage(byte[] bytes, int offset, int length) { Marshal.Copy(bytes, offset, (IntPtr)(GetPointer(0) + offset), length); }

        public void WriteInData(int offset, byte[] bytes) { Marshal.Copy(bytes, 0, (IntPtr)(GetPointer(2) + offset), bytes.Length); }

        public byte[] ReadOutData(int offset, int length)
        {
            byte[] bytes = new byte[length];
            Marshal.Copy((IntPtr)(GetPointer(3) + offset), bytes, 0, length);
            return bytes;
        }

        public byte[] Special
        {
            get { byte[] b = new byte[SpruceLength]; Marshal.Copy((IntPtr)Spruce, b, 0, b.Length); return b; }
            set { Marshal.Copy(value, 0, (IntPtr)Spruce, Math.Min(value.Length, SpruceLength)); }
        }

        internal bool TakeReply(out byte[] package)
        {
            lock (replies)
            {
                package = replies.Count > 0 ? replies.Dequeue() : null;
                return package != null;
            }
        }

        private byte* GetPointer(int i) { return *(byte**)(Pointer + PointerBase + i * IntPtr.Size); }
        private void SetPointer(int i, byte* p) { *(byte**)(Pointer + PointerBase + i * IntPtr.Size) = p; }

        private static void SetBit(byte* image, int index, bool value)
        {
            if (value) image[index >> 3] |= (byte)(1 << (index & 7));
            else image[index >> 3] &= (byte)~(1 << (index & 7));
        }

        internal static byte* Alloc(int size)
        {
            byte* p = (byte*)Marshal.AllocHGlobal(size);
            for (int i = 0; i < size; i++) p[i] = 0;
            return p;
        }

        internal static void Encode(string s, byte* p, int size)
        {
            byte[] b = Encoding.ASCII.GetBytes(s ?? string.Empty);
            int n = Math.Min(b.Length, size - 1);
            for (int i = 0; i < size; i++) p[i] = i < n ? b[i] : (byte)0;
        }

        internal static string Decode(byte* p, int size)
        {
            int n = 0;
            while (n < size && p[n] != 0) n++;
            return Marshal.PtrToStringAnsi((IntPtr)p, n);
        }
    }

    /// <summary>
    /// The simulated device: the driver requests (an FNAP header of object name, function name
    /// and sizes, then the request's fields) answered from memory.
    /// </summary>
    public static unsafe class SimulatedDriver
    {
        private const int HeaderSize = 128, FirstField = 128;
        private const int AdapterSize = 38, DeviceSize = 8, DynInfoSize = 24;

        private static readonly Dictionary<IntPtr, SimulatedDevice> devices = new Dictionary<IntPtr, SimulatedDevice>();
        private static int nextHandle = 1;

        /// <summary>The device opened last.</summary>
        public static SimulatedDevice Current { get; private set; }

        public static IntPtr Open(Guid guid)
        {
            lock (devices)
            {
                IntPtr handle = new IntPtr(nextHandle++);
                devices[handle] = Current = new SimulatedDevice();
                return handle;
            }
        }

        public static void Close(IntPtr handle)
        {
            lock (devices)
                devices.Remove(handle);
        }

        public static bool IoControl(IntPtr handle, void* request)
        {
            SimulatedDevice device;
            lock (devices)
            {
                if (!devices.TryGetValue(handle, out device))
                    return false;
            }
            byte* p = (byte*)request;
            string obj = SimulatedBoard.Decode(p, 64);
            string fn = SimulatedBoard.Decode(p + 64, 56);
            lock (device)
                return device.Handle(obj, fn, p + FirstField);
        }

        public sealed class SimulatedDevice
        {
            private readonly byte* device = SimulatedBoard.Alloc(DeviceSize);
            private readonly byte* adapter = SimulatedBoard.Alloc(AdapterSize);
            private readonly byte* dynInfo = SimulatedBoard.Alloc(DynInfoSize);
            private readonly byte* dynSwitch = SimulatedBoard.Alloc(1);
            private readonly List<KeyValuePair<int, string>> configured = new List<KeyValuePair<int, string>>();

            internal SimulatedDevice()
            {
                Boards = new List<SimulatedBoard>();
                adapter[0] = 4; // firmware 4: the Spruce encoder is supported
                SimulatedBoard.Encode("SimulatedAdapter", (byte*)(adapter + 6), 32);
                *(int*)dynInfo = DynInfoSize;
            }

            public List<SimulatedBoard> Boards { get; private set; }

            public SimulatedBoard Board(int busNo, int controllerNo)
            {
                return Boards.Find(b => b.BusNo == busNo && b.ControllerNo == controllerNo);
            }

            internal bool Handle(string obj, string fn, byte* f)
            {
                switch (fn)
                {
                    case "FnapDeviceConfigure":
                        *(byte**)f = device;
                        return true;
                    case "FnapConfigure":
                        *(int*)f = AdapterSize;
                        *(byte**)(f + IntPtr.Size) = adapter;
                        return true;
                    case "FnapConfigureControllerInfo":
                        configured.Clear();
                        for (int i = 0, n = *(int*)f; i < n; i++)
                        {
                            byte* t = f + 4 + i * 34;
                            configured.Add(new KeyValuePair<int, string>(t[0] << 8 | t[1], SimulatedBoard.Decode(t + 2, 32)));
                        }
                        return true;
                    case "FnapConnectController":
                        Boards.Clear();
                        int buses = 0;
                        foreach (var c in configured)
                        {
                            Boards.Add(new SimulatedBoard(c.Key >> 8, c.Key & 0xff, c.Value));
                            buses = Math.Max(buses, (c.Key >> 8) + 1);
                        }
                        adapter[3] = (byte)buses;
                        *(int*)(device + 4) = Boards.Count;
                        return true;
                    case "FnapDynInfo":
                        *(byte**)f = dynInfo;
                        *(byte**)(f + IntPtr.Size) = dynSwitch;
                        return true;
                    case "FnapInitiate":
                    case "FnapHalt":
                        foreach (SimulatedBoard b in Boards)
                        {
                            b.Online = fn == "FnapInitiate";
                            if (b.Link != null)
                                b.Link.Dispose();
                            b.Link = b.Online ? SimulatorLink.Connect(b) : null;
                        }
                        return true;
                    case "FnapClearMotionBuffer":
                        return true;
                    case "FnapBusConfigure":
                        {
                            int bus = BusNo(obj);
                            List<SimulatedBoard> on = Boards.FindAll(b => b.BusNo == bus);
                            on.Sort((a, b) => a.ControllerNo.CompareTo(b.ControllerNo));
                            *(int*)f = Math.Min(on.Count, 8);
                            for (int i = 0; i < on.Count && i < 8; i++)
                                SimulatedBoard.Encode(on[i].TypeName, f + 4 + 32 * i, 32);
                            return true;
                        }
                }
                SimulatedBoard board = BoardOf(obj);
                if (board == null)
                    return false;
                switch (fn)
                {
                    case "FnapControllerConfigure":
                        *(int*)f = SimulatedBoard.Size;
                        *(byte**)(f + IntPtr.Size) = board.Pointer;
                        return true;
                    case "FnapWriteAppInfo":
                        {
                            byte[] package = new byte[f[0]];
                            Marshal.Copy((IntPtr)(f + 3), package, 0, package.Length);
                            f[2] = (byte)(board.Online ? 1 : 0);
                            if (board.Online)
                                board.Written.Add(package);
                            if (board.Online && board.Link != null)
                                board.Link.SendApp(package);
                            return true;
                        }
                    case "FnapReadAppInfo":
                        {
                            byte[] package;
                            f[0] = 0;
                            if (board.TakeReply(out package))
                            {
                                f[0] = (byte)package.Length;
                                Marshal.Copy(package, 0, (IntPtr)(f + 3), package.Length);
                            }
                            return true;
                        }
                    case "FnapConfigureBusServo":
                        board.NumofAxis = *(int*)f;
                        return true;
                    case "FnapConfigureSpruce":
                        *(byte**)f = board.Spruce;
                        return true;
                    case "FnapGetCtsSpruceMap":
                        *(byte**)f = null;
                        return true;
                    case "FnapFlyCutDiagnosisConfigure":
                        *(byte**)f = board.DiagnosisFifo;
                        *(int*)(f + IntPtr.Size) = 8 + 2 * IntPtr.Size;
                        return true;
                }
                return false;
            }

            /// <summary>"Device0.Adapter.Bus1" is bus 1; any other name (the adapter bus) has none.</summary>
            private static int BusNo(string name)
            {
                int i = name.LastIndexOf(".Bus", StringComparison.Ordinal);
                int bus;
                return i >= 0 && int.TryParse(name.Substring(i + 4), out bus) ? bus : -1;
            }

            /// <summary>"&lt;bus name&gt;.Ctrl2" is the bus's third board.</summary>
            private SimulatedBoard BoardOf(string name)
            {
                int i = name.LastIndexOf(".Ctrl", StringComparison.Ordinal);
                int n;
                if (i < 0 || !int.TryParse(name.Substring(i + 5), out n))
                    return null;
                int bus = BusNo(name.Substring(0, i));
                List<SimulatedBoard> on = Boards.FindAll(b => b.BusNo == bus);
                on.Sort((a, b) => a.ControllerNo.CompareTo(b.ControllerNo));
                return n < on.Count ? on[n] : null;
            }
        }
    }
}
