/*
 * Maps this controller's output bits, input readings and one analog output onto plain C#
 * properties, each forwarding to a port object that holds the real value. Output bits read and
 * write a bool Value, input readings narrow a 64-bit integer to int, and the AVC output is read as
 * 0 while the controller is offline. Every port object must be assigned before its property is
 * used, or the access throws a NullReferenceException.
 */
namespace Bravevia.MotionControl
{
    public partial class LD22E_04 : Controller
    {
        #region Input Output
        /// <summary>
        /// Both accessors pass straight through to FOut15_Obj.Value, so setting this property
        /// writes the port object and getting it reads the port's current value back.
        /// </summary>
        public bool FOut15
        {
            get
            {
                return FOut15_Obj.Value;
            }
            set
            {
                FOut15_Obj.Value = value;
            }
        }
        /// <summary>
        /// FOut16 through FOut23 repeat the FOut15 pattern, each with the same BitPortAttr
        /// arguments on its port object.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort FOut16_Obj { get; set; }
        public bool FOut16
        {
            get
            {
                return FOut16_Obj.Value;
            }
            set
            {
                FOut16_Obj.Value = value;
            }
        }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort FOut17_Obj { get; set; }
        public bool FOut17
        {
            get
            {
                return FOut17_Obj.Value;
            }
            set
            {
                FOut17_Obj.Value = value;
            }
        }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort FOut18_Obj { get; set; }
        public bool FOut18
        {
            get
            {
                return FOut18_Obj.Value;
            }
            set
            {
                FOut18_Obj.Value = value;
            }
        }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort FOut19_Obj { get; set; }
        public bool FOut19
        {
            get
            {
                return FOut19_Obj.Value;
            }
            set
            {
                FOut19_Obj.Value = value;
            }
        }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort FOut20_Obj { get; set; }
        public bool FOut20
        {
            get
            {
                return FOut20_Obj.Value;
            }
            set
            {
                FOut20_Obj.Value = value;
            }
        }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort FOut21_Obj { get; set; }
        public bool FOut21
        {
            get
            {
                return FOut21_Obj.Value;
            }
            set
            {
                FOut21_Obj.Value = value;
            }
        }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort FOut22_Obj { get; set; }
        public bool FOut22
        {
            get
            {
                return FOut22_Obj.Value;
            }
            set
            {
                FOut22_Obj.Value = value;
            }
        }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort FOut23_Obj { get; set; }
        public bool FOut23
        {
            get
            {
                return FOut23_Obj.Value;
            }
            set
            {
                FOut23_Obj.Value = value;
            }
        }
        #endregion

        #region Input port
        /// <summary>
        /// Input port objects have private setters, so only this class can assign them, and their
        /// int properties have no setter.
        /// </summary>
        public InAnalogPort DrillStatus_Obj { get; private set; }
        public int DrillStatus
        {
            get
            {
                // The int cast runs unchecked by default and keeps only the low 32 bits, so an
                // Int64Value of 0x1_0000_0005 reads as 5.
                return (int)DrillStatus_Obj.Int64Value;
            }
        }
        public InAnalogPort Handwheel_PulseCount_Obj { get; private set; }
        public int Handwheel_PulseCount
        {
            get
            {
                return (int)Handwheel_PulseCount_Obj.Int64Value;
            }
        }
        public InAnalogPort Handwheel_Ratio_Obj { get; private set; }
        public int Handwheel_Ratio
        {
            get
            {
                return (int)Handwheel_Ratio_Obj.Int64Value;
            }
        }
        public InAnalogPort Handwheel_AxisNo_Obj { get; private set; }
        public int Handwheel_AxisNo
        {
            get
            {
                // Handwheel_None compares this value with 0.
                return (int)Handwheel_AxisNo_Obj.Int64Value;
            }
        }
        public InAnalogPort Cap_Channel0_Obj { get; private set; }
        public int Cap_Channel0
        {
            get
            {
                return (int)Cap_Channel0_Obj.Int64Value;
            }
        }
        public InAnalogPort Cap_Channel1_Obj { get; private set; }
        public int Cap_Channel1
        {
            get
            {
                return (int)Cap_Channel1_Obj.Int64Value;
            }
        }
        public InAnalogPort Cap_Channel2_Obj { get; private set; }
        public int Cap_Channel2
        {
            get
            {
                return (int)Cap_Channel2_Obj.Int64Value;
            }
        }
        public InAnalogPort Status_Obj { get; private set; }
        public int Status
        {
            get
            {
                // Status narrows the same way as the other inputs, with no offline check, unlike
                // AVC.
                return (int)Status_Obj.Int64Value;
            }
        }
        #endregion

        #region Analog port

        /// <summary>
        /// Only reads depend on Online: while offline the getter returns 0 without touching
        /// AVC_Obj, but the setter still writes the port.
        /// </summary>
        public double AVC
        {
            get { if (!Online)return 0; return AVC_Obj.DoubleValue; }
            set { AVC_Obj.DoubleValue = value; }
        }

        /// <summary>
        /// Unlike the input ports, this port object has a public setter, so outside code can
        /// replace it.
        /// </summary>
        public OutAnalogPort AVC_Obj { get; set; }
        public ushort AVC_Raw
        {
            get
            {
                if (!Online)
                    return 0;
                // The ushort cast keeps the low 16 bits: 70000 reads as 4464 (70000 − 65536), and
                // −1 reads as 65535.
                return (ushort)AVC_Obj.Int64Value;
            }
            set
            {
                // A ushort widens to long without loss, so values written here always fall in the
                // range 0 to 65535.
                AVC_Obj.Int64Value = value;
            }
        }
        #endregion

        #region 打开或关闭手轮
        public bool Handwheel_None
        {
            // True only when the axis number reads exactly 0. Any other value gives false,
            // including a negative one or one whose low 32 bits are non-zero.
            get { return Handwheel_AxisNo == 0; }
        }
        #endregion

    }
}
