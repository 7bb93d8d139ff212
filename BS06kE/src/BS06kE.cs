/*
 * Exposes one controller on a PhoenixBus as typed properties: sixteen status flags, twenty-nine
 * analog inputs and eight analog outputs. The constructor creates every port object once. Bus,
 * name and number go to the base constructor unchanged. After that, each property only forwards to
 * its port: flag getters return Value, input getters narrow Int64Value to Int32 or UInt32, and
 * output setters widen an Int32 into Int64Value. The layout numbers given to the port constructors
 * are the only place that port positions are defined, so properties and constructor lines have to
 * change together.
 */
using System;

namespace Bravevia.MotionControl
{
    public class BS06kE : Controller
    {
        /// <summary>
        /// Each sensor flag is a pair: the port object, which is assigned once in the constructor
        /// and can only be set inside the class, and a bool view of that object.
        /// </summary>
        public InBitPort SensorErr00_Obj { get; private set; }
        /// <summary>
        /// The getter calls SensorErr00_Obj.Value on every access. The empty private setter throws
        /// away any assignment, so the flag only reflects the port. The fifteen pairs below follow
        /// the same pattern.
        /// </summary>
        public bool SensorErr00 { get { return SensorErr00_Obj.Value; } private set { } }

        public InBitPort SensorErr01_Obj { get; private set; }
        public bool SensorErr01 { get { return SensorErr01_Obj.Value; } private set { } }

        public InBitPort SensorErr02_Obj { get; private set; }
        public bool SensorErr02 { get { return SensorErr02_Obj.Value; } private set { } }

        public InBitPort SensorErr03_Obj { get; private set; }
        public bool SensorErr03 { get { return SensorErr03_Obj.Value; } private set { } }

        public InBitPort SensorErr04_Obj { get; private set; }
        public bool SensorErr04 { get { return SensorErr04_Obj.Value; } private set { } }

        public InBitPort SensorErr05_Obj { get; private set; }
        public bool SensorErr05 { get { return SensorErr05_Obj.Value; } private set { } }

        public InBitPort SensorErr06_Obj { get; private set; }
        public bool SensorErr06 { get { return SensorErr06_Obj.Value; } private set { } }

        public InBitPort SensorErr07_Obj { get; private set; }
        public bool SensorErr07 { get { return SensorErr07_Obj.Value; } private set { } }

        public InBitPort SensorErr08_Obj { get; private set; }
        public bool SensorErr08 { get { return SensorErr08_Obj.Value; } private set { } }

        public InBitPort SensorErr09_Obj { get; private set; }
        public bool SensorErr09 { get { return SensorErr09_Obj.Value; } private set { } }

        public InBitPort SensorErr10_Obj { get; private set; }
        public bool SensorErr10 { get { return SensorErr10_Obj.Value; } private set { } }

        public InBitPort SensorErr11_Obj { get; private set; }
        public bool SensorErr11 { get { return SensorErr11_Obj.Value; } private set { } }

        public InBitPort SensorErr12_Obj { get; private set; }
        public bool SensorErr12 { get { return SensorErr12_Obj.Value; } private set { } }

        public InBitPort SensorErr13_Obj { get; private set; }
        public bool SensorErr13 { get { return SensorErr13_Obj.Value; } private set { } }

        public InBitPort SensorErr14_Obj { get; private set; }
        public bool SensorErr14 { get { return SensorErr14_Obj.Value; } private set { } }

        public InBitPort SensorErr15_Obj { get; private set; }
        public bool SensorErr15 { get { return SensorErr15_Obj.Value; } private set { } }

        /// <summary>
        /// In00 and In04 are the only inputs the constructor declares unsigned, with ranges
        /// 0..4294967295 and 0..65535, so they are exposed as UInt32. In00's upper bound is exactly
        /// UInt32.MaxValue, which an Int32 could not hold. Every signed input range fits Int32, up
        /// to In27 and In28 at -2147483648..2147483647.
        /// </summary>
        public UInt32 In00 { get { return (UInt32)In00_Obj.Int64Value; } }
        public Int32 In01 { get { return (Int32)In01_Obj.Int64Value; } }
        public Int32 In02 { get { return (Int32)In02_Obj.Int64Value; } }
        public Int32 In03 { get { return (Int32)In03_Obj.Int64Value; } }
        public UInt32 In04 { get { return (UInt32)In04_Obj.Int64Value; } }
        public Int32 In05 { get { return (Int32)In05_Obj.Int64Value; } }
        public Int32 In06 { get { return (Int32)In06_Obj.Int64Value; } }
        public Int32 In07 { get { return (Int32)In07_Obj.Int64Value; } }
        public Int32 In08 { get { return (Int32)In08_Obj.Int64Value; } }
        public Int32 In09 { get { return (Int32)In09_Obj.Int64Value; } }
        public Int32 In10 { get { return (Int32)In10_Obj.Int64Value; } }
        public Int32 In11 { get { return (Int32)In11_Obj.Int64Value; } }
        public Int32 In12 { get { return (Int32)In12_Obj.Int64Value; } }
        public Int32 In13 { get { return (Int32)In13_Obj.Int64Value; } }
        public Int32 In14 { get { return (Int32)In14_Obj.Int64Value; } }
        public Int32 In15 { get { return (Int32)In15_Obj.Int64Value; } }
        public Int32 In16 { get { return (Int32)In16_Obj.Int64Value; } }
        public Int32 In17 { get { return (Int32)In17_Obj.Int64Value; } }
        public Int32 In18 { get { return (Int32)In18_Obj.Int64Value; } }
        public Int32 In19 { get { return (Int32)In19_Obj.Int64Value; } }
        public Int32 In20 { get { return (Int32)In20_Obj.Int64Value; } }
        public Int32 In21 { get { return (Int32)In21_Obj.Int64Value; } }
        public Int32 In22 { get { return (Int32)In22_Obj.Int64Value; } }
        public Int32 In23 { get { return (Int32)In23_Obj.Int64Value; } }
        public Int32 In24 { get { return (Int32)In24_Obj.Int64Value; } }
        public Int32 In25 { get { return (Int32)In25_Obj.Int64Value; } }
        public Int32 In26 { get { return (Int32)In26_Obj.Int64Value; } }
        public Int32 In27 { get { return (Int32)In27_Obj.Int64Value; } }
        public Int32 In28 { get { return (Int32)In28_Obj.Int64Value; } }

        /// <summary>
        /// Output getters return 0 while Online is false. The setters write through whatever Online
        /// is, and the input getters above have no such check. An offline read therefore looks the
        /// same as a real zero.
        /// </summary>
        public Int32 Out00 { get { if (!Online) return 0; return (Int32)Out00_Obj.Int64Value; } set { Out00_Obj.Int64Value = value; } }
        public Int32 Out01 { get { if (!Online) return 0; return (Int32)Out01_Obj.Int64Value; } set { Out01_Obj.Int64Value = value; } }
        public Int32 Out02 { get { if (!Online) return 0; return (Int32)Out02_Obj.Int64Value; } set { Out02_Obj.Int64Value = value; } }
        public Int32 Out03 { get { if (!Online) return 0; return (Int32)Out03_Obj.Int64Value; } set { Out03_Obj.Int64Value = value; } }
        public Int32 Out04 { get { if (!Online) return 0; return (Int32)Out04_Obj.Int64Value; } set { Out04_Obj.Int64Value = value; } }
        public Int32 Out05 { get { if (!Online) return 0; return (Int32)Out05_Obj.Int64Value; } set { Out05_Obj.Int64Value = value; } }
        public Int32 Out06 { get { if (!Online) return 0; return (Int32)Out06_Obj.Int64Value; } set { Out06_Obj.Int64Value = value; } }
        public Int32 Out07 { get { if (!Online) return 0; return (Int32)Out07_Obj.Int64Value; } set { Out07_Obj.Int64Value = value; } }

        /// <summary>
        /// Marked unsafe because the flag ports receive pointers computed from m_pInPortAttributes.
        /// The false passed to the base constructor is fixed for this type.
        /// </summary>
        public unsafe BS06kE(PhoenixBus bus, string name, int CtrlNum) : base(bus, name, CtrlNum, false)
        {
            // Each flag port gets the same index twice: as its fifth argument, and as the offset
            // added to m_pInPortAttributes. Pointer arithmetic scales that offset by the element
            // size, so SensorErr05_Obj uses element 5. Both copies of the index must stay in step.
            // The two -1 arguments are the same for all sixteen ports.
            SensorErr00_Obj = new InBitPort(this, "SensorErr00_Obj", -1, -1, 0, m_pInPortAttributes + 0);
            SensorErr01_Obj = new InBitPort(this, "SensorErr01_Obj", -1, -1, 1, m_pInPortAttributes + 1);
            SensorErr02_Obj = new InBitPort(this, "SensorErr02_Obj", -1, -1, 2, m_pInPortAttributes + 2);
            SensorErr03_Obj = new InBitPort(this, "SensorErr03_Obj", -1, -1, 3, m_pInPortAttributes + 3);
            SensorErr04_Obj = new InBitPort(this, "SensorErr04_Obj", -1, -1, 4, m_pInPortAttributes + 4);
            SensorErr05_Obj = new InBitPort(this, "SensorErr05_Obj", -1, -1, 5, m_pInPortAttributes + 5);
            SensorErr06_Obj = new InBitPort(this, "SensorErr06_Obj", -1, -1, 6, m_pInPortAttributes + 6);
            SensorErr07_Obj = new InBitPort(this, "SensorErr07_Obj", -1, -1, 7, m_pInPortAttributes + 7);
            SensorErr08_Obj = new InBitPort(this, "SensorErr08_Obj", -1, -1, 8, m_pInPortAttributes + 8);
            SensorErr09_Obj = new InBitPort(this, "SensorErr09_Obj", -1, -1, 9, m_pInPortAttributes + 9);
            SensorErr10_Obj = new InBitPort(this, "SensorErr10_Obj", -1, -1, 10, m_pInPortAttributes + 10);
            SensorErr11_Obj = new InBitPort(this, "SensorErr11_Obj", -1, -1, 11, m_pInPortAttributes + 11);
            SensorErr12_Obj = new InBitPort(this, "SensorErr12_Obj", -1, -1, 12, m_pInPortAttributes + 12);
            SensorErr13_Obj = new InBitPort(this, "SensorErr13_Obj", -1, -1, 13, m_pInPortAttributes + 13);
            SensorErr14_Obj = new InBitPort(this, "SensorErr14_Obj", -1, -1, 14, m_pInPortAttributes + 14);
            SensorErr15_Obj = new InBitPort(this, "SensorErr15_Obj", -1, -1, 15, m_pInPortAttributes + 15);

            // For analog ports, the third argument is the port's index, and each port's fourth
            // argument equals the previous port's fourth plus fifth. The ports therefore follow
            // each other with no gaps or overlaps: In00 has 0 and 4, In01 has 4 and 4, In02 has 8
            // and 2, and In03 starts at 10. Changing one fifth argument means shifting every later
            // fourth argument.
            In00_Obj = new InAnalogPort(this, "In00_Obj", 0, 0, 4, false, 0, 4294967295, 0, 4.294967295E+09);
            In01_Obj = new InAnalogPort(this, "In01_Obj", 1, 4, 4, true, -32000, 32000, 0, 0);
            In02_Obj = new InAnalogPort(this, "In02_Obj", 2, 8, 2, true, -15000, 15000, 0, 0);
            In03_Obj = new InAnalogPort(this, "In03_Obj", 3, 10, 2, true, -32768, 32767, 0, 0);
            // The sixth argument is false only for In00 and In04, which matches their unsigned
            // ranges. For those two ports, the last argument repeats the maximum (written as the
            // double 4.294967295E+09 for In00). Every signed port passes 0 there.
            In04_Obj = new InAnalogPort(this, "In04_Obj", 4, 12, 2, false, 0, 65535, 0, 65535);
            In05_Obj = new InAnalogPort(this, "In05_Obj", 5, 14, 2, true, -4000, 11500, 0, 0);
            In06_Obj = new InAnalogPort(this, "In06_Obj", 6, 16, 2, true, -4000, 11500, 0, 0);
            In07_Obj = new InAnalogPort(this, "In07_Obj", 7, 18, 2, true, -4000, 11500, 0, 0);
            In08_Obj = new InAnalogPort(this, "In08_Obj", 8, 20, 2, true, -4000, 11500, 0, 0);
            In09_Obj = new InAnalogPort(this, "In09_Obj", 9, 22, 2, true, -4000, 11500, 0, 0);
            In10_Obj = new InAnalogPort(this, "In10_Obj", 10, 24, 2, true, -4000, 11500, 0, 0);
            In11_Obj = new InAnalogPort(this, "In11_Obj", 11, 26, 2, true, -4000, 11500, 0, 0);
            In12_Obj = new InAnalogPort(this, "In12_Obj", 12, 28, 2, true, -4000, 11500, 0, 0);
            // In13 through In20 have ranges that start at 0 or above, yet they are still declared
            // signed, so they are read back through Int32 like the other signed inputs.
            In13_Obj = new InAnalogPort(this, "In13_Obj", 13, 30, 2, true, 0, 50, 0, 0);
            In14_Obj = new InAnalogPort(this, "In14_Obj", 14, 32, 2, true, 0, 50, 0, 0);
            In15_Obj = new InAnalogPort(this, "In15_Obj", 15, 34, 2, true, 0, 500, 0, 0);
            In16_Obj = new InAnalogPort(this, "In16_Obj", 16, 36, 2, true, 0, 300, 0, 0);
            In17_Obj = new InAnalogPort(this, "In17_Obj", 17, 38, 2, true, -1800, 1800, 0, 0);
            In18_Obj = new InAnalogPort(this, "In18_Obj", 18, 40, 2, true, -1800, 1800, 0, 0);
            In19_Obj = new InAnalogPort(this, "In19_Obj", 19, 42, 2, true, -1800, 1800, 0, 0);
            In20_Obj = new InAnalogPort(this, "In20_Obj", 20, 44, 2, true, 0, 10000, 0, 0);
            In21_Obj = new InAnalogPort(this, "In21_Obj", 21, 46, 2, true, -32768, 32767, 0, 0);
            In22_Obj = new InAnalogPort(this, "In22_Obj", 22, 48, 2, true, -32768, 32767, 0, 0);
            In23_Obj = new InAnalogPort(this, "In23_Obj", 23, 50, 2, true, -32768, 32767, 0, 0);
            In24_Obj = new InAnalogPort(this, "In24_Obj", 24, 52, 2, true, -32768, 32767, 0, 0);
            In25_Obj = new InAnalogPort(this, "In25_Obj", 25, 54, 2, true, -32768, 32767, 0, 0);
            In26_Obj = new InAnalogPort(this, "In26_Obj", 26, 56, 2, true, -32768, 32767, 0, 0);
            // The last two inputs go back to a fifth argument of 4: In27 starts at 58 because In26
            // ends there, and In28 starts at 62, so the input chain ends at 66.
            In27_Obj = new InAnalogPort(this, "In27_Obj", 27, 58, 4, true, -2147483648, 2147483647, 0, 0);
            In28_Obj = new InAnalogPort(this, "In28_Obj", 28, 62, 4, true, -2147483648, 2147483647, 0, 0);

            // Outputs use the same chaining as inputs but start again from 0. Out00 and Out01 take
            // 1 each at 0 and 1, Out02 takes 4 at 2, Out03 to Out05 take 2 each at 6, 8 and 10,
            // and Out06 and Out07 take 4 each at 12 and 16, so the chain ends at 20.
            Out00_Obj = new OutAnalogPort(this, "Out00_Obj", 0, 0, 1, true, -128, 127, 0, 0);
            Out01_Obj = new OutAnalogPort(this, "Out01_Obj", 1, 1, 1, true, -128, 127, 0, 0);
            Out02_Obj = new OutAnalogPort(this, "Out02_Obj", 2, 2, 4, true, -32000, 32000, 0, 0);
            Out03_Obj = new OutAnalogPort(this, "Out03_Obj", 3, 6, 2, true, -32768, 32767, 0, 0);
            Out04_Obj = new OutAnalogPort(this, "Out04_Obj", 4, 8, 2, true, -32768, 32767, 0, 0);
            Out05_Obj = new OutAnalogPort(this, "Out05_Obj", 5, 10, 2, true, -32768, 32767, 0, 0);
            // Out06 and Out07 are the only outputs whose range covers all of Int32. For narrower
            // outputs such as Out00 (-128..127), the property setter itself does not compare the
            // value with the range.
            Out06_Obj = new OutAnalogPort(this, "Out06_Obj", 6, 12, 4, true, -2147483648, 2147483647, 0, 0);
            Out07_Obj = new OutAnalogPort(this, "Out07_Obj", 7, 16, 4, true, -2147483648, 2147483647, 0, 0);
        }
    }
}
