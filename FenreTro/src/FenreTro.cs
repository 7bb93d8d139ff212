/*
 * Exposes one controller on a PhoenixBus as typed properties: thirty-three analog inputs and
 * fifteen analog outputs, each given a signed 16-bit or unsigned 16-bit range. The constructor
 * creates every port object once, and each property then reads or writes that port's Int64Value,
 * narrowing it to Int32 or UInt32 on the way out. Input getters pass the port value through
 * unconditionally. Output getters first check the inherited Online flag and report 0 while it is
 * false, but output setters hand the value to the port either way.
 */
using System;

namespace Bravevia.MotionControl
{
    /// <summary>
    /// Every property here is declared with new, so it hides a member of the same name in
    /// Controller. Code holding a Controller reference gets the base member, while code holding a
    /// FenreTro reference gets these typed versions.
    /// </summary>
    public class FenreTro : Controller
    {
        /// <summary>
        /// Passes false as the fourth base argument and then builds all port objects, so the ports
        /// exist before any property can be read. The third and fourth arguments of each port
        /// follow one pattern: the fourth is twice the third (index 5 gives 10, index 32 gives 64),
        /// matching the fifth argument of 2 given to every port.
        /// </summary>
        public FenreTro(PhoenixBus bus, string name, int CtrlNum)
            : base(bus, name, CtrlNum, false)
        {
            // In00, In11, In12 and In19 are the only signed inputs: true with the Int16 range from
            // -32768 to 32767 and trailing arguments 0, 0. Their properties below return Int32 to
            // keep the sign.
            In00_Obj = new InAnalogPort(this, "In00_Obj", 0, 0, 2, true, Int16.MinValue, Int16.MaxValue, 0, 0);
            // Unsigned inputs pass false with the UInt16 range from 0 to 65535 and trailing
            // arguments 0 and 65535. Their properties return UInt32.
            In01_Obj = new InAnalogPort(this, "In01_Obj", 1, 2, 2, false, UInt16.MinValue, UInt16.MaxValue, 0, UInt16.MaxValue);
            In02_Obj = new InAnalogPort(this, "In02_Obj", 2, 4, 2, false, UInt16.MinValue, UInt16.MaxValue, 0, UInt16.MaxValue);
            In03_Obj = new InAnalogPort(this, "In03_Obj", 3, 6, 2, false, UInt16.MinValue, UInt16.MaxValue, 0, UInt16.MaxValue);
            In04_Obj = new InAnalogPort(this, "In04_Obj", 4, 8, 2, false, UInt16.MinValue, UInt16.MaxValue, 0, UInt16.MaxValue);
            In05_Obj = new InAnalogPort(this, "In05_Obj", 5, 10, 2, false, UInt16.MinValue, UInt16.MaxValue, 0, UInt16.MaxValue);
            In06_Obj = new InAnalogPort(this, "In06_Obj", 6, 12, 2, false, UInt16.MinValue, UInt16.MaxValue, 0, UInt16.MaxValue);
            In07_Obj = new InAnalogPort(this, "In07_Obj", 7, 14, 2, false, UInt16.MinValue, UInt16.MaxValue, 0, UInt16.MaxValue);
            In08_Obj = new InAnalogPort(this, "In08_Obj", 8, 16, 2, false, UInt16.MinValue, UInt16.MaxValue, 0, UInt16.MaxValue);
            In09_Obj = new InAnalogPort(this, "In09_Obj", 9, 18, 2, false, UInt16.MinValue, UInt16.MaxValue, 0, UInt16.MaxValue);
            In10_Obj = new InAnalogPort(this, "In10_Obj", 10, 20, 2, false, UInt16.MinValue, UInt16.MaxValue, 0, UInt16.MaxValue);
            // In11 and In12 sit side by side as signed ports in an otherwise unsigned run, so
            // changing their sign flag also requires changing the Int32 return type of their
            // properties.
            In11_Obj = new InAnalogPort(this, "In11_Obj", 11, 22, 2, true, Int16.MinValue, Int16.MaxValue, 0, 0);
            In12_Obj = new InAnalogPort(this, "In12_Obj", 12, 24, 2, true, Int16.MinValue, Int16.MaxValue, 0, 0);

            // In13 through In32 continue the same layout after the signed pair, with In19 as the
            // only signed port among them.
            In13_Obj = new InAnalogPort(this, "In13_Obj", 13, 26, 2, false, UInt16.MinValue, UInt16.MaxValue, 0, UInt16.MaxValue);
            In14_Obj = new InAnalogPort(this, "In14_Obj", 14, 28, 2, false, UInt16.MinValue, UInt16.MaxValue, 0, UInt16.MaxValue);
            In15_Obj = new InAnalogPort(this, "In15_Obj", 15, 30, 2, false, UInt16.MinValue, UInt16.MaxValue, 0, UInt16.MaxValue);
            In16_Obj = new InAnalogPort(this, "In16_Obj", 16, 32, 2, false, UInt16.MinValue, UInt16.MaxValue, 0, UInt16.MaxValue);
            In17_Obj = new InAnalogPort(this, "In17_Obj", 17, 34, 2, false, UInt16.MinValue, UInt16.MaxValue, 0, UInt16.MaxValue);
            In18_Obj = new InAnalogPort(this, "In18_Obj", 18, 36, 2, false, UInt16.MinValue, UInt16.MaxValue, 0, UInt16.MaxValue);
            // Signed like In00, so the In19 property casts to Int32 rather than UInt32.
            In19_Obj = new InAnalogPort(this, "In19_Obj", 19, 38, 2, true, Int16.MinValue, Int16.MaxValue, 0, 0);
            In20_Obj = new InAnalogPort(this, "In20_Obj", 20, 40, 2, false, UInt16.MinValue, UInt16.MaxValue, 0, UInt16.MaxValue);
            In21_Obj = new InAnalogPort(this, "In21_Obj", 21, 42, 2, false, UInt16.MinValue, UInt16.MaxValue, 0, UInt16.MaxValue);
            In22_Obj = new InAnalogPort(this, "In22_Obj", 22, 44, 2, false, UInt16.MinValue, UInt16.MaxValue, 0, UInt16.MaxValue);
            In23_Obj = new InAnalogPort(this, "In23_Obj", 23, 46, 2, false, UInt16.MinValue, UInt16.MaxValue, 0, UInt16.MaxValue);
            In24_Obj = new InAnalogPort(this, "In24_Obj", 24, 48, 2, false, UInt16.MinValue, UInt16.MaxValue, 0, UInt16.MaxValue);
            In25_Obj = new InAnalogPort(this, "In25_Obj", 25, 50, 2, false, UInt16.MinValue, UInt16.MaxValue, 0, UInt16.MaxValue);
            In26_Obj = new InAnalogPort(this, "In26_Obj", 26, 52, 2, false, UInt16.MinValue, UInt16.MaxValue, 0, UInt16.MaxValue);
            In27_Obj = new InAnalogPort(this, "In27_Obj", 27, 54, 2, false, UInt16.MinValue, UInt16.MaxValue, 0, UInt16.MaxValue);
            In28_Obj = new InAnalogPort(this, "In28_Obj", 28, 56, 2, false, UInt16.MinValue, UInt16.MaxValue, 0, UInt16.MaxValue);
            In29_Obj = new InAnalogPort(this, "In29_Obj", 29, 58, 2, false, UInt16.MinValue, UInt16.MaxValue, 0, UInt16.MaxValue);
            In30_Obj = new InAnalogPort(this, "In30_Obj", 30, 60, 2, false, UInt16.MinValue, UInt16.MaxValue, 0, UInt16.MaxValue);
            In31_Obj = new InAnalogPort(this, "In31_Obj", 31, 62, 2, false, UInt16.MinValue, UInt16.MaxValue, 0, UInt16.MaxValue);
            In32_Obj = new InAnalogPort(this, "In32_Obj", 32, 64, 2, false, UInt16.MinValue, UInt16.MaxValue, 0, UInt16.MaxValue);

            // Only Out00 and Out03 are signed outputs. Their properties take and return Int32, and
            // the other thirteen outputs use UInt32.
            Out00_Obj = new OutAnalogPort(this, "Out00_Obj", 0, 0, 2, true, Int16.MinValue, Int16.MaxValue, 0, 0);
            // The output layout mirrors the inputs: the fourth argument is twice the index,
            // running from 0 for Out00 to 28 for Out14.
            Out01_Obj = new OutAnalogPort(this, "Out01_Obj", 1, 2, 2, false, UInt16.MinValue, UInt16.MaxValue, 0, UInt16.MaxValue);
            Out02_Obj = new OutAnalogPort(this, "Out02_Obj", 2, 4, 2, false, UInt16.MinValue, UInt16.MaxValue, 0, UInt16.MaxValue);
            // Out03 is the second signed output. Its Int16 range and true flag pair with the Int32
            // type of the Out03 property.
            Out03_Obj = new OutAnalogPort(this, "Out03_Obj", 3, 6, 2, true, Int16.MinValue, Int16.MaxValue, 0, 0);
            Out04_Obj = new OutAnalogPort(this, "Out04_Obj", 4, 8, 2, false, UInt16.MinValue, UInt16.MaxValue, 0, UInt16.MaxValue);
            Out05_Obj = new OutAnalogPort(this, "Out05_Obj", 5, 10, 2, false, UInt16.MinValue, UInt16.MaxValue, 0, UInt16.MaxValue);
            Out06_Obj = new OutAnalogPort(this, "Out06_Obj", 6, 12, 2, false, UInt16.MinValue, UInt16.MaxValue, 0, UInt16.MaxValue);
            Out07_Obj = new OutAnalogPort(this, "Out07_Obj", 7, 14, 2, false, UInt16.MinValue, UInt16.MaxValue, 0, UInt16.MaxValue);
            Out08_Obj = new OutAnalogPort(this, "Out08_Obj", 8, 16, 2, false, UInt16.MinValue, UInt16.MaxValue, 0, UInt16.MaxValue);
            Out09_Obj = new OutAnalogPort(this, "Out09_Obj", 9, 18, 2, false, UInt16.MinValue, UInt16.MaxValue, 0, UInt16.MaxValue);
            Out10_Obj = new OutAnalogPort(this, "Out10_Obj", 10, 20, 2, false, UInt16.MinValue, UInt16.MaxValue, 0, UInt16.MaxValue);
            Out11_Obj = new OutAnalogPort(this, "Out11_Obj", 11, 22, 2, false, UInt16.MinValue, UInt16.MaxValue, 0, UInt16.MaxValue);
            Out12_Obj = new OutAnalogPort(this, "Out12_Obj", 12, 24, 2, false, UInt16.MinValue, UInt16.MaxValue, 0, UInt16.MaxValue);
            Out13_Obj = new OutAnalogPort(this, "Out13_Obj", 13, 26, 2, false, UInt16.MinValue, UInt16.MaxValue, 0, UInt16.MaxValue);
            Out14_Obj = new OutAnalogPort(this, "Out14_Obj", 14, 28, 2, false, UInt16.MinValue, UInt16.MaxValue, 0, UInt16.MaxValue);
        }

        /// <summary>
        /// Declared as int, which is the same type as the Int32 used by the other signed
        /// properties.
        /// </summary>
        public new int In00
        {
            get
            {
                // Narrows the port's 64-bit value to Int32. A value inside the Int16 range given
                // to this port, such as -1200, comes back unchanged as -1200.
                return (Int32)In00_Obj.Int64Value;
            }
        }

        /// <summary>
        /// Unsigned inputs follow one shape: read Int64Value and cast to UInt32, with no Online
        /// check, unlike the outputs.
        /// </summary>
        public new UInt32 In01
        {
            get
            {
                // A value inside this port's UInt16 range, such as 65535, fits UInt32 unchanged
                // and comes back as 65535.
                return (UInt32)In01_Obj.Int64Value;
            }
        }

        public new UInt32 In02
        {
            get
            {
                return (UInt32)In02_Obj.Int64Value;
            }
        }

        public new UInt32 In03
        {
            get
            {
                return (UInt32)In03_Obj.Int64Value;
            }
        }

        public new UInt32 In04
        {
            get
            {
                return (UInt32)In04_Obj.Int64Value;
            }
        }

        public new UInt32 In05
        {
            get
            {
                return (UInt32)In05_Obj.Int64Value;
            }
        }

        public new UInt32 In06
        {
            get
            {
                return (UInt32)In06_Obj.Int64Value;
            }
        }

        public new UInt32 In07
        {
            get
            {
                return (UInt32)In07_Obj.Int64Value;
            }
        }

        public new UInt32 In08
        {
            get
            {
                return (UInt32)In08_Obj.Int64Value;
            }
        }

        public new UInt32 In09
        {
            get
            {
                return (UInt32)In09_Obj.Int64Value;
            }
        }

        public new UInt32 In10
        {
            get
            {
                return (UInt32)In10_Obj.Int64Value;
            }
        }

        /// <summary>
        /// Signed input: the Int32 return type matches the true flag and Int16 range given to
        /// In11_Obj.
        /// </summary>
        public new Int32 In11
        {
            get
            {
                // The cast keeps negative readings negative, so -1 comes back as -1 rather than a
                // large unsigned number.
                return (Int32)In11_Obj.Int64Value;
            }
        }

        public new Int32 In12
        {
            get
            {
                return (Int32)In12_Obj.Int64Value;
            }
        }

        public new UInt32 In13
        {
            get
            {
                return (UInt32)In13_Obj.Int64Value;
            }
        }

        public new UInt32 In14
        {
            get
            {
                return (UInt32)In14_Obj.Int64Value;
            }
        }

        public new UInt32 In15
        {
            get
            {
                return (UInt32)In15_Obj.Int64Value;
            }
        }

        public new UInt32 In16
        {
            get
            {
                return (UInt32)In16_Obj.Int64Value;
            }
        }

        public new UInt32 In17
        {
            get
            {
                return (UInt32)In17_Obj.Int64Value;
            }
        }

        public new UInt32 In18
        {
            get
            {
                return (UInt32)In18_Obj.Int64Value;
            }
        }

        /// <summary>
        /// Signed input among unsigned neighbours, with the same Int32 cast as In00, In11 and In12.
        /// </summary>
        public new Int32 In19
        {
            get
            {
                return (Int32)In19_Obj.Int64Value;
            }
        }

        public new UInt32 In20
        {
            get
            {
                return (UInt32)In20_Obj.Int64Value;
            }
        }

        public new UInt32 In21
        {
            get
            {
                return (UInt32)In21_Obj.Int64Value;
            }
        }

        public new UInt32 In22
        {
            get
            {
                return (UInt32)In22_Obj.Int64Value;
            }
        }

        public new UInt32 In23
        {
            get
            {
                return (UInt32)In23_Obj.Int64Value;
            }
        }

        public new UInt32 In24
        {
            get
            {
                return (UInt32)In24_Obj.Int64Value;
            }
        }

        public new UInt32 In25
        {
            get
            {
                return (UInt32)In25_Obj.Int64Value;
            }
        }

        public new UInt32 In26
        {
            get
            {
                return (UInt32)In26_Obj.Int64Value;
            }
        }


        public new UInt32 In27
        {
            get
            {
                return (UInt32)In27_Obj.Int64Value;
            }
        }

        public new UInt32 In28
        {
            get
            {
                return (UInt32)In28_Obj.Int64Value;
            }
        }


        public new UInt32 In29
        {
            get
            {
                return (UInt32)In29_Obj.Int64Value;
            }
        }


        public new UInt32 In30
        {
            get
            {
                return (UInt32)In30_Obj.Int64Value;
            }
        }

        public new UInt32 In31
        {
            get
            {
                return (UInt32)In31_Obj.Int64Value;
            }
        }

        /// <summary>
        /// Last input property. Its port uses 64 as the fourth argument, the highest among the
        /// inputs.
        /// </summary>
        public new UInt32 In32
        {
            get
            {
                return (UInt32)In32_Obj.Int64Value;
            }
        }
        /// <summary>
        /// Output properties pair a getter gated by Online with a setter that is not gated.
        /// </summary>
        public new int Out00
        {
            get
            {
                // While the controller is not Online, reading any output yields 0, whatever the
                // port currently holds. A caller cannot tell this 0 apart from a real zero without
                // checking Online itself.
                if (!Online)
                    return 0;

                // Online path: narrows the port's 64-bit value to Int32, so a signed value such as
                // -500 is returned as -500.
                return (Int32)Out00_Obj.Int64Value;
            }

            set
            {
                // Widens the int to the port's 64-bit Int64Value with no range check and no Online
                // check in this setter. Whether a value outside -32768 to 32767 is limited depends
                // on the port object.
                Out00_Obj.Int64Value = value;
            }
        }

        /// <summary>
        /// Unsigned output with the same gated read and ungated write as Out00, typed UInt32.
        /// </summary>
        public new UInt32 Out01
        {
            get
            {
                // Offline reads return 0, the same as the other outputs.
                if (!Online)
                    return 0;

                return (UInt32)Out01_Obj.Int64Value;
            }

            // A UInt32 widens to Int64 without loss, so even 4294967295 reaches the port as that
            // positive number. Limiting to the 0 to 65535 range given at construction, if any,
            // happens in the port object.
            set
            {
                Out01_Obj.Int64Value = value;
            }
        }

        public new UInt32 Out02
        {
            get
            {
                if (!Online)
                    return 0;

                return (UInt32)Out02_Obj.Int64Value;
            }

            set
            {
                Out02_Obj.Int64Value = value;
            }
        }

        /// <summary>
        /// Signed output typed Int32, matching the true flag and Int16 range of Out03_Obj.
        /// </summary>
        public new Int32 Out03
        {
            get
            {
                if (!Online)
                    return 0;

                return (Int32)Out03_Obj.Int64Value;
            }

            set
            {

                // Writes the signed value through even when the controller is offline. A later
                // read only shows it back once Online is true.
                Out03_Obj.Int64Value = value;
            }
        }

        /// <summary>
        /// Unsigned outputs Out04 to Out14 repeat the Out01 pattern unchanged apart from the port
        /// they use.
        /// </summary>
        public new UInt32 Out04
        {
            get
            {
                if (!Online)
                    return 0;

                return (UInt32)Out04_Obj.Int64Value;
            }

            set
            {
                Out04_Obj.Int64Value = value;
            }
        }

        public new UInt32 Out05
        {
            get
            {
                if (!Online)
                    return 0;

                return (UInt32)Out05_Obj.Int64Value;
            }

            set
            {
                Out05_Obj.Int64Value = value;
            }
        }

        public new UInt32 Out06
        {
            get
            {
                if (!Online)
                    return 0;

                return (UInt32)Out06_Obj.Int64Value;
            }

            set
            {
                Out06_Obj.Int64Value = value;
            }
        }

        public new UInt32 Out07
        {
            get
            {
                if (!Online)
                    return 0;

                return (UInt32)Out07_Obj.Int64Value;
            }

            set
            {
                Out07_Obj.Int64Value = value;
            }
        }

        public new UInt32 Out08
        {
            get
            {
                if (!Online)
                    return 0;

                return (UInt32)Out08_Obj.Int64Value;
            }

            set
            {
                Out08_Obj.Int64Value = value;
            }
        }

        public new UInt32 Out09
        {
            get
            {
                if (!Online)
                    return 0;

                return (UInt32)Out09_Obj.Int64Value;
            }

            set
            {
                Out09_Obj.Int64Value = value;
            }
        }

        public new UInt32 Out10
        {
            get
            {
                if (!Online)
                    return 0;

                return (UInt32)Out10_Obj.Int64Value;
            }

            set
            {
                Out10_Obj.Int64Value = value;
            }
        }

        public new UInt32 Out11
        {
            get
            {
                if (!Online)
                    return 0;

                return (UInt32)Out11_Obj.Int64Value;
            }

            set
            {
                Out11_Obj.Int64Value = value;
            }
        }

        public new UInt32 Out12
        {
            get
            {
                if (!Online)
                    return 0;

                return (UInt32)Out12_Obj.Int64Value;
            }

            set
            {
                Out12_Obj.Int64Value = value;
            }
        }


        /// <summary>
        /// Same gated read and ungated write as the other unsigned outputs, backed by Out13_Obj.
        /// </summary>
        public new UInt32 Out13
        {
            get
            {
                if (!Online)
                    return 0;

                return (UInt32)Out13_Obj.Int64Value;
            }

            set
            {
                Out13_Obj.Int64Value = value;
            }
        }


        /// <summary>
        /// Last output property. Its port uses 28 as the fourth argument, the highest among the
        /// outputs.
        /// </summary>
        public new UInt32 Out14
        {
            get
            {
                if (!Online)
                    return 0;

                return (UInt32)Out14_Obj.Int64Value;
            }

            set
            {
                // Like every setter here, this assignment is the only step, so any validation or
                // bus transfer of the value is left to the port object.
                Out14_Obj.Int64Value = value;
            }
        }
    }
}
