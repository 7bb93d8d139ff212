/*
 * Exposes a 32-input standard IO board as a Controller subclass with one InBitPort per input, X00
 * through X31, bound to consecutive slots 16 to 47. The unsafe constructor creates every port
 * object and hands each a pointer into the inherited m_pInPortAttributes block at its own slot;
 * each public X bool property then just reads its port object's Value. Callers that work by name
 * go through reflection. GetBitPort appends _Obj to a short name, SetPortEmulate expects the full
 * _Obj property name, and GetPortOffset takes a short X or Y name and looks up its _Obj form in
 * the PortOffset table. Lookup and cast failures surface as a plain Exception carrying the port
 * name and the inner message.
 */
#define TRACE
using System;
using System.Collections.Generic;

namespace Bravevia.MotionControl
{
    /// <summary>
    /// The string arguments repeat this class's name, an assembly file name and the
    /// namespace-qualified type name, followed by a Chinese and an English label that both mean
    /// standard IO board.
    /// </summary>
    [ControllerSubClass("EX36A", "EX36A.dll", "Bravevia.MotionControl.EX36A", Device.ControllerType.STANDARDIO, "标准IO板", "Standard IO", false)]
    public class EX36A : Controller
    {
        private const string INMAP_CIPHER = "......";
        private const string OUTMAP_CIPHER = "..";
        #region public override method/property

        /// <summary>
        /// unsafe is needed only for the pointer arithmetic on m_pInPortAttributes. The base is
        /// built first, so that pointer is already set when the ports are created. Input Xnn lands
        /// at slot 16 + nn; for example X05 gets 21 for both numeric arguments and for its
        /// attribute pointer.
        /// </summary>
        public unsafe EX36A (PhoenixBus bus, string name, int CtrlNum)
            : base (bus, name, CtrlNum, false)
        {
            // construct IO port
            X00_Obj = new InBitPort(this, "X00_Obj", -1, 16,16, this.m_pInPortAttributes + 16);
            X01_Obj = new InBitPort(this, "X01_Obj", -1, 17,17, this.m_pInPortAttributes + 17);
            X02_Obj = new InBitPort(this, "X02_Obj", -1, 18,18, this.m_pInPortAttributes + 18);
            X03_Obj = new InBitPort(this, "X03_Obj", -1, 19,19, this.m_pInPortAttributes + 19);
            X04_Obj = new InBitPort(this, "X04_Obj", -1, 20,20, this.m_pInPortAttributes + 20);
            X05_Obj = new InBitPort(this, "X05_Obj", -1, 21,21, this.m_pInPortAttributes + 21);
            X06_Obj = new InBitPort(this, "X06_Obj", -1, 22,22, this.m_pInPortAttributes + 22);
            X07_Obj = new InBitPort(this, "X07_Obj", -1, 23,23, this.m_pInPortAttributes + 23);
            X08_Obj = new InBitPort(this, "X08_Obj", -1, 24,24, this.m_pInPortAttributes + 24);
            X09_Obj = new InBitPort(this, "X09_Obj", -1, 25,25, this.m_pInPortAttributes + 25);
            X10_Obj = new InBitPort(this, "X10_Obj", -1, 26,26, this.m_pInPortAttributes + 26);
            X11_Obj = new InBitPort(this, "X11_Obj", -1, 27,27, this.m_pInPortAttributes + 27);
            X12_Obj = new InBitPort(this, "X12_Obj", -1, 28,28, this.m_pInPortAttributes + 28);
            X13_Obj = new InBitPort(this, "X13_Obj", -1, 29,29, this.m_pInPortAttributes + 29);
            X14_Obj = new InBitPort(this, "X14_Obj", -1, 30,30, this.m_pInPortAttributes + 30);
            X15_Obj = new InBitPort(this, "X15_Obj", -1, 31,31, this.m_pInPortAttributes + 31);
            // X16 is the first input whose slot, 32, is past the first 16 inputs. The mapping
            // stays 16 + nn with no gap.
            X16_Obj = new InBitPort(this, "X16_Obj", -1, 32,32, this.m_pInPortAttributes + 32);
            X17_Obj = new InBitPort(this, "X17_Obj", -1, 33,33, this.m_pInPortAttributes + 33);
            X18_Obj = new InBitPort(this, "X18_Obj", -1, 34,34, this.m_pInPortAttributes + 34);
            X19_Obj = new InBitPort(this, "X19_Obj", -1, 35,35, this.m_pInPortAttributes + 35);
            X20_Obj = new InBitPort(this, "X20_Obj", -1, 36,36, this.m_pInPortAttributes + 36);
            X21_Obj = new InBitPort(this, "X21_Obj", -1, 37,37, this.m_pInPortAttributes + 37);
            X22_Obj = new InBitPort(this, "X22_Obj", -1, 38,38, this.m_pInPortAttributes + 38);
            X23_Obj = new InBitPort(this, "X23_Obj", -1, 39,39, this.m_pInPortAttributes + 39);
            X24_Obj = new InBitPort(this, "X24_Obj", -1, 40,40, this.m_pInPortAttributes + 40);
            X25_Obj = new InBitPort(this, "X25_Obj", -1, 41,41, this.m_pInPortAttributes + 41);
            X26_Obj = new InBitPort(this, "X26_Obj", -1, 42,42, this.m_pInPortAttributes + 42);
            X27_Obj = new InBitPort(this, "X27_Obj", -1, 43,43, this.m_pInPortAttributes + 43);
            X28_Obj = new InBitPort(this, "X28_Obj", -1, 44,44, this.m_pInPortAttributes + 44);
            X29_Obj = new InBitPort(this, "X29_Obj", -1, 45,45, this.m_pInPortAttributes + 45);
            X30_Obj = new InBitPort(this, "X30_Obj", -1, 46,46, this.m_pInPortAttributes + 46);
            // X31 takes slot 47, the last one used; no Y output ports are created here.
            X31_Obj = new InBitPort(this, "X31_Obj", -1, 47,47, this.m_pInPortAttributes + 47);


        }

        /// <summary>
        /// Returns -1 unless portName is a public property of this object and starts with X or Y.
        /// For a match it returns the PortOffset entry stored under portName + "_Obj". Example:
        /// "X05" passes the property check through the bool X05, becomes "X05_Obj", and returns
        /// whatever offset that key holds. The match is case-sensitive, and a null name throws from
        /// GetProperty.
        /// </summary>
        public override int GetPortOffset (string portName)
        {
            // Reflection guards against arbitrary strings. "Y00" has no property on this class, so
            // it returns -1 before the prefix test.
            if (this.GetType ().GetProperty (portName) == null)
                return -1;

            if (    portName.StartsWith ("X")
                || portName.StartsWith ("Y") )
            {
                // Callers pass the short bool name, so the _Obj suffix is added here. Passing
                // "X05_Obj" instead would look up "X05_Obj_Obj".
                string ObjPortName = portName + "_Obj";
                if (this.PortOffset.ContainsKey (ObjPortName))
                    return this.PortOffset[ObjPortName];
            }

            // Also reached when the property exists but has no X/Y prefix, or when the _Obj key is
            // absent from PortOffset.
            return -1;
        }

        /// <summary>
        /// Built lazily on first read of PortPrefixBases and then shared by all instances, since it
        /// is static.
        /// </summary>
        private static Dictionary<string, int> portPrefixBases = null;
        /// <summary>
        /// Maps each port-name prefix to a base slot number.
        /// </summary>
        private static Dictionary<string, int> PortPrefixBases
        {
            get
            {
                if (portPrefixBases == null)
                {
                    portPrefixBases = new Dictionary<string, int>();
                    // 16 matches the slot of X00 in the constructor, so X index nn corresponds to
                    // 16 + nn.
                    portPrefixBases.Add("X", 16);
                    // -1 marks the Y prefix as having no base; this class declares no Y ports.
                    portPrefixBases.Add("Y", -1);
                }

                return portPrefixBases;
            }
        }


        /// <summary>
        /// port must be the full property name of a BitPort-typed property, such as "X05_Obj". A
        /// short name like "X05" resolves to the bool property and fails the cast. An unknown name
        /// makes GetProperty return null and the call throw. Both errors are rewrapped below.
        /// </summary>
        public override void SetPortEmulate (string port, EMULATE_STATE emulate)
        {
            try
            {
                // GetValue returns the port object itself, so setting Emulate changes the live
                // port that the X bool property reads.
                BitPort ctrl_port = (BitPort)this.GetType().GetProperty(port).GetValue(this, null);
                
                // NONE clears the setting to null. ON sets true, and every other state
                // sets false.
                if (emulate == EMULATE_STATE.NONE)
                    ctrl_port.Emulate = null;
                else
                    ctrl_port.Emulate = (emulate == EMULATE_STATE.ON);
                
            }
            catch (Exception e)
            {
                // Wraps any failure in a new Exception whose message is "设置" (set), the port name,
                // "失败，" (failed) and the inner message. Only the message text is carried; the
                // original exception is not attached as InnerException.
                throw new Exception("设置" + port + "失败，" + e.Message);
            }
        }

        /// <summary>
        /// Unlike SetPortEmulate, this takes the short name and appends _Obj, so "X05" returns
        /// X05_Obj. Passing "X05_Obj" looks for "X05_Obj_Obj", gets null from GetProperty and
        /// throws.
        /// </summary>
        public override BitPort GetBitPort(string port)
        {
            try
            {
                // The cast returns the InBitPort typed as its BitPort base, so callers can use the
                // same interface for any port kind.
                return (BitPort)this.GetType().GetProperty(port + "_Obj").GetValue(this, null);
            }
            catch (Exception e)
            {
                // The message reuses the "set … failed" wording even though this method only
                // reads. As above, only the message text survives.
                throw new Exception("设置" + port + "失败，" + e.Message);
            }
        }
        #endregion

        #region 标准IO 输入 32

        // 输入口 32
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X00_Obj
        {
            // Assigned once in the constructor and exposed through reflection by name; the private
            // setter keeps outside code from replacing the port object.
            get;
            private set;
        }
        /// <summary>
        /// Reads the port object's current Value on every access rather than caching it, so
        /// emulation set through SetPortEmulate is seen by this property.
        /// </summary>
        public bool X00
        {
            get
            {
                return this.X00_Obj.Value;
            }
            // The empty private setter discards any value, so X00 is effectively read-only even
            // inside this class.
            private set
            { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X01_Obj
        {
            get;
            private set;
        }
        public bool X01
        {
            get
            {
                return this.X01_Obj.Value;
            }
            private set
            { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X02_Obj
        {
            get;
            private set;
        }
        public bool X02
        {
            get
            {
                return this.X02_Obj.Value;
            }
            private set
            { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X03_Obj
        {
            get;
            private set;
        }
        public bool X03
        {
            get
            {
                return this.X03_Obj.Value;
            }
            private set
            { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X04_Obj
        {
            get;
            private set;
        }
        public bool X04
        {
            get
            {
                return this.X04_Obj.Value;
            }
            private set
            { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X05_Obj
        {
            get;
            private set;
        }
        public bool X05
        {
            get
            {
                return this.X05_Obj.Value;
            }
            private set
            { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X06_Obj
        {
            get;
            private set;
        }
        public bool X06
        {
            get
            {
                return this.X06_Obj.Value;
            }
            private set
            { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X07_Obj
        {
            get;
            private set;
        }
        public bool X07
        {
            get
            {
                return this.X07_Obj.Value;
            }
            private set
            { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X08_Obj
        {
            get;
            private set;
        }
        public bool X08
        {
            get
            {
                return this.X08_Obj.Value;
            }
            private set
            { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X09_Obj
        {
            get;
            private set;
        }
        public bool X09
        {
            get
            {
                return this.X09_Obj.Value;
            }
            private set
            { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X10_Obj
        {
            get;
            private set;
        }
        public bool X10
        {
            get
            {
                return this.X10_Obj.Value;
            }
            private set
            { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X11_Obj
        {
            get;
            private set;
        }
        public bool X11
        {
            get
            {
                return this.X11_Obj.Value;
            }
            private set
            { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X12_Obj
        {
            get;
            private set;
        }
        public bool X12
        {
            get
            {
                return this.X12_Obj.Value;
            }
            private set
            { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X13_Obj
        {
            get;
            private set;
        }
        public bool X13
        {
            get
            {
                return this.X13_Obj.Value;
            }
            private set
            { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X14_Obj
        {
            get;
            private set;
        }
        public bool X14
        {
            get
            {
                return this.X14_Obj.Value;
            }
            private set
            { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X15_Obj
        {
            get;
            private set;
        }
        public bool X15
        {
            get
            {
                return this.X15_Obj.Value;
            }
            private set
            { }
        }

        /// <summary>
        /// Same pattern as every input: reflection reaches this port as "X16_Obj", and its slot is
        /// 32.
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X16_Obj
        {
            get;
            private set;
        }
        /// <summary>
        /// Read-only by effect, like X00: the getter forwards to X16_Obj.Value and the setter
        /// ignores writes.
        /// </summary>
        public bool X16
        {
            get
            {
                return this.X16_Obj.Value;
            }
            private set
            { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X17_Obj
        {
            get;
            private set;
        }
        public bool X17
        {
            get
            {
                return this.X17_Obj.Value;
            }
            private set
            { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X18_Obj
        {
            get;
            private set;
        }
        public bool X18
        {
            get
            {
                return this.X18_Obj.Value;
            }
            private set
            { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X19_Obj
        {
            get;
            private set;
        }
        public bool X19
        {
            get
            {
                return this.X19_Obj.Value;
            }
            private set
            { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X20_Obj
        {
            get;
            private set;
        }
        public bool X20
        {
            get
            {
                return this.X20_Obj.Value;
            }
            private set
            { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X21_Obj
        {
            get;
            private set;
        }
        public bool X21
        {
            get
            {
                return this.X21_Obj.Value;
            }
            private set
            { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X22_Obj
        {
            get;
            private set;
        }
        public bool X22
        {
            get
            {
                return this.X22_Obj.Value;
            }
            private set
            { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X23_Obj
        {
            get;
            private set;
        }
        public bool X23
        {
            get
            {
                return this.X23_Obj.Value;
            }
            private set
            { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X24_Obj
        {
            get;
            private set;
        }
        public bool X24
        {
            get
            {
                return this.X24_Obj.Value;
            }
            private set
            { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X25_Obj
        {
            get;
            private set;
        }
        public bool X25
        {
            get
            {
                return this.X25_Obj.Value;
            }
            private set
            { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X26_Obj
        {
            get;
            private set;
        }
        public bool X26
        {
            get
            {
                return this.X26_Obj.Value;
            }
            private set
            { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X27_Obj
        {
            get;
            private set;
        }
        public bool X27
        {
            get
            {
                return this.X27_Obj.Value;
            }
            private set
            { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X28_Obj
        {
            get;
            private set;
        }
        public bool X28
        {
            get
            {
                return this.X28_Obj.Value;
            }
            private set
            { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X29_Obj
        {
            get;
            private set;
        }
        public bool X29
        {
            get
            {
                return this.X29_Obj.Value;
            }
            private set
            { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X30_Obj
        {
            get;
            private set;
        }
        public bool X30
        {
            get
            {
                return this.X30_Obj.Value;
            }
            private set
            { }
        }

        /// <summary>
        /// The highest input, created at slot 47 in the constructor; GetPortOffset("X31") looks up
        /// "X31_Obj".
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X31_Obj
        {
            get;
            private set;
        }
        public bool X31
        {
            get
            {
                // The property would throw NullReferenceException only if X31_Obj were unset. The
                // constructor assigns it, so after construction this always reads the port's
                // Value.
                return this.X31_Obj.Value;
            }
            private set
            { }
        }


        #endregion
    }
}
