/*
 * Exposes the controller's numbered digital outputs, several analog inputs and one analog output
 * as plain bool, int, double and UInt16 properties, each delegating to a port object held in a
 * companion property with an "_Obj" suffix. Output wrappers read and write the port's Value, input
 * wrappers are read-only and narrow the port's Int64Value to int, and the AVC output has a scaled
 * double view and a raw 16-bit view of the same port. Every wrapper dereferences its port object,
 * so those objects must be assigned before any wrapper is used.
 */
using System;

namespace Bravevia.MotionControl
{
    public partial class LD21E_04 : Controller
    {
        public bool FOut15
        {
            // Both accessors go straight to the port object's Value through a BitPort view, so
            // FOut15_Obj must already hold a port or either accessor throws.
            get { return ((FOut15_Obj as BitPort).Value); }
            set { (FOut15_Obj as BitPort).Value = value; }
        }


        /// <summary>
        /// The port object has a public setter, so it can be swapped at any time; the FOut16
        /// wrapper below then reads and writes whichever object is current.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort FOut16_Obj
        {
            get;
            set;
        }

        public bool FOut16
        {
            get { return ((FOut16_Obj as BitPort).Value); }
            set { (FOut16_Obj as BitPort).Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort FOut17_Obj
        {
            get;
            set;
        }

        public bool FOut17
        {
            get { return ((FOut17_Obj as BitPort).Value); }
            set { (FOut17_Obj as BitPort).Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort FOut18_Obj
        {
            get;
            set;
        }

        public bool FOut18
        {
            get { return ((FOut18_Obj as BitPort).Value); }
            set { (FOut18_Obj as BitPort).Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort FOut19_Obj
        {
            get;
            set;
        }

        public bool FOut19
        {
            get { return ((FOut19_Obj as BitPort).Value); }
            set { (FOut19_Obj as BitPort).Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort FOut20_Obj
        {
            get;
            set;
        }

        public bool FOut20
        {
            get { return ((FOut20_Obj as BitPort).Value); }
            set { (FOut20_Obj as BitPort).Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort FOut21_Obj
        {
            get;
            set;
        }

        public bool FOut21
        {
            get { return ((FOut21_Obj as BitPort).Value); }
            set { (FOut21_Obj as BitPort).Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort FOut22_Obj
        {
            get;
            set;
        }

        public bool FOut22
        {
            get { return ((FOut22_Obj as BitPort).Value); }
            set { (FOut22_Obj as BitPort).Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort FOut23_Obj
        {
            get;
            set;
        }

        public bool FOut23
        {
            get { return ((FOut23_Obj as BitPort).Value); }
            set { (FOut23_Obj as BitPort).Value = value; }
        }



        /// <summary>
        /// Input port objects have private setters, so only this class assigns them, and their int
        /// wrappers have no setter at all.
        /// </summary>
        public InAnalogPort DrillStatus_Obj
        {
            get;
            private set;
        }
        public int DrillStatus
        {
            get
            {
                // The cast keeps only the low 32 bits in the default unchecked context, so an
                // Int64Value of 0x1_0000_0005 reads as 5; the same narrowing applies to every int
                // input wrapper below.
                return (int)this.DrillStatus_Obj.Int64Value;
            }
        } // end property


        public InAnalogPort Handwheel_PulseCount_Obj
        {
            get;
            private set;
        }
        public int Handwheel_PulseCount
        {
            get
            {
                return (int)this.Handwheel_PulseCount_Obj.Int64Value;
            }
        } // end property
        public InAnalogPort Handwheel_Ratio_Obj
        {
            get;
            private set;
        }
        public int Handwheel_Ratio
        {
            get
            {
                return (int)this.Handwheel_Ratio_Obj.Int64Value;
            }
        } // end property
        public InAnalogPort Handwheel_AxisNo_Obj
        {
            get;
            private set;
        }
        public int Handwheel_AxisNo
        {
            get
            {
                return (int)this.Handwheel_AxisNo_Obj.Int64Value;
            }
        } // end property


        public InAnalogPort Cap_Channel0_Obj
        {
            get;
            private set;
        }
        public int Cap_Channel0
        {
            get
            {
                return (int)this.Cap_Channel0_Obj.Int64Value;
            }
        } // end property

        public InAnalogPort Cap_Channel1_Obj
        {
            get;
            private set;
        }
        public int Cap_Channel1
        {
            get
            {
                return (int)this.Cap_Channel1_Obj.Int64Value;
            }
        } // end property
        public InAnalogPort Cap_Channel2_Obj
        {
            get;
            private set;
        }
        public int Cap_Channel2
        {
            get
            {
                return (int)this.Cap_Channel2_Obj.Int64Value;
            }
        } // end property



        public InAnalogPort Status_Obj
        {
            get;
            private set;
        }
        public int Status
        {
            get
            {
                return (int)this.Status_Obj.Int64Value;
            }
        } // end property


        public double AVC
        {
            get
            {
                // While the controller is offline the getter reports 0 instead of the port's
                // stored value.
                if (!this.Online) return 0;
                return (double)AVC_Obj.DoubleValue;
            }
            // The setter writes even while offline, so a value written then still reads back as 0
            // until Online is true.
            set { AVC_Obj.DoubleValue = value; }
        }

        public OutAnalogPort AVC_Obj { get; set; }

        /// <summary>
        /// This is a second view of the same AVC_Obj port, read and written through Int64Value
        /// rather than DoubleValue.
        /// </summary>
        public UInt16 AVC_Raw
        {
            get
            {
                if (!this.Online) return 0;
                // Narrowing to UInt16 keeps the low 16 bits, so an Int64Value of 70000 reads as
                // 4464 (70000 minus 65536); writing always widens losslessly.
                return (UInt16)AVC_Obj.Int64Value;
            }
            set { AVC_Obj.Int64Value = value; }
        }

        /// <summary>
        /// 摇轮是否都断开（摇轮轴选择 空位）
        /// </summary>
        public bool Handwheel_None
        {
            get
            {
                // Axis number 0 means no axis is selected; because the comparison uses the
                // narrowed int, an Int64Value of 0x1_0000_0000 also counts as none.
                return (this.Handwheel_AxisNo == 0);
            }
        } // end property 


    }
}
