/*
 * Sends fly-cut configuration packets to a motion controller and reads back its acknowledgement.
 * Each public config method wraps its input in a small carrier object and has the owning
 * controller's application synchronization context run a callback. The callback lays the packet
 * out in bytes, writes it with WriteAppInfo and stores the result on the carrier. Config(IConfig,
 * out ...) then waits for Dispatch to receive a reply tagged 3, which is copied into a
 * process-wide ConfigResult singleton holding the reply's version and error code. Firmware checks
 * run through a verifier chosen by the config's type and read that same singleton, so they depend
 * on a reply having been mapped first.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Threading;

namespace Bravevia.MotionControl
{
    public class LDFlyCut : IControllerApp
    {
        private Controller owner;

        public LDFlyCut(Controller owner)
        {
            this.owner = owner;
            this.AppName = "LDFlyCut";
        }

        public void Update()
        {
        }

        [Obsolete("接口已过期")]
        public bool Config(LDFlyCutSetConfig config)
        {
            this.VerifyConfig(config);
            FlyCutSetConfigPara Para = new FlyCutSetConfigPara();
            Para.Config = config;
            Para.Result = false;
            // Send runs the callback to completion on the app thread before returning, so
            // Para.Result already holds the outcome of WriteAppInfo when it is read on the next
            // line.
            owner.Owner.Owner.appThread.appSynchronizationContext.Send(FlyCutConfigCallback, Para);
            return Para.Result;
        }

        private unsafe void FlyCutConfigCallback(object obj)
        {
            FlyCutSetConfigPara Para = (FlyCutSetConfigPara)obj;
            const int len = 25;
            byte[] buf = new byte[len];
            fixed (byte* pBuf = buf)
            {
                // Packet layout is 25 bytes: byte 0 is the total length, bytes 1-2 the tag 3, byte
                // 3 EnCmd, bytes 4-19 four ints, bytes 20-21 Forward, and bytes 22-24 the axis
                // indices and mode. Multi-byte fields are written through pointers, so they take
                // the machine's native byte order.
                pBuf[0] = (byte)buf.Length;
                *(ushort*)(pBuf + 1) = 3; //pnn
                pBuf[3] = Para.Config.EnCmd;
                *(int*)(pBuf + 4) = Para.Config.XAxisFeed;
                *(int*)(pBuf + 8) = Para.Config.XAxisPGFDR;
                *(int*)(pBuf + 12) = Para.Config.YAxisFeed;
                *(int*)(pBuf + 16) = Para.Config.YAxisPGFDR;
                *(ushort*)(pBuf + 20) = Para.Config.Forward;
                pBuf[22] = Para.Config.AxisIndex0;
                pBuf[23] = Para.Config.AxisIndex1;
                pBuf[24] = Para.Config.Mode;
            }

            Para.Result = owner.WriteAppInfo(buf, 6);
        }

        [Obsolete("接口已过期")]
        public bool ConfigV3(NanoMicroConnectionConfig config)
        {
            this.VerifyConfig(config);
            NanoMicroConnectionConfigPara Para = new NanoMicroConnectionConfigPara();
            Para.Config = config;
            Para.Result = false;
            owner.Owner.Owner.appThread.appSynchronizationContext.Send(NanoMicroConnectionConfigCallback, Para);
            return Para.Result;
        }

        private unsafe void NanoMicroConnectionConfigCallback(object obj)
        {
            NanoMicroConnectionConfigPara Para = (NanoMicroConnectionConfigPara)obj;
            const int len = 17;
            byte[] buf = new byte[len];
            fixed (byte* pBuf = buf)
            {
                // Packet layout is 17 bytes: length, tag 70 at bytes 1-2, the two feed-rate values
                // at 3-10, AdvanceTime at 11-12, then axis indices, a fixed group id of 1 and the
                // channel at 13-16. The uint-to-int casts keep the bit pattern unchanged.
                pBuf[0] = (byte)buf.Length;
                *(ushort*)(pBuf + 1) = 70; //pnn
                *(int*)(pBuf + 3) = (int)Para.Config.Axis0PGFDR;
                *(int*)(pBuf + 7) = (int)Para.Config.Axis1PGFDR;
                *(ushort*)(pBuf + 11) = Para.Config.AdvanceTime;
                pBuf[13] = Para.Config.AxisIndex0;
                pBuf[14] = Para.Config.AxisIndex1;
                pBuf[15] = 1; //Group Id
                pBuf[16] = Para.Config.Channel;
            }

            Para.Result = owner.WriteAppInfo(buf, 6);
        }

        [Obsolete("接口已过期")]
        public bool ConfigV2(byte[] config)
        {
            // VerifyConfig runs before the length check, so a null array raises
            // ArgumentNullException from the verifier builder rather than the ArgumentException
            // below.
            this.VerifyConfig(config);
            // Capping the payload at 200 bytes keeps the total packet length, payload plus 3
            // header bytes, within the single length byte. For example, a 200-byte config gives a
            // 203-byte packet with buf[0] = 203.
            if (null == config || config.Length > 200)
            {
                throw new ArgumentException("数据包长度错误");
            }
            FlyCutSetConfigParaV2 Para = new FlyCutSetConfigParaV2();
            Para.Config = config;
            Para.Result = false;
            owner.Owner.Owner.appThread.appSynchronizationContext.Send(FlyCutConfigCallbackV2, Para);
            return Para.Result;
        }

        private unsafe void FlyCutConfigCallbackV2(object obj)
        {
            FlyCutSetConfigParaV2 Para = (FlyCutSetConfigParaV2)obj;
            // The raw payload is copied unchanged after a 3-byte header of length and tag 3. For
            // example, a 10-byte config produces 13 bytes with buf[0] = 13.
            byte[] buf = new byte[Para.Config.Length + 3];
            buf[0] = (byte)buf.Length;
            fixed (byte* pBuf = buf)
            {
                *(ushort*)(pBuf + 1) = 3; //pnn
                for (int i = 0; i < Para.Config.Length; i++)
                {
                    pBuf[3 + i] = Para.Config[i];
                }
            }

            Para.Result = owner.WriteAppInfo(buf, 6);
        }



        public string AppName { get; private set; }

        /// <summary>
        /// Only replies tagged 3 whose declared length (byte 0) is at least the 5-byte reply
        /// structure are copied into the shared ConfigResult. All other packages are ignored, and
        /// the method returns true in every case.
        /// </summary>
        public unsafe bool Dispatch(byte[] package)
        {
            fixed (byte* pPackage = package)
            {
                if (*(ushort*)(pPackage + 1) == 3 && *(pPackage) >= sizeof(ConfigResult.MappedStructure))
                {
                    ConfigResult.MappedStructure mf;
                    NativeMethods.CopyMemory(&mf, pPackage, sizeof(ConfigResult.MappedStructure));
                    // Mapping a reply replaces ErrorCode's Invalid sentinel, which is the
                    // condition Config(IConfig, out ...) spins on.
                    ConfigResult.Instance.MapFrom(ref mf);
                }
            }
            return true;
        }

        /// <summary>
        /// Always takes the first controller of the first bus on the device, whichever controller
        /// owns this instance.
        /// </summary>
        private static Controller GetLambdaController()
        {
            return Device.Instance.Adapter.Buses[0].Controllers[0];
        }

        public enum ConfigErrorCode
        {
            /// <summary>
            /// Invalid is the sentinel set by ConfigResult.Reset; a reply carries its code as a
            /// byte (0-255), so it can never produce -1. WriteAppInfoFailed is 256, outside byte
            /// range, so only local code can produce it.
            /// </summary>
            Invalid = -1,
            OK,
            InvalidConfigFormat,
            InvalidChannelId,
            InvalidAxisOrder,
            InvalidSyncPackage,
            UseSyncPackageWithSyncOutputAreaMode,
            WriteAppInfoFailed = 256,
        }

        private enum ConfigVersion
        {
            /// <summary>
            /// Values 0-2 come from the reply's Version byte; Unknown is the sentinel set by Reset.
            /// ConfigVerifier accepts only AVC for ConfigV4 on an LD21E_04 controller.
            /// </summary>
            Unknown = -1,
            PWMEnable,
            PWMDutyCycle,
            AVC,
        }

        /// <summary>
        /// Locking the shared ConfigResult instance serialises callers across all LDFlyCut
        /// instances, since all of them share it and would otherwise overwrite each other's reply.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public bool Config(IConfig config, out ConfigErrorCode errorCode)
        {
            lock (ConfigResult.Instance)
            {
                // Reset must precede the send so that a reply left over from an earlier call
                // cannot satisfy the wait below.
                ConfigResult.Instance.Reset();

                var item = new SendOrPostCallbackItem()
                {
                    Config = config,
                    Controller = this.owner,
                    Result = false
                };
                owner.Owner.Owner.appThread.appSynchronizationContext.Send(ConfigV4.ConfigCallback, item);

                // Waits up to 3000 ms for Dispatch to map a reply. The timeout is checked before
                // the write result, so when no reply arrives the outcome is Invalid whatever
                // WriteAppInfo returned.
                if (!SpinWait.SpinUntil(() => ConfigResult.Instance.ErrorCode != ConfigErrorCode.Invalid, 3000))
                {
                    errorCode = ConfigErrorCode.Invalid;
                    return false;
                }

                if (!item.Result)
                {
                    errorCode = ConfigErrorCode.WriteAppInfoFailed;
                    return false;
                }

                // Verification runs only after a reply has set ConfigResult.Version, because
                // ConfigVerifier compares that version. If it throws InvalidOperationException,
                // the exception leaves the method instead of an error code being returned.
                VerifyConfig(config);
                return (errorCode = ConfigResult.Instance.ErrorCode) == ConfigErrorCode.OK;
            }
        }

        private void VerifyConfig(object config)
        {
            ConfigVerifierBuilder.BuildWith(config).Verify();
        }

        /// <summary>
        /// Holds the most recent reply from any controller in one static instance, which is why
        /// Config(IConfig, out ...) locks on it.
        /// </summary>
        private class ConfigResult
        {
            private ConfigResult()
            {
                Reset();
            }

            public ConfigVersion Version
            {
                get;
                set;
            }

            public ConfigErrorCode ErrorCode
            {
                get;
                set;
            }

            public static ConfigResult Instance { get; } = new ConfigResult();

            public void Reset()
            {
                Version = ConfigVersion.Unknown;
                ErrorCode = ConfigErrorCode.Invalid;
            }

            public void MapFrom(ref MappedStructure mappedStructure)
            {
                Version = (ConfigVersion)mappedStructure.Version;
                ErrorCode = (ConfigErrorCode)mappedStructure.ErrorCode;
            }

            /// <summary>
            /// With Pack = 1 the reply occupies exactly 5 bytes (1 + 2 + 1 + 1), the minimum length
            /// Dispatch requires before copying.
            /// </summary>
            [StructLayout(LayoutKind.Sequential, Pack = 1)]
            public struct MappedStructure
            {
                public byte Length;
                public ushort Pnn;
                public byte Version;
                public byte ErrorCode;
            }
        }

        public interface IConfig
        {
            byte[] Serialize();
        }

        public class ConfigV4 : IConfig
        {
            public uint Axis0PGFDR
            {
                get;
                set;
            }

            public uint Axis1PGFDR
            {
                get;
                set;
            }

            public ushort AdvanceTime
            {
                get;
                set;
            }

            public byte Axis0Index
            {
                get;
                set;
            }

            public byte Axis1Index
            {
                get;
                set;
            }

            public byte GroupId
            {
                get;
                set;
            }

            public string PWMEnableAddr
            {
                get;
                set;
            }

            public string DutyCycleAddr
            {
                get;
                set;
            }

            public string AVCAddr
            {
                get;
                set;
            }

            /// <summary>
            /// Builds the packet from a packed 28-byte structure (1 + 2 + 4 + 4 + 2 + 1 + 1 + 1 + 4
            /// + 4 + 4) with tag 70, then copies its raw bytes into the array. Length is therefore
            /// 28, and multi-byte fields are in native byte order.
            /// </summary>
            public unsafe byte[] Serialize()
            {
                MappedStructure mappedStructure = new MappedStructure()
                {
                    Length = (byte)sizeof(MappedStructure),
                    Pnn = 70,
                    Axis0PGFDR = this.Axis0PGFDR,
                    Axis1PGFDR = this.Axis1PGFDR,
                    AdvanceTime = this.AdvanceTime,
                    Axis0Index = this.Axis0Index,
                    Axis1Index = this.Axis1Index,
                    GroupId = this.GroupId,
                    PWMEnableAddr = GetPortAddress(PWMEnableAddr),
                    DutyCycleAddr = GetPortAddress(DutyCycleAddr),
                    AVCAddr = GetPortAddress(AVCAddr),
                };

                var package = new byte[sizeof(MappedStructure)];
                fixed (byte* pPackage = package)
                {
                    NativeMethods.CopyMemory(pPackage, &mappedStructure, package.Length);
                }

                return package;
            }

            private static uint GetPortAddress(string path)
            {
                // Looks up the address object for the path with "_Obj.Address" appended and parses
                // its text as a uint. uint.Parse throws FormatException or OverflowException when
                // that text is not a number in range.
                return uint.Parse(Device.Instance.PhoenixAddressing(path + "_Obj.Address").ToString());
            }

            internal static void ConfigCallback(object obj)
            {
                SendOrPostCallbackItem item = (SendOrPostCallbackItem)obj;
                // Runs on the app thread through Send. Serialize resolves port addresses here, so
                // lookup or parse failures surface during the write step rather than when the
                // properties are set.
                item.Result = item.Controller.WriteAppInfo(item.Config.Serialize(), 6);
            }

            [StructLayout(LayoutKind.Sequential, Pack = 1)]
            private struct MappedStructure
            {
                public byte Length;
                public ushort Pnn;
                public uint Axis0PGFDR;
                public uint Axis1PGFDR;
                public ushort AdvanceTime;
                public byte Axis0Index;
                public byte Axis1Index;
                public byte GroupId;
                public uint PWMEnableAddr;
                public uint DutyCycleAddr;
                public uint AVCAddr;
            }
        }

        /// <summary>
        /// Carries the config, target controller and write result across
        /// SynchronizationContext.Send, whose callback takes a single object and returns nothing.
        /// </summary>
        private class SendOrPostCallbackItem
        {
            public IConfig Config
            {
                get;
                set;
            }

            public Controller Controller
            {
                get;
                set;
            }

            public bool Result
            {
                get;
                set;
            }
        }

        private interface IConfigVerifier
        {
            void Verify();
        }

        private class OldConfigVerifier : IConfigVerifier
        {
            public void Verify()
            {
                if (!Device.Instance.IsPhysicalDevice)
                {
                    return;
                }

                if (GetLambdaController().TypeName != "LD21E_04")
                {
                    return;
                }
            }
        }

        private class ConfigVerifier : IConfigVerifier
        {
            private readonly IConfig config;

            public ConfigVerifier(IConfig config)
            {
                this.config = config;
            }

            /// <summary>
            /// The check applies only when all three hold: a physical device is in use, the first
            /// controller's TypeName is LD21E_04, and the config is a ConfigV4. Every other case
            /// returns without checking.
            /// </summary>
            public void Verify()
            {
                if (!Device.Instance.IsPhysicalDevice)
                {
                    return;
                }

                if (GetLambdaController().TypeName == "LD21E_04")
                {
                    if (this.config is ConfigV4)
                    {
                        if (ConfigResult.Instance.Version != ConfigVersion.AVC)
                        {
                            throw new InvalidOperationException("please update controller firmware");
                        }
                    }
                }
            }
        }

        private static class ConfigVerifierBuilder
        {
            /// <summary>
            /// A null config throws ArgumentNullException. Any IConfig gets the version-checking
            /// ConfigVerifier, and any other object, such as the byte array or struct configs of
            /// the older methods, gets OldConfigVerifier.
            /// </summary>
            public static IConfigVerifier BuildWith(object config)
            {
                if (config == null)
                {
                    throw new ArgumentNullException("config");
                }

                if (config is IConfig v4Config)
                {
                    return new ConfigVerifier(v4Config);
                }

                return new OldConfigVerifier();
            }
        }
    }

    /// <summary>
    /// Carrier for the oldest Config path; the callback reads Config and writes Result, and the
    /// caller reads Result after Send returns.
    /// </summary>
    internal class FlyCutSetConfigPara
    {
        public LDFlyCutSetConfig Config
        {
            get;
            set;
        }

        public bool Result
        {
            get;
            set;
        }
    }

    /// <summary>
    /// Same carrier pattern for ConfigV2, holding the raw payload bytes that are copied after the
    /// 3-byte header.
    /// </summary>
    internal class FlyCutSetConfigParaV2
    {
        public byte[] Config
        {
            get;
            set;
        }

        public bool Result
        {
            get;
            set;
        }
    }

    /// <summary>
    /// Input for ConfigV3; the callback serializes every field except Mode, sending a fixed group
    /// id of 1 in its place.
    /// </summary>
    public struct NanoMicroConnectionConfig
    {
        public uint Axis0PGFDR;
        public uint Axis1PGFDR;
        public ushort AdvanceTime;
        public byte AxisIndex0;
        public byte AxisIndex1;
        public byte Mode;
        public byte Channel;

        public NanoMicroConnectionConfig(uint axis0PGFDR, uint axis1PGFDR, ushort advanceTime, byte axisIndex0, byte axisIndex1, byte mode, byte channel)
        {
            this.Axis0PGFDR = axis0PGFDR;
            this.Axis1PGFDR = axis1PGFDR;
            this.AdvanceTime = advanceTime;
            this.AxisIndex0 = axisIndex0;
            this.AxisIndex1 = axisIndex1;
            this.Mode = mode;
            this.Channel = channel;
        }
    }

    /// <summary>
    /// Carrier for ConfigV3; since NanoMicroConnectionConfig is a struct, Config holds its own copy
    /// of the caller's values.
    /// </summary>
    internal class NanoMicroConnectionConfigPara
    {
        public NanoMicroConnectionConfig Config
        {
            get;
            set;
        }

        public bool Result
        {
            get;
            set;
        }
    }
}
