/*
 * Value holders for feature-app settings, plus the result codes of a Phoenix cycle and the flash
 * data-space kind.
 */
using System;

namespace Bravevia.MotionControl
{
    // The settings the feature apps pack into their packets.

    public enum PhoenixCycleErrorCode : sbyte
    {
        NoError = 0,
        InvalidParam,
        SendPackage,
        /// <summary>
        /// NoError, InvalidParam and SendPackage take 0, 1 and 2 implicitly; sbyte allows the
        /// negative timeout.
        /// </summary>
        Timeout = -1,
    }

    /// <summary>
    /// Like the other structs here, it is copied on assignment, and unset properties read 0.
    /// </summary>
    public struct PWMConfig
    {
        public int Enable { get; set; }
        public int DutyCycle { get; set; }
        public int Frequency { get; set; }
    }

    public struct PWMEnable
    {
        public int Switch { get; set; }
        public int ByteID { get; set; }
        public int Mask { get; set; }
        /// <summary>
        /// An array reference, so copies of the struct share the same bytes.
        /// </summary>
        public byte[] Data { get; set; }
    }

    public struct PSOConfig
    {
        public int Distance { get; set; }
        public int Mode { get; set; }
        public int PitchX { get; set; }
        public int PitchY { get; set; }
        public int PitchZ { get; set; }
        public int Kx { get; set; }
        public int Ky { get; set; }
        public int Kz { get; set; }
    }

    public struct PSODistance
    {
        public int XStart { get; set; }
        public int XEnd { get; set; }
        public int YStart { get; set; }
        public int YEnd { get; set; }
        public int ZStart { get; set; }
        public int ZEnd { get; set; }
    }

    public struct MinPulseWidthConfig
    {
        public int MinPulseWidth { get; set; }
    }

    public struct LDFlyCutSetConfig
    {
        public byte EnCmd { get; set; }
        public int XAxisFeed { get; set; }
        public int XAxisPGFDR { get; set; }
        public int YAxisFeed { get; set; }
        public int YAxisPGFDR { get; set; }
        public ushort Forward { get; set; }
        public byte AxisIndex0 { get; set; }
        public byte AxisIndex1 { get; set; }
        public byte Mode { get; set; }
    }

    /// <summary>
    /// A class, unlike its neighbours, so it is passed by reference and Cap starts null.
    /// </summary>
    public class DemarcateCurveConfig
    {
        public int ID { get; set; }
        public ushort StepValue { get; set; }
        public byte Count { get; set; }
        public byte[] Cap { get; set; }
    }
}

namespace Bravevia.MotionControl
{
    /// <summary>
    /// The data spaces of the adapter's flash; the user space takes whole bytes (ConfigUserSpace INT).
    /// </summary>
    public enum DataSpaceType : byte
    {
        /// <summary>
        /// Zero has no name, so default(DataSpaceType) matches no member.
        /// </summary>
        UserSpace = 1,
    }
}
