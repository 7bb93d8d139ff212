/*
 * Models one LD3D controller on a PhoenixBus as a fixed set of named ports plus six helper
 * objects. The constructor builds 144 bit inputs, 160 bit outputs, five analog inputs and one
 * analog output, in that order. It then creates the helpers and registers each one with Add. Each
 * port appears twice: an _Obj property holds the port object, and a plain property reads its Value
 * (and, for outputs, writes it). Callers that know a port only by its name go through reflection
 * in GetPortOffset, SetPortEmulate and GetBitPort, so the property names themselves are part of
 * how the class is used.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Xml.Serialization;

namespace Bravevia.MotionControl
{
    /// <summary>
    /// Registers the class through ControllerSubClassAttribute with a key, an assembly file name,
    /// the namespace-qualified type name, the controller type, a Chinese display name and an
    /// English one, and a final true. The third string currently equals this class's namespace and
    /// name exactly. Any code that resolves the type from that string would stop finding it if the
    /// class were renamed or moved without editing the string.
    /// </summary>
    [ControllerSubClassAttribute("LD3D", "Lambda.dll", "Bravevia.MotionControl.LD3D", Device.ControllerType.CONTROLLER, "朗达控制器", "Lambda  Controller", true)]
    public class LD3D : Controller
    {

        const string INMAP_CIPHER = "..2#114###................";
        const string OUTMAP_CIPHER = "..2#112#..................";
        const string SYNOUTMAP_CIPHER = "2#.";

        /// <summary>
        /// Equals the member count of every per-axis group: Alarm, Zero, HoldState, Enable, On,
        /// AlarmReset and HoldEnable each run Axis0 to Axis31, 32 in all. The constructor uses the
        /// constant only where the value 32 happens to fall: X00_Obj's index, Axis0_Alarm_Obj's
        /// third argument and Axis0_Enable_Obj's index. Their neighbours use the literals 33, 34
        /// and so on, so changing the constant would shift those single ports and none of the ports
        /// around them.
        /// </summary>
        const int NUMOF_AXIS = 32;

        /// <summary>
        /// The six helper objects are public fields, each set once in the constructor and passed to
        /// Add right after. Because they are fields and not properties, they have no _Obj twin. The
        /// GetProperty-based lookups in this class never find them by name.
        /// </summary>
        public DrillTap DrillTap;
        public HoldTime HoldTime;
        public LambdaPLC LambdaPlc;
        public Latch Latch;
        public PortConfig PortConfig;
        public SendTotalPulse SendTotalPulse;
        
        /// <summary>
        /// Builds the whole port map. The method is unsafe because each input port receives
        /// m_pInPortAttributes plus an offset, which is pointer arithmetic. In every input line the
        /// offset equals the fifth argument, which runs 0 to 143, so the buffer behind that pointer
        /// is addressed over 144 slots. The base call passes bus, name and controller number on,
        /// together with true. All ports are assigned before any helper is constructed, so each
        /// helper's constructor finds every port property of the controller it receives already
        /// set.
        /// </summary>
        public unsafe LD3D(PhoenixBus bus, string name, int CtrlNum)
            : base(bus, name, CtrlNum, true)
        {

            // First step of the constructor, ahead of every port. The values 40 and false are
            // passed to the inherited method as they are.
            ConfigureBusServo(40, false) ;

            // Input ports follow one pattern: owner, a name string that repeats the property name,
            // three integers, and a pointer into the attribute buffer. For SX00 to SX15 the third
            // argument is -1, the fourth runs 17 to 32 and the fifth runs 0 to 15. The pointer
            // offset always repeats the fifth argument.
            SX00_Obj = new InBitPort(this, "SX00_Obj", -1, 17, 0, m_pInPortAttributes);
            // The offset is written as a literal equal to the fifth argument, here 1. If a
            // maintainer edits one of the two and not the other, that port's index and its buffer
            // slot would no longer agree.
            SX01_Obj = new InBitPort(this, "SX01_Obj", -1, 18, 1, m_pInPortAttributes + 1); 
            SX02_Obj = new InBitPort(this, "SX02_Obj", -1, 19, 2, m_pInPortAttributes + 2); 
            SX03_Obj = new InBitPort(this, "SX03_Obj", -1, 20, 3, m_pInPortAttributes + 3); 
            SX04_Obj = new InBitPort(this, "SX04_Obj", -1, 21, 4, m_pInPortAttributes + 4); 
            SX05_Obj = new InBitPort(this, "SX05_Obj", -1, 22, 5, m_pInPortAttributes + 5); 
            SX06_Obj = new InBitPort(this, "SX06_Obj", -1, 23, 6, m_pInPortAttributes + 6); 
            SX07_Obj = new InBitPort(this, "SX07_Obj", -1, 24, 7, m_pInPortAttributes + 7); 
            SX08_Obj = new InBitPort(this, "SX08_Obj", -1, 25, 8, m_pInPortAttributes + 8); 
            SX09_Obj = new InBitPort(this, "SX09_Obj", -1, 26, 9, m_pInPortAttributes + 9); 
            SX10_Obj = new InBitPort(this, "SX10_Obj", -1, 27, 10, m_pInPortAttributes + 10); 
            SX11_Obj = new InBitPort(this, "SX11_Obj", -1, 28, 11, m_pInPortAttributes + 11); 
            SX12_Obj = new InBitPort(this, "SX12_Obj", -1, 29, 12, m_pInPortAttributes + 12); 
            SX13_Obj = new InBitPort(this, "SX13_Obj", -1, 30, 13, m_pInPortAttributes + 13); 
            SX14_Obj = new InBitPort(this, "SX14_Obj", -1, 31, 14, m_pInPortAttributes + 14); 
            SX15_Obj = new InBitPort(this, "SX15_Obj", -1, 32, 15, m_pInPortAttributes + 15); 
            // Handwheel_Ratio0 to Handwheel_Ratio7 take fifth indices 16 to 23 and -1 as the
            // fourth argument throughout. Only Ratio0, Ratio1 and Ratio2 get a third argument, 0,
            // 1 and 2.
            Handwheel_Ratio0_Obj = new InBitPort(this, "Handwheel_Ratio0_Obj", 0, -1, 16, m_pInPortAttributes + 16); 
            Handwheel_Ratio1_Obj = new InBitPort(this, "Handwheel_Ratio1_Obj", 1, -1, 17, m_pInPortAttributes + 17); 
            Handwheel_Ratio2_Obj = new InBitPort(this, "Handwheel_Ratio2_Obj", 2, -1, 18, m_pInPortAttributes + 18); 
            // Ratio3 to Ratio7 carry -1 in both the third and fourth places; only the index and
            // buffer offset keep counting, 19 to 23.
            Handwheel_Ratio3_Obj = new InBitPort(this, "Handwheel_Ratio3_Obj", -1, -1, 19, m_pInPortAttributes + 19); 
            Handwheel_Ratio4_Obj = new InBitPort(this, "Handwheel_Ratio4_Obj", -1, -1, 20, m_pInPortAttributes + 20); 
            Handwheel_Ratio5_Obj = new InBitPort(this, "Handwheel_Ratio5_Obj", -1, -1, 21, m_pInPortAttributes + 21); 
            Handwheel_Ratio6_Obj = new InBitPort(this, "Handwheel_Ratio6_Obj", -1, -1, 22, m_pInPortAttributes + 22); 
            Handwheel_Ratio7_Obj = new InBitPort(this, "Handwheel_Ratio7_Obj", -1, -1, 23, m_pInPortAttributes + 23); 
            // Handwheel_Axis0 to Handwheel_Axis7 take fifth indices 24 to 31. For Axis0 to Axis5
            // their third arguments are 8, 9, 10, 12, 13 and 11. These are not ascending at Axis3
            // to Axis5, so the values cannot be rebuilt by counting up from 8.
            Handwheel_Axis0_Obj = new InBitPort(this, "Handwheel_Axis0_Obj", 8, -1, 24, m_pInPortAttributes + 24); 
            Handwheel_Axis1_Obj = new InBitPort(this, "Handwheel_Axis1_Obj", 9, -1, 25, m_pInPortAttributes + 25); 
            Handwheel_Axis2_Obj = new InBitPort(this, "Handwheel_Axis2_Obj", 10, -1, 26, m_pInPortAttributes + 26); 
            // Third argument 12 here, 13 for Axis4 and 11 for Axis5, while the fifth index keeps
            // stepping by one: 27, 28, 29.
            Handwheel_Axis3_Obj = new InBitPort(this, "Handwheel_Axis3_Obj", 12, -1, 27, m_pInPortAttributes + 27); 
            Handwheel_Axis4_Obj = new InBitPort(this, "Handwheel_Axis4_Obj", 13, -1, 28, m_pInPortAttributes + 28); 
            Handwheel_Axis5_Obj = new InBitPort(this, "Handwheel_Axis5_Obj", 11, -1, 29, m_pInPortAttributes + 29); 
            // Axis6 and Axis7 carry -1 in the third and fourth places, like Ratio3 to Ratio7.
            Handwheel_Axis6_Obj = new InBitPort(this, "Handwheel_Axis6_Obj", -1, -1, 30, m_pInPortAttributes + 30); 
            Handwheel_Axis7_Obj = new InBitPort(this, "Handwheel_Axis7_Obj", -1, -1, 31, m_pInPortAttributes + 31); 
            // X00 to X15 occupy fifth indices 32 to 47, third arguments 16 to 31 and fourth
            // arguments 36 to 51, each stepping by one per port. X00 is the only line in the group
            // that writes its index and offset through NUMOF_AXIS. PortPrefixBases maps "X" to the
            // same 32.
            X00_Obj = new InBitPort(this, "X00_Obj", 16, 36, NUMOF_AXIS, m_pInPortAttributes + NUMOF_AXIS); 
            // From X01 on, the index is a literal, so for XNN the fifth argument is 32 + NN: X01
            // gets 33 and X15 gets 47.
            X01_Obj = new InBitPort(this, "X01_Obj", 17, 37, 33, m_pInPortAttributes + 33); 
            X02_Obj = new InBitPort(this, "X02_Obj", 18, 38, 34, m_pInPortAttributes + 34); 
            X03_Obj = new InBitPort(this, "X03_Obj", 19, 39, 35, m_pInPortAttributes + 35); 
            X04_Obj = new InBitPort(this, "X04_Obj", 20, 40, 36, m_pInPortAttributes + 36); 
            X05_Obj = new InBitPort(this, "X05_Obj", 21, 41, 37, m_pInPortAttributes + 37); 
            X06_Obj = new InBitPort(this, "X06_Obj", 22, 42, 38, m_pInPortAttributes + 38); 
            X07_Obj = new InBitPort(this, "X07_Obj", 23, 43, 39, m_pInPortAttributes + 39); 
            X08_Obj = new InBitPort(this, "X08_Obj", 24, 44, 40, m_pInPortAttributes + 40); 
            X09_Obj = new InBitPort(this, "X09_Obj", 25, 45, 41, m_pInPortAttributes + 41); 
            X10_Obj = new InBitPort(this, "X10_Obj", 26, 46, 42, m_pInPortAttributes + 42); 
            X11_Obj = new InBitPort(this, "X11_Obj", 27, 47, 43, m_pInPortAttributes + 43); 
            X12_Obj = new InBitPort(this, "X12_Obj", 28, 48, 44, m_pInPortAttributes + 44); 
            X13_Obj = new InBitPort(this, "X13_Obj", 29, 49, 45, m_pInPortAttributes + 45); 
            X14_Obj = new InBitPort(this, "X14_Obj", 30, 50, 46, m_pInPortAttributes + 46); 
            X15_Obj = new InBitPort(this, "X15_Obj", 31, 51, 47, m_pInPortAttributes + 47); 
            // The Alarm group takes fifth indices 48 to 79 and third arguments 32 to 63, with -1
            // as the fourth throughout. Axis0 again writes 32 as NUMOF_AXIS, while Axis1 onward
            // use literals. For example, Axis10_Alarm_Obj has third argument 42 = 32 + 10 and
            // index 58 = 48 + 10.
            Axis0_Alarm_Obj = new InBitPort(this, "Axis0_Alarm_Obj", NUMOF_AXIS, -1, 48, m_pInPortAttributes + 48); 
            // Literal 33 here; the third argument for AxisN in this group is 32 + N, the index 48
            // + N.
            Axis1_Alarm_Obj = new InBitPort(this, "Axis1_Alarm_Obj", 33, -1, 49, m_pInPortAttributes + 49); 
            Axis2_Alarm_Obj = new InBitPort(this, "Axis2_Alarm_Obj", 34, -1, 50, m_pInPortAttributes + 50); 
            Axis3_Alarm_Obj = new InBitPort(this, "Axis3_Alarm_Obj", 35, -1, 51, m_pInPortAttributes + 51); 
            Axis4_Alarm_Obj = new InBitPort(this, "Axis4_Alarm_Obj", 36, -1, 52, m_pInPortAttributes + 52); 
            Axis5_Alarm_Obj = new InBitPort(this, "Axis5_Alarm_Obj", 37, -1, 53, m_pInPortAttributes + 53); 
            Axis6_Alarm_Obj = new InBitPort(this, "Axis6_Alarm_Obj", 38, -1, 54, m_pInPortAttributes + 54); 
            Axis7_Alarm_Obj = new InBitPort(this, "Axis7_Alarm_Obj", 39, -1, 55, m_pInPortAttributes + 55); 
            Axis8_Alarm_Obj = new InBitPort(this, "Axis8_Alarm_Obj", 40, -1, 56, m_pInPortAttributes + 56); 
            Axis9_Alarm_Obj = new InBitPort(this, "Axis9_Alarm_Obj", 41, -1, 57, m_pInPortAttributes + 57); 
            Axis10_Alarm_Obj = new InBitPort(this, "Axis10_Alarm_Obj", 42, -1, 58, m_pInPortAttributes + 58); 
            Axis11_Alarm_Obj = new InBitPort(this, "Axis11_Alarm_Obj", 43, -1, 59, m_pInPortAttributes + 59); 
            Axis12_Alarm_Obj = new InBitPort(this, "Axis12_Alarm_Obj", 44, -1, 60, m_pInPortAttributes + 60); 
            Axis13_Alarm_Obj = new InBitPort(this, "Axis13_Alarm_Obj", 45, -1, 61, m_pInPortAttributes + 61); 
            Axis14_Alarm_Obj = new InBitPort(this, "Axis14_Alarm_Obj", 46, -1, 62, m_pInPortAttributes + 62); 
            Axis15_Alarm_Obj = new InBitPort(this, "Axis15_Alarm_Obj", 47, -1, 63, m_pInPortAttributes + 63); 
            Axis16_Alarm_Obj = new InBitPort(this, "Axis16_Alarm_Obj", 48, -1, 64, m_pInPortAttributes + 64); 
            Axis17_Alarm_Obj = new InBitPort(this, "Axis17_Alarm_Obj", 49, -1, 65, m_pInPortAttributes + 65); 
            Axis18_Alarm_Obj = new InBitPort(this, "Axis18_Alarm_Obj", 50, -1, 66, m_pInPortAttributes + 66); 
            Axis19_Alarm_Obj = new InBitPort(this, "Axis19_Alarm_Obj", 51, -1, 67, m_pInPortAttributes + 67); 
            Axis20_Alarm_Obj = new InBitPort(this, "Axis20_Alarm_Obj", 52, -1, 68, m_pInPortAttributes + 68); 
            Axis21_Alarm_Obj = new InBitPort(this, "Axis21_Alarm_Obj", 53, -1, 69, m_pInPortAttributes + 69); 
            Axis22_Alarm_Obj = new InBitPort(this, "Axis22_Alarm_Obj", 54, -1, 70, m_pInPortAttributes + 70); 
            Axis23_Alarm_Obj = new InBitPort(this, "Axis23_Alarm_Obj", 55, -1, 71, m_pInPortAttributes + 71); 
            Axis24_Alarm_Obj = new InBitPort(this, "Axis24_Alarm_Obj", 56, -1, 72, m_pInPortAttributes + 72); 
            Axis25_Alarm_Obj = new InBitPort(this, "Axis25_Alarm_Obj", 57, -1, 73, m_pInPortAttributes + 73); 
            Axis26_Alarm_Obj = new InBitPort(this, "Axis26_Alarm_Obj", 58, -1, 74, m_pInPortAttributes + 74); 
            Axis27_Alarm_Obj = new InBitPort(this, "Axis27_Alarm_Obj", 59, -1, 75, m_pInPortAttributes + 75); 
            Axis28_Alarm_Obj = new InBitPort(this, "Axis28_Alarm_Obj", 60, -1, 76, m_pInPortAttributes + 76); 
            Axis29_Alarm_Obj = new InBitPort(this, "Axis29_Alarm_Obj", 61, -1, 77, m_pInPortAttributes + 77); 
            Axis30_Alarm_Obj = new InBitPort(this, "Axis30_Alarm_Obj", 62, -1, 78, m_pInPortAttributes + 78); 
            Axis31_Alarm_Obj = new InBitPort(this, "Axis31_Alarm_Obj", 63, -1, 79, m_pInPortAttributes + 79); 
            // The Zero group continues both counters: third arguments 64 to 95, fifth indices 80
            // to 111. For AxisN the pair is (64 + N, 80 + N), so Axis20_Zero_Obj gets 84 and 100.
            Axis0_Zero_Obj = new InBitPort(this, "Axis0_Zero_Obj", 64, -1, 80, m_pInPortAttributes + 80); 
            Axis1_Zero_Obj = new InBitPort(this, "Axis1_Zero_Obj", 65, -1, 81, m_pInPortAttributes + 81); 
            Axis2_Zero_Obj = new InBitPort(this, "Axis2_Zero_Obj", 66, -1, 82, m_pInPortAttributes + 82); 
            Axis3_Zero_Obj = new InBitPort(this, "Axis3_Zero_Obj", 67, -1, 83, m_pInPortAttributes + 83); 
            Axis4_Zero_Obj = new InBitPort(this, "Axis4_Zero_Obj", 68, -1, 84, m_pInPortAttributes + 84); 
            Axis5_Zero_Obj = new InBitPort(this, "Axis5_Zero_Obj", 69, -1, 85, m_pInPortAttributes + 85); 
            Axis6_Zero_Obj = new InBitPort(this, "Axis6_Zero_Obj", 70, -1, 86, m_pInPortAttributes + 86); 
            Axis7_Zero_Obj = new InBitPort(this, "Axis7_Zero_Obj", 71, -1, 87, m_pInPortAttributes + 87); 
            Axis8_Zero_Obj = new InBitPort(this, "Axis8_Zero_Obj", 72, -1, 88, m_pInPortAttributes + 88); 
            Axis9_Zero_Obj = new InBitPort(this, "Axis9_Zero_Obj", 73, -1, 89, m_pInPortAttributes + 89); 
            Axis10_Zero_Obj = new InBitPort(this, "Axis10_Zero_Obj", 74, -1, 90, m_pInPortAttributes + 90); 
            Axis11_Zero_Obj = new InBitPort(this, "Axis11_Zero_Obj", 75, -1, 91, m_pInPortAttributes + 91); 
            Axis12_Zero_Obj = new InBitPort(this, "Axis12_Zero_Obj", 76, -1, 92, m_pInPortAttributes + 92); 
            Axis13_Zero_Obj = new InBitPort(this, "Axis13_Zero_Obj", 77, -1, 93, m_pInPortAttributes + 93); 
            Axis14_Zero_Obj = new InBitPort(this, "Axis14_Zero_Obj", 78, -1, 94, m_pInPortAttributes + 94); 
            Axis15_Zero_Obj = new InBitPort(this, "Axis15_Zero_Obj", 79, -1, 95, m_pInPortAttributes + 95); 
            Axis16_Zero_Obj = new InBitPort(this, "Axis16_Zero_Obj", 80, -1, 96, m_pInPortAttributes + 96); 
            Axis17_Zero_Obj = new InBitPort(this, "Axis17_Zero_Obj", 81, -1, 97, m_pInPortAttributes + 97); 
            Axis18_Zero_Obj = new InBitPort(this, "Axis18_Zero_Obj", 82, -1, 98, m_pInPortAttributes + 98); 
            Axis19_Zero_Obj = new InBitPort(this, "Axis19_Zero_Obj", 83, -1, 99, m_pInPortAttributes + 99); 
            Axis20_Zero_Obj = new InBitPort(this, "Axis20_Zero_Obj", 84, -1, 100, m_pInPortAttributes + 100); 
            Axis21_Zero_Obj = new InBitPort(this, "Axis21_Zero_Obj", 85, -1, 101, m_pInPortAttributes + 101); 
            Axis22_Zero_Obj = new InBitPort(this, "Axis22_Zero_Obj", 86, -1, 102, m_pInPortAttributes + 102); 
            Axis23_Zero_Obj = new InBitPort(this, "Axis23_Zero_Obj", 87, -1, 103, m_pInPortAttributes + 103); 
            Axis24_Zero_Obj = new InBitPort(this, "Axis24_Zero_Obj", 88, -1, 104, m_pInPortAttributes + 104); 
            Axis25_Zero_Obj = new InBitPort(this, "Axis25_Zero_Obj", 89, -1, 105, m_pInPortAttributes + 105); 
            Axis26_Zero_Obj = new InBitPort(this, "Axis26_Zero_Obj", 90, -1, 106, m_pInPortAttributes + 106); 
            Axis27_Zero_Obj = new InBitPort(this, "Axis27_Zero_Obj", 91, -1, 107, m_pInPortAttributes + 107); 
            Axis28_Zero_Obj = new InBitPort(this, "Axis28_Zero_Obj", 92, -1, 108, m_pInPortAttributes + 108); 
            Axis29_Zero_Obj = new InBitPort(this, "Axis29_Zero_Obj", 93, -1, 109, m_pInPortAttributes + 109); 
            Axis30_Zero_Obj = new InBitPort(this, "Axis30_Zero_Obj", 94, -1, 110, m_pInPortAttributes + 110); 
            Axis31_Zero_Obj = new InBitPort(this, "Axis31_Zero_Obj", 95, -1, 111, m_pInPortAttributes + 111); 
            // HoldState inputs have -1 in both the third and fourth places and take fifth indices
            // 112 to 143. They are the last inputs built.
            Axis0_HoldState_Obj = new InBitPort(this, "Axis0_HoldState_Obj", -1, -1, 112, m_pInPortAttributes + 112); 
            Axis1_HoldState_Obj = new InBitPort(this, "Axis1_HoldState_Obj", -1, -1, 113, m_pInPortAttributes + 113); 
            Axis2_HoldState_Obj = new InBitPort(this, "Axis2_HoldState_Obj", -1, -1, 114, m_pInPortAttributes + 114); 
            Axis3_HoldState_Obj = new InBitPort(this, "Axis3_HoldState_Obj", -1, -1, 115, m_pInPortAttributes + 115); 
            Axis4_HoldState_Obj = new InBitPort(this, "Axis4_HoldState_Obj", -1, -1, 116, m_pInPortAttributes + 116); 
            Axis5_HoldState_Obj = new InBitPort(this, "Axis5_HoldState_Obj", -1, -1, 117, m_pInPortAttributes + 117); 
            Axis6_HoldState_Obj = new InBitPort(this, "Axis6_HoldState_Obj", -1, -1, 118, m_pInPortAttributes + 118); 
            Axis7_HoldState_Obj = new InBitPort(this, "Axis7_HoldState_Obj", -1, -1, 119, m_pInPortAttributes + 119); 
            Axis8_HoldState_Obj = new InBitPort(this, "Axis8_HoldState_Obj", -1, -1, 120, m_pInPortAttributes + 120); 
            Axis9_HoldState_Obj = new InBitPort(this, "Axis9_HoldState_Obj", -1, -1, 121, m_pInPortAttributes + 121); 
            Axis10_HoldState_Obj = new InBitPort(this, "Axis10_HoldState_Obj", -1, -1, 122, m_pInPortAttributes + 122); 
            Axis11_HoldState_Obj = new InBitPort(this, "Axis11_HoldState_Obj", -1, -1, 123, m_pInPortAttributes + 123); 
            Axis12_HoldState_Obj = new InBitPort(this, "Axis12_HoldState_Obj", -1, -1, 124, m_pInPortAttributes + 124); 
            Axis13_HoldState_Obj = new InBitPort(this, "Axis13_HoldState_Obj", -1, -1, 125, m_pInPortAttributes + 125); 
            Axis14_HoldState_Obj = new InBitPort(this, "Axis14_HoldState_Obj", -1, -1, 126, m_pInPortAttributes + 126); 
            Axis15_HoldState_Obj = new InBitPort(this, "Axis15_HoldState_Obj", -1, -1, 127, m_pInPortAttributes + 127); 
            Axis16_HoldState_Obj = new InBitPort(this, "Axis16_HoldState_Obj", -1, -1, 128, m_pInPortAttributes + 128); 
            Axis17_HoldState_Obj = new InBitPort(this, "Axis17_HoldState_Obj", -1, -1, 129, m_pInPortAttributes + 129); 
            Axis18_HoldState_Obj = new InBitPort(this, "Axis18_HoldState_Obj", -1, -1, 130, m_pInPortAttributes + 130); 
            Axis19_HoldState_Obj = new InBitPort(this, "Axis19_HoldState_Obj", -1, -1, 131, m_pInPortAttributes + 131); 
            Axis20_HoldState_Obj = new InBitPort(this, "Axis20_HoldState_Obj", -1, -1, 132, m_pInPortAttributes + 132); 
            Axis21_HoldState_Obj = new InBitPort(this, "Axis21_HoldState_Obj", -1, -1, 133, m_pInPortAttributes + 133); 
            Axis22_HoldState_Obj = new InBitPort(this, "Axis22_HoldState_Obj", -1, -1, 134, m_pInPortAttributes + 134); 
            Axis23_HoldState_Obj = new InBitPort(this, "Axis23_HoldState_Obj", -1, -1, 135, m_pInPortAttributes + 135); 
            Axis24_HoldState_Obj = new InBitPort(this, "Axis24_HoldState_Obj", -1, -1, 136, m_pInPortAttributes + 136); 
            Axis25_HoldState_Obj = new InBitPort(this, "Axis25_HoldState_Obj", -1, -1, 137, m_pInPortAttributes + 137); 
            Axis26_HoldState_Obj = new InBitPort(this, "Axis26_HoldState_Obj", -1, -1, 138, m_pInPortAttributes + 138); 
            Axis27_HoldState_Obj = new InBitPort(this, "Axis27_HoldState_Obj", -1, -1, 139, m_pInPortAttributes + 139); 
            Axis28_HoldState_Obj = new InBitPort(this, "Axis28_HoldState_Obj", -1, -1, 140, m_pInPortAttributes + 140); 
            Axis29_HoldState_Obj = new InBitPort(this, "Axis29_HoldState_Obj", -1, -1, 141, m_pInPortAttributes + 141); 
            Axis30_HoldState_Obj = new InBitPort(this, "Axis30_HoldState_Obj", -1, -1, 142, m_pInPortAttributes + 142); 
            // Last input, with index and offset 143. An input added after it would take index 144
            // and address m_pInPortAttributes + 144.
            Axis31_HoldState_Obj = new InBitPort(this, "Axis31_HoldState_Obj", -1, -1, 143, m_pInPortAttributes + 143); 
            // Output ports pass null where inputs pass an attribute pointer, so only the inputs
            // use the unsafe buffer. Output indices start again at 0. For SY00 to SY15 the third
            // argument runs 112 to 127 and the fourth runs 1 to 16.
            SY00_Obj = new OutBitPort(this, "SY00_Obj", 112, 1, 0, null); 
            SY01_Obj = new OutBitPort(this, "SY01_Obj", 113, 2, 1, null); 
            SY02_Obj = new OutBitPort(this, "SY02_Obj", 114, 3, 2, null); 
            SY03_Obj = new OutBitPort(this, "SY03_Obj", 115, 4, 3, null); 
            SY04_Obj = new OutBitPort(this, "SY04_Obj", 116, 5, 4, null); 
            SY05_Obj = new OutBitPort(this, "SY05_Obj", 117, 6, 5, null); 
            SY06_Obj = new OutBitPort(this, "SY06_Obj", 118, 7, 6, null); 
            SY07_Obj = new OutBitPort(this, "SY07_Obj", 119, 8, 7, null); 
            SY08_Obj = new OutBitPort(this, "SY08_Obj", 120, 9, 8, null); 
            SY09_Obj = new OutBitPort(this, "SY09_Obj", 121, 10, 9, null); 
            SY10_Obj = new OutBitPort(this, "SY10_Obj", 122, 11, 10, null); 
            SY11_Obj = new OutBitPort(this, "SY11_Obj", 123, 12, 11, null); 
            SY12_Obj = new OutBitPort(this, "SY12_Obj", 124, 13, 12, null); 
            SY13_Obj = new OutBitPort(this, "SY13_Obj", 125, 14, 13, null); 
            SY14_Obj = new OutBitPort(this, "SY14_Obj", 126, 15, 14, null); 
            // SY15 closes the SY group at third argument 127 and fourth 16. Y00 next restarts the
            // third argument lower, at 96.
            SY15_Obj = new OutBitPort(this, "SY15_Obj", 127, 16, 15, null); 
            // Y00 to Y15 take fifth indices 16 to 31, third arguments 96 to 111 and fourth
            // arguments 20 to 35. Their third arguments sit just below SY's 112 to 127, even
            // though SY is built first. PortPrefixBases maps "Y" to 16, the same as Y00's index.
            Y00_Obj = new OutBitPort(this, "Y00_Obj", 96, 20, 16, null); 
            Y01_Obj = new OutBitPort(this, "Y01_Obj", 97, 21, 17, null); 
            Y02_Obj = new OutBitPort(this, "Y02_Obj", 98, 22, 18, null); 
            Y03_Obj = new OutBitPort(this, "Y03_Obj", 99, 23, 19, null); 
            Y04_Obj = new OutBitPort(this, "Y04_Obj", 100, 24, 20, null); 
            Y05_Obj = new OutBitPort(this, "Y05_Obj", 101, 25, 21, null); 
            Y06_Obj = new OutBitPort(this, "Y06_Obj", 102, 26, 22, null); 
            Y07_Obj = new OutBitPort(this, "Y07_Obj", 103, 27, 23, null); 
            Y08_Obj = new OutBitPort(this, "Y08_Obj", 104, 28, 24, null); 
            Y09_Obj = new OutBitPort(this, "Y09_Obj", 105, 29, 25, null); 
            Y10_Obj = new OutBitPort(this, "Y10_Obj", 106, 30, 26, null); 
            Y11_Obj = new OutBitPort(this, "Y11_Obj", 107, 31, 27, null); 
            Y12_Obj = new OutBitPort(this, "Y12_Obj", 108, 32, 28, null); 
            Y13_Obj = new OutBitPort(this, "Y13_Obj", 109, 33, 29, null); 
            Y14_Obj = new OutBitPort(this, "Y14_Obj", 110, 34, 30, null); 
            // Y15 ends the Y group at index 31; every output after it has -1 in the third and
            // fourth places.
            Y15_Obj = new OutBitPort(this, "Y15_Obj", 111, 35, 31, null); 
            // From here only the index varies. Enable uses 32 to 63 (Axis0 through NUMOF_AXIS), On
            // uses 64 to 95, AlarmReset 96 to 127 and HoldEnable 128 to 159. Output AxisN in group
            // g (Enable 0, On 1, AlarmReset 2, HoldEnable 3) therefore has index 32 + 32·g + N.
            // For example, Axis5_AlarmReset_Obj is 32 + 64 + 5 = 101.
            Axis0_Enable_Obj = new OutBitPort(this, "Axis0_Enable_Obj", -1, -1, NUMOF_AXIS, null); 
            Axis1_Enable_Obj = new OutBitPort(this, "Axis1_Enable_Obj", -1, -1, 33, null); 
            Axis2_Enable_Obj = new OutBitPort(this, "Axis2_Enable_Obj", -1, -1, 34, null); 
            Axis3_Enable_Obj = new OutBitPort(this, "Axis3_Enable_Obj", -1, -1, 35, null); 
            Axis4_Enable_Obj = new OutBitPort(this, "Axis4_Enable_Obj", -1, -1, 36, null); 
            Axis5_Enable_Obj = new OutBitPort(this, "Axis5_Enable_Obj", -1, -1, 37, null); 
            Axis6_Enable_Obj = new OutBitPort(this, "Axis6_Enable_Obj", -1, -1, 38, null); 
            Axis7_Enable_Obj = new OutBitPort(this, "Axis7_Enable_Obj", -1, -1, 39, null); 
            Axis8_Enable_Obj = new OutBitPort(this, "Axis8_Enable_Obj", -1, -1, 40, null); 
            Axis9_Enable_Obj = new OutBitPort(this, "Axis9_Enable_Obj", -1, -1, 41, null); 
            Axis10_Enable_Obj = new OutBitPort(this, "Axis10_Enable_Obj", -1, -1, 42, null); 
            Axis11_Enable_Obj = new OutBitPort(this, "Axis11_Enable_Obj", -1, -1, 43, null); 
            Axis12_Enable_Obj = new OutBitPort(this, "Axis12_Enable_Obj", -1, -1, 44, null); 
            Axis13_Enable_Obj = new OutBitPort(this, "Axis13_Enable_Obj", -1, -1, 45, null); 
            Axis14_Enable_Obj = new OutBitPort(this, "Axis14_Enable_Obj", -1, -1, 46, null); 
            Axis15_Enable_Obj = new OutBitPort(this, "Axis15_Enable_Obj", -1, -1, 47, null); 
            Axis16_Enable_Obj = new OutBitPort(this, "Axis16_Enable_Obj", -1, -1, 48, null); 
            Axis17_Enable_Obj = new OutBitPort(this, "Axis17_Enable_Obj", -1, -1, 49, null); 
            Axis18_Enable_Obj = new OutBitPort(this, "Axis18_Enable_Obj", -1, -1, 50, null); 
            Axis19_Enable_Obj = new OutBitPort(this, "Axis19_Enable_Obj", -1, -1, 51, null); 
            Axis20_Enable_Obj = new OutBitPort(this, "Axis20_Enable_Obj", -1, -1, 52, null); 
            Axis21_Enable_Obj = new OutBitPort(this, "Axis21_Enable_Obj", -1, -1, 53, null); 
            Axis22_Enable_Obj = new OutBitPort(this, "Axis22_Enable_Obj", -1, -1, 54, null); 
            Axis23_Enable_Obj = new OutBitPort(this, "Axis23_Enable_Obj", -1, -1, 55, null); 
            Axis24_Enable_Obj = new OutBitPort(this, "Axis24_Enable_Obj", -1, -1, 56, null); 
            Axis25_Enable_Obj = new OutBitPort(this, "Axis25_Enable_Obj", -1, -1, 57, null); 
            Axis26_Enable_Obj = new OutBitPort(this, "Axis26_Enable_Obj", -1, -1, 58, null); 
            Axis27_Enable_Obj = new OutBitPort(this, "Axis27_Enable_Obj", -1, -1, 59, null); 
            Axis28_Enable_Obj = new OutBitPort(this, "Axis28_Enable_Obj", -1, -1, 60, null); 
            Axis29_Enable_Obj = new OutBitPort(this, "Axis29_Enable_Obj", -1, -1, 61, null); 
            Axis30_Enable_Obj = new OutBitPort(this, "Axis30_Enable_Obj", -1, -1, 62, null); 
            // Axis31_Enable_Obj closes the Enable group at 63 = 32 + 31.
            Axis31_Enable_Obj = new OutBitPort(this, "Axis31_Enable_Obj", -1, -1, 63, null); 
            // On group, indices 64 + N for AxisN, written as literals.
            Axis0_On_Obj = new OutBitPort(this, "Axis0_On_Obj", -1, -1, 64, null); 
            Axis1_On_Obj = new OutBitPort(this, "Axis1_On_Obj", -1, -1, 65, null); 
            Axis2_On_Obj = new OutBitPort(this, "Axis2_On_Obj", -1, -1, 66, null); 
            Axis3_On_Obj = new OutBitPort(this, "Axis3_On_Obj", -1, -1, 67, null); 
            Axis4_On_Obj = new OutBitPort(this, "Axis4_On_Obj", -1, -1, 68, null); 
            Axis5_On_Obj = new OutBitPort(this, "Axis5_On_Obj", -1, -1, 69, null); 
            Axis6_On_Obj = new OutBitPort(this, "Axis6_On_Obj", -1, -1, 70, null); 
            Axis7_On_Obj = new OutBitPort(this, "Axis7_On_Obj", -1, -1, 71, null); 
            Axis8_On_Obj = new OutBitPort(this, "Axis8_On_Obj", -1, -1, 72, null); 
            Axis9_On_Obj = new OutBitPort(this, "Axis9_On_Obj", -1, -1, 73, null); 
            Axis10_On_Obj = new OutBitPort(this, "Axis10_On_Obj", -1, -1, 74, null); 
            Axis11_On_Obj = new OutBitPort(this, "Axis11_On_Obj", -1, -1, 75, null); 
            Axis12_On_Obj = new OutBitPort(this, "Axis12_On_Obj", -1, -1, 76, null); 
            Axis13_On_Obj = new OutBitPort(this, "Axis13_On_Obj", -1, -1, 77, null); 
            Axis14_On_Obj = new OutBitPort(this, "Axis14_On_Obj", -1, -1, 78, null); 
            Axis15_On_Obj = new OutBitPort(this, "Axis15_On_Obj", -1, -1, 79, null); 
            Axis16_On_Obj = new OutBitPort(this, "Axis16_On_Obj", -1, -1, 80, null); 
            Axis17_On_Obj = new OutBitPort(this, "Axis17_On_Obj", -1, -1, 81, null); 
            Axis18_On_Obj = new OutBitPort(this, "Axis18_On_Obj", -1, -1, 82, null); 
            Axis19_On_Obj = new OutBitPort(this, "Axis19_On_Obj", -1, -1, 83, null); 
            Axis20_On_Obj = new OutBitPort(this, "Axis20_On_Obj", -1, -1, 84, null); 
            Axis21_On_Obj = new OutBitPort(this, "Axis21_On_Obj", -1, -1, 85, null); 
            Axis22_On_Obj = new OutBitPort(this, "Axis22_On_Obj", -1, -1, 86, null); 
            Axis23_On_Obj = new OutBitPort(this, "Axis23_On_Obj", -1, -1, 87, null); 
            Axis24_On_Obj = new OutBitPort(this, "Axis24_On_Obj", -1, -1, 88, null); 
            Axis25_On_Obj = new OutBitPort(this, "Axis25_On_Obj", -1, -1, 89, null); 
            Axis26_On_Obj = new OutBitPort(this, "Axis26_On_Obj", -1, -1, 90, null); 
            Axis27_On_Obj = new OutBitPort(this, "Axis27_On_Obj", -1, -1, 91, null); 
            Axis28_On_Obj = new OutBitPort(this, "Axis28_On_Obj", -1, -1, 92, null); 
            Axis29_On_Obj = new OutBitPort(this, "Axis29_On_Obj", -1, -1, 93, null); 
            Axis30_On_Obj = new OutBitPort(this, "Axis30_On_Obj", -1, -1, 94, null); 
            Axis31_On_Obj = new OutBitPort(this, "Axis31_On_Obj", -1, -1, 95, null); 
            // AlarmReset group, indices 96 + N. These numbers coincide with Y's third arguments
            // (96 to 111) only as values; the two arguments sit in different positions of the
            // call.
            Axis0_AlarmReset_Obj = new OutBitPort(this, "Axis0_AlarmReset_Obj", -1, -1, 96, null); 
            Axis1_AlarmReset_Obj = new OutBitPort(this, "Axis1_AlarmReset_Obj", -1, -1, 97, null); 
            Axis2_AlarmReset_Obj = new OutBitPort(this, "Axis2_AlarmReset_Obj", -1, -1, 98, null); 
            Axis3_AlarmReset_Obj = new OutBitPort(this, "Axis3_AlarmReset_Obj", -1, -1, 99, null); 
            Axis4_AlarmReset_Obj = new OutBitPort(this, "Axis4_AlarmReset_Obj", -1, -1, 100, null); 
            Axis5_AlarmReset_Obj = new OutBitPort(this, "Axis5_AlarmReset_Obj", -1, -1, 101, null); 
            Axis6_AlarmReset_Obj = new OutBitPort(this, "Axis6_AlarmReset_Obj", -1, -1, 102, null); 
            Axis7_AlarmReset_Obj = new OutBitPort(this, "Axis7_AlarmReset_Obj", -1, -1, 103, null); 
            Axis8_AlarmReset_Obj = new OutBitPort(this, "Axis8_AlarmReset_Obj", -1, -1, 104, null); 
            Axis9_AlarmReset_Obj = new OutBitPort(this, "Axis9_AlarmReset_Obj", -1, -1, 105, null); 
            Axis10_AlarmReset_Obj = new OutBitPort(this, "Axis10_AlarmReset_Obj", -1, -1, 106, null); 
            Axis11_AlarmReset_Obj = new OutBitPort(this, "Axis11_AlarmReset_Obj", -1, -1, 107, null); 
            Axis12_AlarmReset_Obj = new OutBitPort(this, "Axis12_AlarmReset_Obj", -1, -1, 108, null); 
            Axis13_AlarmReset_Obj = new OutBitPort(this, "Axis13_AlarmReset_Obj", -1, -1, 109, null); 
            Axis14_AlarmReset_Obj = new OutBitPort(this, "Axis14_AlarmReset_Obj", -1, -1, 110, null); 
            Axis15_AlarmReset_Obj = new OutBitPort(this, "Axis15_AlarmReset_Obj", -1, -1, 111, null); 
            Axis16_AlarmReset_Obj = new OutBitPort(this, "Axis16_AlarmReset_Obj", -1, -1, 112, null); 
            Axis17_AlarmReset_Obj = new OutBitPort(this, "Axis17_AlarmReset_Obj", -1, -1, 113, null); 
            Axis18_AlarmReset_Obj = new OutBitPort(this, "Axis18_AlarmReset_Obj", -1, -1, 114, null); 
            Axis19_AlarmReset_Obj = new OutBitPort(this, "Axis19_AlarmReset_Obj", -1, -1, 115, null); 
            Axis20_AlarmReset_Obj = new OutBitPort(this, "Axis20_AlarmReset_Obj", -1, -1, 116, null); 
            Axis21_AlarmReset_Obj = new OutBitPort(this, "Axis21_AlarmReset_Obj", -1, -1, 117, null); 
            Axis22_AlarmReset_Obj = new OutBitPort(this, "Axis22_AlarmReset_Obj", -1, -1, 118, null); 
            Axis23_AlarmReset_Obj = new OutBitPort(this, "Axis23_AlarmReset_Obj", -1, -1, 119, null); 
            Axis24_AlarmReset_Obj = new OutBitPort(this, "Axis24_AlarmReset_Obj", -1, -1, 120, null); 
            Axis25_AlarmReset_Obj = new OutBitPort(this, "Axis25_AlarmReset_Obj", -1, -1, 121, null); 
            Axis26_AlarmReset_Obj = new OutBitPort(this, "Axis26_AlarmReset_Obj", -1, -1, 122, null); 
            Axis27_AlarmReset_Obj = new OutBitPort(this, "Axis27_AlarmReset_Obj", -1, -1, 123, null); 
            Axis28_AlarmReset_Obj = new OutBitPort(this, "Axis28_AlarmReset_Obj", -1, -1, 124, null); 
            Axis29_AlarmReset_Obj = new OutBitPort(this, "Axis29_AlarmReset_Obj", -1, -1, 125, null); 
            Axis30_AlarmReset_Obj = new OutBitPort(this, "Axis30_AlarmReset_Obj", -1, -1, 126, null); 
            Axis31_AlarmReset_Obj = new OutBitPort(this, "Axis31_AlarmReset_Obj", -1, -1, 127, null); 
            // HoldEnable group, indices 128 + N, the last outputs built.
            Axis0_HoldEnable_Obj = new OutBitPort(this, "Axis0_HoldEnable_Obj", -1, -1, 128, null); 
            Axis1_HoldEnable_Obj = new OutBitPort(this, "Axis1_HoldEnable_Obj", -1, -1, 129, null); 
            Axis2_HoldEnable_Obj = new OutBitPort(this, "Axis2_HoldEnable_Obj", -1, -1, 130, null); 
            Axis3_HoldEnable_Obj = new OutBitPort(this, "Axis3_HoldEnable_Obj", -1, -1, 131, null); 
            Axis4_HoldEnable_Obj = new OutBitPort(this, "Axis4_HoldEnable_Obj", -1, -1, 132, null); 
            Axis5_HoldEnable_Obj = new OutBitPort(this, "Axis5_HoldEnable_Obj", -1, -1, 133, null); 
            Axis6_HoldEnable_Obj = new OutBitPort(this, "Axis6_HoldEnable_Obj", -1, -1, 134, null); 
            Axis7_HoldEnable_Obj = new OutBitPort(this, "Axis7_HoldEnable_Obj", -1, -1, 135, null); 
            Axis8_HoldEnable_Obj = new OutBitPort(this, "Axis8_HoldEnable_Obj", -1, -1, 136, null); 
            Axis9_HoldEnable_Obj = new OutBitPort(this, "Axis9_HoldEnable_Obj", -1, -1, 137, null); 
            Axis10_HoldEnable_Obj = new OutBitPort(this, "Axis10_HoldEnable_Obj", -1, -1, 138, null); 
            Axis11_HoldEnable_Obj = new OutBitPort(this, "Axis11_HoldEnable_Obj", -1, -1, 139, null); 
            Axis12_HoldEnable_Obj = new OutBitPort(this, "Axis12_HoldEnable_Obj", -1, -1, 140, null); 
            Axis13_HoldEnable_Obj = new OutBitPort(this, "Axis13_HoldEnable_Obj", -1, -1, 141, null); 
            Axis14_HoldEnable_Obj = new OutBitPort(this, "Axis14_HoldEnable_Obj", -1, -1, 142, null); 
            Axis15_HoldEnable_Obj = new OutBitPort(this, "Axis15_HoldEnable_Obj", -1, -1, 143, null); 
            Axis16_HoldEnable_Obj = new OutBitPort(this, "Axis16_HoldEnable_Obj", -1, -1, 144, null); 
            Axis17_HoldEnable_Obj = new OutBitPort(this, "Axis17_HoldEnable_Obj", -1, -1, 145, null); 
            Axis18_HoldEnable_Obj = new OutBitPort(this, "Axis18_HoldEnable_Obj", -1, -1, 146, null); 
            Axis19_HoldEnable_Obj = new OutBitPort(this, "Axis19_HoldEnable_Obj", -1, -1, 147, null); 
            Axis20_HoldEnable_Obj = new OutBitPort(this, "Axis20_HoldEnable_Obj", -1, -1, 148, null); 
            Axis21_HoldEnable_Obj = new OutBitPort(this, "Axis21_HoldEnable_Obj", -1, -1, 149, null); 
            Axis22_HoldEnable_Obj = new OutBitPort(this, "Axis22_HoldEnable_Obj", -1, -1, 150, null); 
            Axis23_HoldEnable_Obj = new OutBitPort(this, "Axis23_HoldEnable_Obj", -1, -1, 151, null); 
            Axis24_HoldEnable_Obj = new OutBitPort(this, "Axis24_HoldEnable_Obj", -1, -1, 152, null); 
            Axis25_HoldEnable_Obj = new OutBitPort(this, "Axis25_HoldEnable_Obj", -1, -1, 153, null); 
            Axis26_HoldEnable_Obj = new OutBitPort(this, "Axis26_HoldEnable_Obj", -1, -1, 154, null); 
            Axis27_HoldEnable_Obj = new OutBitPort(this, "Axis27_HoldEnable_Obj", -1, -1, 155, null); 
            Axis28_HoldEnable_Obj = new OutBitPort(this, "Axis28_HoldEnable_Obj", -1, -1, 156, null); 
            Axis29_HoldEnable_Obj = new OutBitPort(this, "Axis29_HoldEnable_Obj", -1, -1, 157, null); 
            Axis30_HoldEnable_Obj = new OutBitPort(this, "Axis30_HoldEnable_Obj", -1, -1, 158, null); 
            // Last output, index 159, so outputs are numbered 0 to 159 without gaps.
            Axis31_HoldEnable_Obj = new OutBitPort(this, "Axis31_HoldEnable_Obj", -1, -1, 159, null); 
            // Analog inputs take owner, name, a running number (0 to 4 across the five), two
            // integers, false, two zeros, and a lower and upper double. For the first four, each
            // fourth argument equals the previous one's fourth plus fifth: 5 + 1 = 6, 6 + 4 = 10,
            // 10 + 1 = 11. DrillStatus spans 0.0 to 255.0.
            DrillStatus_Obj = new InAnalogPort(this, "DrillStatus_Obj", 0, 5, 1, false, 0, 0, 0.0, 255.0); 
            // Handwheel_PulseCount is the only analog input with 4 as its fifth argument. Its
            // upper bound is uint.MaxValue, 4294967295, converted exactly to double. The int
            // property for this port can therefore be asked for values above int.MaxValue.
            Handwheel_PulseCount_Obj = new InAnalogPort(this, "Handwheel_PulseCount_Obj", 1, 6, 4, false, 0, 0, 0.0, (double)uint.MaxValue); 
            // Running number 2, and a 0.0 to 10.0 range shared with Handwheel_AxisNo_Obj on the
            // next line.
            Handwheel_Ratio_Obj = new InAnalogPort(this, "Handwheel_Ratio_Obj", 2, 10, 1, false, 0, 0, 0.0, 10.0); 
            // Running number 3. The integer view of this port decides Handwheel_None at the end of
            // the class.
            Handwheel_AxisNo_Obj = new InAnalogPort(this, "Handwheel_AxisNo_Obj", 3, 11, 1, false, 0, 0, 0.0, 10.0); 
            // Status is created last but has 0 as its fourth argument, below DrillStatus's 5, so
            // the creation order does not follow that argument.
            Status_Obj = new InAnalogPort(this, "Status_Obj", 4, 0, 1, false, 0, 0, 0.0, 255.0); 
            // The only analog output: running number 0, then 6 and 2, false, and a 0.0 to 10.0
            // range. AVC, AVC_Raw and AVC_Obj near the end of the class wrap it.
            AVC_Obj = new OutAnalogPort(this, "AVC_Obj", 0, 6, 2, false, 0.0, 10.0); 

            // Each helper follows the same three steps: construct with this controller, store in
            // its field, pass to the inherited Add. The steps come after all the ports, so a
            // helper's constructor finds the controller's port properties set.
            DrillTap = new DrillTap(this);
            Add(DrillTap);
            HoldTime = new HoldTime(this);
            Add(HoldTime);
            LambdaPlc = new LambdaPLC(this);
            Add(LambdaPlc);
            Latch = new Latch(this);
            Add(Latch);
            // PortConfig is the only helper whose constructor takes a second argument, the number
            // 220.
            PortConfig = new PortConfig(this, 220);
            Add(PortConfig);
            SendTotalPulse = new SendTotalPulse(this);
            // SendTotalPulse is the sixth and last helper added; nothing else in the constructor
            // follows it.
            Add(SendTotalPulse);
            

        }

        /// <summary>
        /// Maps a bare port name to an entry of the inherited PortOffset dictionary and returns -1
        /// on any miss. Only names that exist as properties of this class and start with X or Y can
        /// succeed. "X03" passes both checks and returns PortOffset["X03_Obj"] if that key is
        /// present. "SX03" exists but starts with S, so it gives -1. "X16" has no property, so it
        /// gives -1 at the first check.
        /// </summary>
        public override int GetPortOffset(string portName)
        {
            // GetProperty matches public properties by exact, case-sensitive name and returns null
            // when none matches. A null portName makes GetProperty throw ArgumentNullException,
            // and this method lets it propagate.
            if (GetType().GetProperty(portName) == null)
            {
                return -1;
            }
                
			// Names such as Axis0_Enable, Handwheel_Axis0 or SY00 exist but fail this test, so
			// only the X and Y groups can return an offset.
			if ((portName.StartsWith("X") || portName.StartsWith("Y")))
            {
                // The key looked up carries the _Obj suffix, while the property check above used
                // the bare name. Passing "X03_Obj" itself passes both checks but builds the key
                // "X03_Obj_Obj".
                string porttmp = portName + "_Obj";
                if (this.PortOffset.ContainsKey(porttmp))
                    return this.PortOffset[porttmp];

            }
			// A single result, -1, covers a missing property, a name with another prefix, and a
			// name absent from PortOffset alike.
			return -1;
        }

        /// <summary>
        /// Backing store for PortPrefixBases. It is static, so all LD3D instances share it, and it
        /// stays null until the getter first runs.
        /// </summary>
        private static Dictionary<string, int> portPrefixBases;

        /// <summary>
        /// Table from a name prefix to a number: "X" maps to NUMOF_AXIS and "Y" to 16. These equal
        /// the fifth constructor arguments of X00_Obj and Y00_Obj, so a name's digits plus its base
        /// give that port's index. X05 gives 32 + 5 = 37 and Y05 gives 16 + 5 = 21, matching
        /// X05_Obj and Y05_Obj.
        /// </summary>
        private static Dictionary<string, int> PortPrefixBases
        {
            get
            {
                // Built on first access only; every later read skips this block.
                if (portPrefixBases == null)
                {
                    portPrefixBases = new Dictionary<string, int>();
                    portPrefixBases.Add("X", NUMOF_AXIS); // start from 32
                    portPrefixBases.Add("Y", 16);   // start from 16
                }

                // Hands out the stored Dictionary itself, so any change made through the returned
                // reference is seen by every later reader.
                return portPrefixBases;
            }
        }

        /// <summary>
        /// Forces or releases a bit port by property name. The name must be the full property that
        /// holds the port object, such as "X00_Obj", because this method does not append _Obj the
        /// way GetBitPort does. Any failure inside, from a missing property to a failed cast,
        /// surfaces as a new Exception.
        /// </summary>
        public override void SetPortEmulate(string port, EMULATE_STATE emulate)
        {
            try
            {
                // Lookup, read and cast happen in one expression. A name with no property gives
                // null from GetProperty and then a NullReferenceException on GetValue. "X00" names
                // the bool property, so casting the boxed bool to BitPort throws
                // InvalidCastException. A null name makes GetProperty throw. All three land in the
                // catch below.
                BitPort busport = (BitPort)GetType().GetProperty(port).GetValue(this, null);

                // NONE clears the override by setting it to null. ON forces
                // true, and any other state forces false.
                if (EMULATE_STATE.NONE == emulate)
                {
                    // Emulate accepts null, so its type is a nullable value type or a reference
                    // type.
                    busport.Emulate = null;
                }
                else
                {
                    busport.Emulate = (emulate == EMULATE_STATE.ON);
                }
            }
            catch (Exception ex)
            {
                // Rethrows as a plain Exception whose text is a Chinese prefix, the port name, a
                // Chinese suffix and the inner message. The caught exception is not passed as
                // InnerException, so callers see neither its type nor its stack trace.
                throw new Exception("设置" + port + "失败，" + ex.Message);
            }

        }

        /// <summary>
        /// Returns the port object for a bare port name: "X00" reads the property "X00_Obj". The
        /// result is cast to BitPort, so this method is meant for names whose _Obj property holds a
        /// bit port.
        /// </summary>
        public override BitPort GetBitPort(string port)
        {
            // A null port becomes the name "_Obj", because string concatenation treats null as
            // empty. No property has that name, so the call ends in the wrapped exception below.
            try
            {
                // A name that already ends in _Obj is looked up with a doubled suffix such as
                // "X00_Obj_Obj". Nothing is found, and GetValue fails with a
                // NullReferenceException. SetPortEmulate works the other way and expects the
                // suffix to be present already.
                return ((BitPort)GetType().GetProperty(port + "_Obj").GetValue(this, null));
            }
            catch (Exception ex)
            {
                // Wrapped the same way as in SetPortEmulate, with the same message text, so the
                // text alone does not tell which of the two methods failed.
                throw new Exception("设置" + port + "失败，" + ex.Message);
            }
        }

        #region SX							
							
				
        /// <summary>
        /// Every bit port below follows one shape: a BitPortAttr attribute, an _Obj property
        /// holding the port built in the constructor, and a bool property over its Value. SX ports
        /// carry the flags (true, true, false) with IsVisibility false. The X group has the same
        /// three flags but IsVisibility true.
        /// </summary>
        [BitPortAttr(true, true, false,IsVisibility = false)]
		public InBitPort SX00_Obj { get; private set; }
		/// <summary>
		/// Reads SX00_Obj.Value on every access. The private setter has an empty body, so an
		/// assignment written inside the class compiles but changes nothing. Input values can only
		/// come through the port object.
		/// </summary>
		public bool SX00{get{return SX00_Obj.Value ;}private set{} }
        [BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX01_Obj { get; private set; }
		public bool SX01{get{return SX01_Obj.Value ;}private set{} }
        [BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX02_Obj { get; private set; }
		public bool SX02{get{return SX02_Obj.Value ;}private set{} }
        [BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX03_Obj { get; private set; }
		public bool SX03{get{return SX03_Obj.Value ;}private set{} }
        [BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX04_Obj { get; private set; }
		public bool SX04{get{return SX04_Obj.Value ;}private set{} }
        [BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX05_Obj { get; private set; }
		public bool SX05{get{return SX05_Obj.Value ;}private set{} }
        [BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX06_Obj { get; private set; }
		public bool SX06{get{return SX06_Obj.Value ;}private set{} }
        [BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX07_Obj { get; private set; }
		public bool SX07{get{return SX07_Obj.Value ;}private set{} }
        [BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX08_Obj { get; private set; }
		public bool SX08{get{return SX08_Obj.Value ;}private set{} }
        [BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX09_Obj { get; private set; }
		public bool SX09{get{return SX09_Obj.Value ;}private set{} }
        [BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX10_Obj { get; private set; }
		public bool SX10{get{return SX10_Obj.Value ;}private set{} }
        [BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX11_Obj { get; private set; }
		public bool SX11{get{return SX11_Obj.Value ;}private set{} }
        [BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX12_Obj { get; private set; }
		public bool SX12{get{return SX12_Obj.Value ;}private set{} }
        [BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX13_Obj { get; private set; }
		public bool SX13{get{return SX13_Obj.Value ;}private set{} }
        [BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX14_Obj { get; private set; }
		public bool SX14{get{return SX14_Obj.Value ;}private set{} }
        [BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX15_Obj { get; private set; }
		public bool SX15{get{return SX15_Obj.Value ;}private set{} }
        #endregion SX

				
        #region Handwheel_Ratio							
							
				
        /// <summary>
        /// Handwheel_Ratio ports use the flags (false, true, false) with IsVisibility true, a
        /// combination shared only with the Handwheel_Axis group.
        /// </summary>
        [BitPortAttr(false, true, false, IsVisibility = true)]
		public InBitPort Handwheel_Ratio0_Obj { get; private set; }
		/// <summary>
		/// Reads Handwheel_Ratio0_Obj.Value on each access. This bool is separate from the int
		/// property Handwheel_Ratio further down, which reads an analog port.
		/// </summary>
		public bool Handwheel_Ratio0{get{return Handwheel_Ratio0_Obj.Value ;}private set{} }
        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Ratio1_Obj { get; private set; }
		public bool Handwheel_Ratio1{get{return Handwheel_Ratio1_Obj.Value ;}private set{} }
        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Ratio2_Obj { get; private set; }
		public bool Handwheel_Ratio2{get{return Handwheel_Ratio2_Obj.Value ;}private set{} }
        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Ratio3_Obj { get; private set; }
		public bool Handwheel_Ratio3{get{return Handwheel_Ratio3_Obj.Value ;}private set{} }
        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Ratio4_Obj { get; private set; }
		public bool Handwheel_Ratio4{get{return Handwheel_Ratio4_Obj.Value ;}private set{} }
        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Ratio5_Obj { get; private set; }
		public bool Handwheel_Ratio5{get{return Handwheel_Ratio5_Obj.Value ;}private set{} }
        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Ratio6_Obj { get; private set; }
		public bool Handwheel_Ratio6{get{return Handwheel_Ratio6_Obj.Value ;}private set{} }
        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Ratio7_Obj { get; private set; }
		public bool Handwheel_Ratio7{get{return Handwheel_Ratio7_Obj.Value ;}private set{} }
        #endregion Handwheel_Ratio

				
        #region Handwheel_Axis							
							
				
        /// <summary>
        /// Same attribute values as the ratio group. How each axis bit lines up with its third
        /// constructor argument is set in the constructor, where Axis3 to Axis5 are not in
        /// ascending order.
        /// </summary>
        [BitPortAttr(false, true, false, IsVisibility = true)]
		public InBitPort Handwheel_Axis0_Obj { get; private set; }
		/// <summary>
		/// Reads Handwheel_Axis0_Obj.Value. This bool is separate from the int Handwheel_AxisNo,
		/// which reads an analog port.
		/// </summary>
		public bool Handwheel_Axis0{get{return Handwheel_Axis0_Obj.Value ;}private set{} }
        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Axis1_Obj { get; private set; }
		public bool Handwheel_Axis1{get{return Handwheel_Axis1_Obj.Value ;}private set{} }
        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Axis2_Obj { get; private set; }
		public bool Handwheel_Axis2{get{return Handwheel_Axis2_Obj.Value ;}private set{} }
        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Axis3_Obj { get; private set; }
		public bool Handwheel_Axis3{get{return Handwheel_Axis3_Obj.Value ;}private set{} }
        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Axis4_Obj { get; private set; }
		public bool Handwheel_Axis4{get{return Handwheel_Axis4_Obj.Value ;}private set{} }
        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Axis5_Obj { get; private set; }
		public bool Handwheel_Axis5{get{return Handwheel_Axis5_Obj.Value ;}private set{} }
        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Axis6_Obj { get; private set; }
		public bool Handwheel_Axis6{get{return Handwheel_Axis6_Obj.Value ;}private set{} }
        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Axis7_Obj { get; private set; }
		public bool Handwheel_Axis7{get{return Handwheel_Axis7_Obj.Value ;}private set{} }
        #endregion Handwheel_Axis

				
        #region X							
							
				
        /// <summary>
        /// X inputs are the only visible group with the flags (true, true, false). The bare names
        /// X00 to X15 are what GetPortOffset accepts, since it checks that the bare property exists
        /// and starts with X.
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility = true)]
		public InBitPort X00_Obj { get; private set; }
		/// <summary>
		/// GetBitPort("X00") returns the same object this property reads, X00_Obj, whose
		/// constructor index is NUMOF_AXIS.
		/// </summary>
		public bool X00{get{return X00_Obj.Value ;}private set{} }
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X01_Obj { get; private set; }
		public bool X01{get{return X01_Obj.Value ;}private set{} }
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X02_Obj { get; private set; }
		public bool X02{get{return X02_Obj.Value ;}private set{} }
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X03_Obj { get; private set; }
		public bool X03{get{return X03_Obj.Value ;}private set{} }
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X04_Obj { get; private set; }
		public bool X04{get{return X04_Obj.Value ;}private set{} }
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X05_Obj { get; private set; }
		public bool X05{get{return X05_Obj.Value ;}private set{} }
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X06_Obj { get; private set; }
		public bool X06{get{return X06_Obj.Value ;}private set{} }
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X07_Obj { get; private set; }
		public bool X07{get{return X07_Obj.Value ;}private set{} }
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X08_Obj { get; private set; }
		public bool X08{get{return X08_Obj.Value ;}private set{} }
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X09_Obj { get; private set; }
		public bool X09{get{return X09_Obj.Value ;}private set{} }
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X10_Obj { get; private set; }
		public bool X10{get{return X10_Obj.Value ;}private set{} }
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X11_Obj { get; private set; }
		public bool X11{get{return X11_Obj.Value ;}private set{} }
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X12_Obj { get; private set; }
		public bool X12{get{return X12_Obj.Value ;}private set{} }
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X13_Obj { get; private set; }
		public bool X13{get{return X13_Obj.Value ;}private set{} }
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X14_Obj { get; private set; }
		public bool X14{get{return X14_Obj.Value ;}private set{} }
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X15_Obj { get; private set; }
		public bool X15{get{return X15_Obj.Value ;}private set{} }
        #endregion X

				
        #region Axis0_Alarm							
							
				
        /// <summary>
        /// Alarm, Zero and HoldState inputs all use (false, false, false) with IsVisibility true.
        /// Each has a read-only bool with an empty private setter, like every input. GetPortOffset
        /// returns -1 for all of them because their names start with A.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
		public InBitPort Axis0_Alarm_Obj { get; private set; }
		/// <summary>
		/// Reads Axis0_Alarm_Obj.Value, the port built with NUMOF_AXIS as its third argument and
		/// index 48.
		/// </summary>
		public bool Axis0_Alarm{get{return Axis0_Alarm_Obj.Value ;}private set{} }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis1_Alarm_Obj { get; private set; }
		public bool Axis1_Alarm{get{return Axis1_Alarm_Obj.Value ;}private set{} }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis2_Alarm_Obj { get; private set; }
		public bool Axis2_Alarm{get{return Axis2_Alarm_Obj.Value ;}private set{} }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis3_Alarm_Obj { get; private set; }
		public bool Axis3_Alarm{get{return Axis3_Alarm_Obj.Value ;}private set{} }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis4_Alarm_Obj { get; private set; }
		public bool Axis4_Alarm{get{return Axis4_Alarm_Obj.Value ;}private set{} }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis5_Alarm_Obj { get; private set; }
		public bool Axis5_Alarm{get{return Axis5_Alarm_Obj.Value ;}private set{} }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis6_Alarm_Obj { get; private set; }
		public bool Axis6_Alarm{get{return Axis6_Alarm_Obj.Value ;}private set{} }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis7_Alarm_Obj { get; private set; }
		public bool Axis7_Alarm{get{return Axis7_Alarm_Obj.Value ;}private set{} }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis8_Alarm_Obj { get; private set; }
		public bool Axis8_Alarm{get{return Axis8_Alarm_Obj.Value ;}private set{} }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis9_Alarm_Obj { get; private set; }
		public bool Axis9_Alarm{get{return Axis9_Alarm_Obj.Value ;}private set{} }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis10_Alarm_Obj { get; private set; }
		public bool Axis10_Alarm{get{return Axis10_Alarm_Obj.Value ;}private set{} }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis11_Alarm_Obj { get; private set; }
		public bool Axis11_Alarm{get{return Axis11_Alarm_Obj.Value ;}private set{} }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis12_Alarm_Obj { get; private set; }
		public bool Axis12_Alarm{get{return Axis12_Alarm_Obj.Value ;}private set{} }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis13_Alarm_Obj { get; private set; }
		public bool Axis13_Alarm{get{return Axis13_Alarm_Obj.Value ;}private set{} }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis14_Alarm_Obj { get; private set; }
		public bool Axis14_Alarm{get{return Axis14_Alarm_Obj.Value ;}private set{} }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis15_Alarm_Obj { get; private set; }
		public bool Axis15_Alarm{get{return Axis15_Alarm_Obj.Value ;}private set{} }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis16_Alarm_Obj { get; private set; }
		public bool Axis16_Alarm{get{return Axis16_Alarm_Obj.Value ;}private set{} }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis17_Alarm_Obj { get; private set; }
		public bool Axis17_Alarm{get{return Axis17_Alarm_Obj.Value ;}private set{} }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis18_Alarm_Obj { get; private set; }
		public bool Axis18_Alarm{get{return Axis18_Alarm_Obj.Value ;}private set{} }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis19_Alarm_Obj { get; private set; }
		public bool Axis19_Alarm{get{return Axis19_Alarm_Obj.Value ;}private set{} }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis20_Alarm_Obj { get; private set; }
		public bool Axis20_Alarm{get{return Axis20_Alarm_Obj.Value ;}private set{} }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis21_Alarm_Obj { get; private set; }
		public bool Axis21_Alarm{get{return Axis21_Alarm_Obj.Value ;}private set{} }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis22_Alarm_Obj { get; private set; }
		public bool Axis22_Alarm{get{return Axis22_Alarm_Obj.Value ;}private set{} }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis23_Alarm_Obj { get; private set; }
		public bool Axis23_Alarm{get{return Axis23_Alarm_Obj.Value ;}private set{} }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis24_Alarm_Obj { get; private set; }
		public bool Axis24_Alarm{get{return Axis24_Alarm_Obj.Value ;}private set{} }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis25_Alarm_Obj { get; private set; }
		public bool Axis25_Alarm{get{return Axis25_Alarm_Obj.Value ;}private set{} }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis26_Alarm_Obj { get; private set; }
		public bool Axis26_Alarm{get{return Axis26_Alarm_Obj.Value ;}private set{} }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis27_Alarm_Obj { get; private set; }
		public bool Axis27_Alarm{get{return Axis27_Alarm_Obj.Value ;}private set{} }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis28_Alarm_Obj { get; private set; }
		public bool Axis28_Alarm{get{return Axis28_Alarm_Obj.Value ;}private set{} }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis29_Alarm_Obj { get; private set; }
		public bool Axis29_Alarm{get{return Axis29_Alarm_Obj.Value ;}private set{} }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis30_Alarm_Obj { get; private set; }
		public bool Axis30_Alarm{get{return Axis30_Alarm_Obj.Value ;}private set{} }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis31_Alarm_Obj { get; private set; }
		public bool Axis31_Alarm{get{return Axis31_Alarm_Obj.Value ;}private set{} }
        #endregion Axis0_Alarm

				
        #region Axis0_Zero							
							
				
        /// <summary>
        /// Zero group for Axis0 to Axis31, with the same attribute and accessor shape as the Alarm
        /// group and indices 80 to 111.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
		public InBitPort Axis0_Zero_Obj { get; private set; }
		/// <summary>
		/// Reads Axis0_Zero_Obj.Value, the port with third argument 64 and index 80.
		/// </summary>
		public bool Axis0_Zero{get{return Axis0_Zero_Obj.Value ;}private set{} }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis1_Zero_Obj { get; private set; }
		public bool Axis1_Zero{get{return Axis1_Zero_Obj.Value ;}private set{} }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis2_Zero_Obj { get; private set; }
		public bool Axis2_Zero{get{return Axis2_Zero_Obj.Value ;}private set{} }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis3_Zero_Obj { get; private set; }
		public bool Axis3_Zero{get{return Axis3_Zero_Obj.Value ;}private set{} }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis4_Zero_Obj { get; private set; }
		public bool Axis4_Zero{get{return Axis4_Zero_Obj.Value ;}private set{} }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis5_Zero_Obj { get; private set; }
		public bool Axis5_Zero{get{return Axis5_Zero_Obj.Value ;}private set{} }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis6_Zero_Obj { get; private set; }
		public bool Axis6_Zero{get{return Axis6_Zero_Obj.Value ;}private set{} }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis7_Zero_Obj { get; private set; }
		public bool Axis7_Zero{get{return Axis7_Zero_Obj.Value ;}private set{} }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis8_Zero_Obj { get; private set; }
		public bool Axis8_Zero{get{return Axis8_Zero_Obj.Value ;}private set{} }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis9_Zero_Obj { get; private set; }
		public bool Axis9_Zero{get{return Axis9_Zero_Obj.Value ;}private set{} }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis10_Zero_Obj { get; private set; }
		public bool Axis10_Zero{get{return Axis10_Zero_Obj.Value ;}private set{} }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis11_Zero_Obj { get; private set; }
		public bool Axis11_Zero{get{return Axis11_Zero_Obj.Value ;}private set{} }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis12_Zero_Obj { get; private set; }
		public bool Axis12_Zero{get{return Axis12_Zero_Obj.Value ;}private set{} }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis13_Zero_Obj { get; private set; }
		public bool Axis13_Zero{get{return Axis13_Zero_Obj.Value ;}private set{} }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis14_Zero_Obj { get; private set; }
		public bool Axis14_Zero{get{return Axis14_Zero_Obj.Value ;}private set{} }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis15_Zero_Obj { get; private set; }
		public bool Axis15_Zero{get{return Axis15_Zero_Obj.Value ;}private set{} }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis16_Zero_Obj { get; private set; }
		public bool Axis16_Zero{get{return Axis16_Zero_Obj.Value ;}private set{} }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis17_Zero_Obj { get; private set; }
		public bool Axis17_Zero{get{return Axis17_Zero_Obj.Value ;}private set{} }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis18_Zero_Obj { get; private set; }
		public bool Axis18_Zero{get{return Axis18_Zero_Obj.Value ;}private set{} }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis19_Zero_Obj { get; private set; }
		public bool Axis19_Zero{get{return Axis19_Zero_Obj.Value ;}private set{} }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis20_Zero_Obj { get; private set; }
		public bool Axis20_Zero{get{return Axis20_Zero_Obj.Value ;}private set{} }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis21_Zero_Obj { get; private set; }
		public bool Axis21_Zero{get{return Axis21_Zero_Obj.Value ;}private set{} }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis22_Zero_Obj { get; private set; }
		public bool Axis22_Zero{get{return Axis22_Zero_Obj.Value ;}private set{} }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis23_Zero_Obj { get; private set; }
		public bool Axis23_Zero{get{return Axis23_Zero_Obj.Value ;}private set{} }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis24_Zero_Obj { get; private set; }
		public bool Axis24_Zero{get{return Axis24_Zero_Obj.Value ;}private set{} }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis25_Zero_Obj { get; private set; }
		public bool Axis25_Zero{get{return Axis25_Zero_Obj.Value ;}private set{} }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis26_Zero_Obj { get; private set; }
		public bool Axis26_Zero{get{return Axis26_Zero_Obj.Value ;}private set{} }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis27_Zero_Obj { get; private set; }
		public bool Axis27_Zero{get{return Axis27_Zero_Obj.Value ;}private set{} }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis28_Zero_Obj { get; private set; }
		public bool Axis28_Zero{get{return Axis28_Zero_Obj.Value ;}private set{} }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis29_Zero_Obj { get; private set; }
		public bool Axis29_Zero{get{return Axis29_Zero_Obj.Value ;}private set{} }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis30_Zero_Obj { get; private set; }
		public bool Axis30_Zero{get{return Axis30_Zero_Obj.Value ;}private set{} }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis31_Zero_Obj { get; private set; }
		public bool Axis31_Zero{get{return Axis31_Zero_Obj.Value ;}private set{} }
        #endregion Axis0_Zero

				
        #region Axis0_HoldState							
							
				
        /// <summary>
        /// HoldState group, the last 32 inputs, with indices 112 to 143. Unlike Alarm and Zero,
        /// these ports were built with -1 as their third argument.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
		public InBitPort Axis0_HoldState_Obj { get; private set; }
		/// <summary>
		/// Reads Axis0_HoldState_Obj.Value, input index 112.
		/// </summary>
		public bool Axis0_HoldState{get{return Axis0_HoldState_Obj.Value ;}private set{} }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis1_HoldState_Obj { get; private set; }
		public bool Axis1_HoldState{get{return Axis1_HoldState_Obj.Value ;}private set{} }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis2_HoldState_Obj { get; private set; }
		public bool Axis2_HoldState{get{return Axis2_HoldState_Obj.Value ;}private set{} }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis3_HoldState_Obj { get; private set; }
		public bool Axis3_HoldState{get{return Axis3_HoldState_Obj.Value ;}private set{} }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis4_HoldState_Obj { get; private set; }
		public bool Axis4_HoldState{get{return Axis4_HoldState_Obj.Value ;}private set{} }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis5_HoldState_Obj { get; private set; }
		public bool Axis5_HoldState{get{return Axis5_HoldState_Obj.Value ;}private set{} }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis6_HoldState_Obj { get; private set; }
		public bool Axis6_HoldState{get{return Axis6_HoldState_Obj.Value ;}private set{} }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis7_HoldState_Obj { get; private set; }
		public bool Axis7_HoldState{get{return Axis7_HoldState_Obj.Value ;}private set{} }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis8_HoldState_Obj { get; private set; }
		public bool Axis8_HoldState{get{return Axis8_HoldState_Obj.Value ;}private set{} }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis9_HoldState_Obj { get; private set; }
		public bool Axis9_HoldState{get{return Axis9_HoldState_Obj.Value ;}private set{} }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis10_HoldState_Obj { get; private set; }
		public bool Axis10_HoldState{get{return Axis10_HoldState_Obj.Value ;}private set{} }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis11_HoldState_Obj { get; private set; }
		public bool Axis11_HoldState{get{return Axis11_HoldState_Obj.Value ;}private set{} }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis12_HoldState_Obj { get; private set; }
		public bool Axis12_HoldState{get{return Axis12_HoldState_Obj.Value ;}private set{} }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis13_HoldState_Obj { get; private set; }
		public bool Axis13_HoldState{get{return Axis13_HoldState_Obj.Value ;}private set{} }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis14_HoldState_Obj { get; private set; }
		public bool Axis14_HoldState{get{return Axis14_HoldState_Obj.Value ;}private set{} }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis15_HoldState_Obj { get; private set; }
		public bool Axis15_HoldState{get{return Axis15_HoldState_Obj.Value ;}private set{} }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis16_HoldState_Obj { get; private set; }
		public bool Axis16_HoldState{get{return Axis16_HoldState_Obj.Value ;}private set{} }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis17_HoldState_Obj { get; private set; }
		public bool Axis17_HoldState{get{return Axis17_HoldState_Obj.Value ;}private set{} }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis18_HoldState_Obj { get; private set; }
		public bool Axis18_HoldState{get{return Axis18_HoldState_Obj.Value ;}private set{} }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis19_HoldState_Obj { get; private set; }
		public bool Axis19_HoldState{get{return Axis19_HoldState_Obj.Value ;}private set{} }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis20_HoldState_Obj { get; private set; }
		public bool Axis20_HoldState{get{return Axis20_HoldState_Obj.Value ;}private set{} }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis21_HoldState_Obj { get; private set; }
		public bool Axis21_HoldState{get{return Axis21_HoldState_Obj.Value ;}private set{} }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis22_HoldState_Obj { get; private set; }
		public bool Axis22_HoldState{get{return Axis22_HoldState_Obj.Value ;}private set{} }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis23_HoldState_Obj { get; private set; }
		public bool Axis23_HoldState{get{return Axis23_HoldState_Obj.Value ;}private set{} }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis24_HoldState_Obj { get; private set; }
		public bool Axis24_HoldState{get{return Axis24_HoldState_Obj.Value ;}private set{} }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis25_HoldState_Obj { get; private set; }
		public bool Axis25_HoldState{get{return Axis25_HoldState_Obj.Value ;}private set{} }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis26_HoldState_Obj { get; private set; }
		public bool Axis26_HoldState{get{return Axis26_HoldState_Obj.Value ;}private set{} }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis27_HoldState_Obj { get; private set; }
		public bool Axis27_HoldState{get{return Axis27_HoldState_Obj.Value ;}private set{} }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis28_HoldState_Obj { get; private set; }
		public bool Axis28_HoldState{get{return Axis28_HoldState_Obj.Value ;}private set{} }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis29_HoldState_Obj { get; private set; }
		public bool Axis29_HoldState{get{return Axis29_HoldState_Obj.Value ;}private set{} }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis30_HoldState_Obj { get; private set; }
		public bool Axis30_HoldState{get{return Axis30_HoldState_Obj.Value ;}private set{} }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis31_HoldState_Obj { get; private set; }
		public bool Axis31_HoldState{get{return Axis31_HoldState_Obj.Value ;}private set{} }
        #endregion Axis0_HoldState

				
        #region SY							
							
				
        /// <summary>
        /// Outputs differ from inputs in two ways. The _Obj property has a public setter, so code
        /// outside the class can replace the port object. The bool property's setter writes through
        /// to the port. SY is the only output group with IsVisibility false.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = false)]
		public OutBitPort SY00_Obj { get; set; }
		/// <summary>
		/// Assigning SY00 stores into SY00_Obj.Value, and reading returns that same Value. If
		/// SY00_Obj is replaced through its public setter, both accessors follow the new object.
		/// </summary>
		public bool SY00{get{return SY00_Obj.Value ;}set{SY00_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = false)]
        public OutBitPort SY01_Obj { get; set; }
		public bool SY01{get{return SY01_Obj.Value ;}set{SY01_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = false)]
        public OutBitPort SY02_Obj { get; set; }
		public bool SY02{get{return SY02_Obj.Value ;}set{SY02_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = false)]
        public OutBitPort SY03_Obj { get; set; }
		public bool SY03{get{return SY03_Obj.Value ;}set{SY03_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = false)]
        public OutBitPort SY04_Obj { get; set; }
		public bool SY04{get{return SY04_Obj.Value ;}set{SY04_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = false)]
        public OutBitPort SY05_Obj { get; set; }
		public bool SY05{get{return SY05_Obj.Value ;}set{SY05_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = false)]
        public OutBitPort SY06_Obj { get; set; }
		public bool SY06{get{return SY06_Obj.Value ;}set{SY06_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = false)]
        public OutBitPort SY07_Obj { get; set; }
		public bool SY07{get{return SY07_Obj.Value ;}set{SY07_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = false)]
        public OutBitPort SY08_Obj { get; set; }
		public bool SY08{get{return SY08_Obj.Value ;}set{SY08_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = false)]
        public OutBitPort SY09_Obj { get; set; }
		public bool SY09{get{return SY09_Obj.Value ;}set{SY09_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = false)]
        public OutBitPort SY10_Obj { get; set; }
		public bool SY10{get{return SY10_Obj.Value ;}set{SY10_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = false)]
        public OutBitPort SY11_Obj { get; set; }
		public bool SY11{get{return SY11_Obj.Value ;}set{SY11_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = false)]
        public OutBitPort SY12_Obj { get; set; }
		public bool SY12{get{return SY12_Obj.Value ;}set{SY12_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = false)]
        public OutBitPort SY13_Obj { get; set; }
		public bool SY13{get{return SY13_Obj.Value ;}set{SY13_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = false)]
        public OutBitPort SY14_Obj { get; set; }
		public bool SY14{get{return SY14_Obj.Value ;}set{SY14_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = false)]
        public OutBitPort SY15_Obj { get; set; }
		public bool SY15{get{return SY15_Obj.Value ;}set{SY15_Obj.Value = value; } }
        #endregion SY

				
        #region Y							
							
				
        /// <summary>
        /// Y outputs are visible and use the flags (false, false, false). The bare names Y00 to Y15
        /// pass GetPortOffset's prefix check. Y05 plus the base 16 from PortPrefixBases gives 21,
        /// Y05_Obj's index.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
		public OutBitPort Y00_Obj { get; set; }
		/// <summary>
		/// Write-through bool over Y00_Obj, output index 16, equal to the Y base in
		/// PortPrefixBases.
		/// </summary>
		public bool Y00{get{return Y00_Obj.Value ;}set{Y00_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y01_Obj { get; set; }
		public bool Y01{get{return Y01_Obj.Value ;}set{Y01_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y02_Obj { get; set; }
		public bool Y02{get{return Y02_Obj.Value ;}set{Y02_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y03_Obj { get; set; }
		public bool Y03{get{return Y03_Obj.Value ;}set{Y03_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y04_Obj { get; set; }
		public bool Y04{get{return Y04_Obj.Value ;}set{Y04_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y05_Obj { get; set; }
		public bool Y05{get{return Y05_Obj.Value ;}set{Y05_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y06_Obj { get; set; }
		public bool Y06{get{return Y06_Obj.Value ;}set{Y06_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y07_Obj { get; set; }
		public bool Y07{get{return Y07_Obj.Value ;}set{Y07_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y08_Obj { get; set; }
		public bool Y08{get{return Y08_Obj.Value ;}set{Y08_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y09_Obj { get; set; }
		public bool Y09{get{return Y09_Obj.Value ;}set{Y09_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y10_Obj { get; set; }
		public bool Y10{get{return Y10_Obj.Value ;}set{Y10_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y11_Obj { get; set; }
		public bool Y11{get{return Y11_Obj.Value ;}set{Y11_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y12_Obj { get; set; }
		public bool Y12{get{return Y12_Obj.Value ;}set{Y12_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y13_Obj { get; set; }
		public bool Y13{get{return Y13_Obj.Value ;}set{Y13_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y14_Obj { get; set; }
		public bool Y14{get{return Y14_Obj.Value ;}set{Y14_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y15_Obj { get; set; }
		public bool Y15{get{return Y15_Obj.Value ;}set{Y15_Obj.Value = value; } }
        #endregion Y

				
        #region Axis0_Enable							
							
				
        /// <summary>
        /// Per-axis outputs Axis0 to Axis31 with indices 32 to 63, using the same attribute and
        /// write-through accessors as Y. Their names start with A, so GetPortOffset returns -1 for
        /// them. GetBitPort and SetPortEmulate still resolve them by name.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
		public OutBitPort Axis0_Enable_Obj { get; set; }
		/// <summary>
		/// Writes go straight to Axis0_Enable_Obj.Value, output index NUMOF_AXIS.
		/// </summary>
		public bool Axis0_Enable{get{return Axis0_Enable_Obj.Value ;}set{Axis0_Enable_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis1_Enable_Obj { get; set; }
		public bool Axis1_Enable{get{return Axis1_Enable_Obj.Value ;}set{Axis1_Enable_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis2_Enable_Obj { get; set; }
		public bool Axis2_Enable{get{return Axis2_Enable_Obj.Value ;}set{Axis2_Enable_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis3_Enable_Obj { get; set; }
		public bool Axis3_Enable{get{return Axis3_Enable_Obj.Value ;}set{Axis3_Enable_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis4_Enable_Obj { get; set; }
		public bool Axis4_Enable{get{return Axis4_Enable_Obj.Value ;}set{Axis4_Enable_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis5_Enable_Obj { get; set; }
		public bool Axis5_Enable{get{return Axis5_Enable_Obj.Value ;}set{Axis5_Enable_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis6_Enable_Obj { get; set; }
		public bool Axis6_Enable{get{return Axis6_Enable_Obj.Value ;}set{Axis6_Enable_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis7_Enable_Obj { get; set; }
		public bool Axis7_Enable{get{return Axis7_Enable_Obj.Value ;}set{Axis7_Enable_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis8_Enable_Obj { get; set; }
		public bool Axis8_Enable{get{return Axis8_Enable_Obj.Value ;}set{Axis8_Enable_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis9_Enable_Obj { get; set; }
		public bool Axis9_Enable{get{return Axis9_Enable_Obj.Value ;}set{Axis9_Enable_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis10_Enable_Obj { get; set; }
		public bool Axis10_Enable{get{return Axis10_Enable_Obj.Value ;}set{Axis10_Enable_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis11_Enable_Obj { get; set; }
		public bool Axis11_Enable{get{return Axis11_Enable_Obj.Value ;}set{Axis11_Enable_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis12_Enable_Obj { get; set; }
		public bool Axis12_Enable{get{return Axis12_Enable_Obj.Value ;}set{Axis12_Enable_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis13_Enable_Obj { get; set; }
		public bool Axis13_Enable{get{return Axis13_Enable_Obj.Value ;}set{Axis13_Enable_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis14_Enable_Obj { get; set; }
		public bool Axis14_Enable{get{return Axis14_Enable_Obj.Value ;}set{Axis14_Enable_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis15_Enable_Obj { get; set; }
		public bool Axis15_Enable{get{return Axis15_Enable_Obj.Value ;}set{Axis15_Enable_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis16_Enable_Obj { get; set; }
		public bool Axis16_Enable{get{return Axis16_Enable_Obj.Value ;}set{Axis16_Enable_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis17_Enable_Obj { get; set; }
		public bool Axis17_Enable{get{return Axis17_Enable_Obj.Value ;}set{Axis17_Enable_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis18_Enable_Obj { get; set; }
		public bool Axis18_Enable{get{return Axis18_Enable_Obj.Value ;}set{Axis18_Enable_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis19_Enable_Obj { get; set; }
		public bool Axis19_Enable{get{return Axis19_Enable_Obj.Value ;}set{Axis19_Enable_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis20_Enable_Obj { get; set; }
		public bool Axis20_Enable{get{return Axis20_Enable_Obj.Value ;}set{Axis20_Enable_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis21_Enable_Obj { get; set; }
		public bool Axis21_Enable{get{return Axis21_Enable_Obj.Value ;}set{Axis21_Enable_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis22_Enable_Obj { get; set; }
		public bool Axis22_Enable{get{return Axis22_Enable_Obj.Value ;}set{Axis22_Enable_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis23_Enable_Obj { get; set; }
		public bool Axis23_Enable{get{return Axis23_Enable_Obj.Value ;}set{Axis23_Enable_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis24_Enable_Obj { get; set; }
		public bool Axis24_Enable{get{return Axis24_Enable_Obj.Value ;}set{Axis24_Enable_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis25_Enable_Obj { get; set; }
		public bool Axis25_Enable{get{return Axis25_Enable_Obj.Value ;}set{Axis25_Enable_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis26_Enable_Obj { get; set; }
		public bool Axis26_Enable{get{return Axis26_Enable_Obj.Value ;}set{Axis26_Enable_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis27_Enable_Obj { get; set; }
		public bool Axis27_Enable{get{return Axis27_Enable_Obj.Value ;}set{Axis27_Enable_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis28_Enable_Obj { get; set; }
		public bool Axis28_Enable{get{return Axis28_Enable_Obj.Value ;}set{Axis28_Enable_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis29_Enable_Obj { get; set; }
		public bool Axis29_Enable{get{return Axis29_Enable_Obj.Value ;}set{Axis29_Enable_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis30_Enable_Obj { get; set; }
		public bool Axis30_Enable{get{return Axis30_Enable_Obj.Value ;}set{Axis30_Enable_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis31_Enable_Obj { get; set; }
		public bool Axis31_Enable{get{return Axis31_Enable_Obj.Value ;}set{Axis31_Enable_Obj.Value = value; } }
        #endregion Axis0_Enable

				
        #region Axis0_On							
							
				
        /// <summary>
        /// On group, indices 64 to 95, same shape as Enable.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
		public OutBitPort Axis0_On_Obj { get; set; }
		/// <summary>
		/// Write-through bool over Axis0_On_Obj, output index 64.
		/// </summary>
		public bool Axis0_On{get{return Axis0_On_Obj.Value ;}set{Axis0_On_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis1_On_Obj { get; set; }
		public bool Axis1_On{get{return Axis1_On_Obj.Value ;}set{Axis1_On_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis2_On_Obj { get; set; }
		public bool Axis2_On{get{return Axis2_On_Obj.Value ;}set{Axis2_On_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis3_On_Obj { get; set; }
		public bool Axis3_On{get{return Axis3_On_Obj.Value ;}set{Axis3_On_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis4_On_Obj { get; set; }
		public bool Axis4_On{get{return Axis4_On_Obj.Value ;}set{Axis4_On_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis5_On_Obj { get; set; }
		public bool Axis5_On{get{return Axis5_On_Obj.Value ;}set{Axis5_On_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis6_On_Obj { get; set; }
		public bool Axis6_On{get{return Axis6_On_Obj.Value ;}set{Axis6_On_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis7_On_Obj { get; set; }
		public bool Axis7_On{get{return Axis7_On_Obj.Value ;}set{Axis7_On_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis8_On_Obj { get; set; }
		public bool Axis8_On{get{return Axis8_On_Obj.Value ;}set{Axis8_On_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis9_On_Obj { get; set; }
		public bool Axis9_On{get{return Axis9_On_Obj.Value ;}set{Axis9_On_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis10_On_Obj { get; set; }
		public bool Axis10_On{get{return Axis10_On_Obj.Value ;}set{Axis10_On_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis11_On_Obj { get; set; }
		public bool Axis11_On{get{return Axis11_On_Obj.Value ;}set{Axis11_On_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis12_On_Obj { get; set; }
		public bool Axis12_On{get{return Axis12_On_Obj.Value ;}set{Axis12_On_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis13_On_Obj { get; set; }
		public bool Axis13_On{get{return Axis13_On_Obj.Value ;}set{Axis13_On_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis14_On_Obj { get; set; }
		public bool Axis14_On{get{return Axis14_On_Obj.Value ;}set{Axis14_On_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis15_On_Obj { get; set; }
		public bool Axis15_On{get{return Axis15_On_Obj.Value ;}set{Axis15_On_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis16_On_Obj { get; set; }
		public bool Axis16_On{get{return Axis16_On_Obj.Value ;}set{Axis16_On_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis17_On_Obj { get; set; }
		public bool Axis17_On{get{return Axis17_On_Obj.Value ;}set{Axis17_On_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis18_On_Obj { get; set; }
		public bool Axis18_On{get{return Axis18_On_Obj.Value ;}set{Axis18_On_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis19_On_Obj { get; set; }
		public bool Axis19_On{get{return Axis19_On_Obj.Value ;}set{Axis19_On_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis20_On_Obj { get; set; }
		public bool Axis20_On{get{return Axis20_On_Obj.Value ;}set{Axis20_On_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis21_On_Obj { get; set; }
		public bool Axis21_On{get{return Axis21_On_Obj.Value ;}set{Axis21_On_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis22_On_Obj { get; set; }
		public bool Axis22_On{get{return Axis22_On_Obj.Value ;}set{Axis22_On_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis23_On_Obj { get; set; }
		public bool Axis23_On{get{return Axis23_On_Obj.Value ;}set{Axis23_On_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis24_On_Obj { get; set; }
		public bool Axis24_On{get{return Axis24_On_Obj.Value ;}set{Axis24_On_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis25_On_Obj { get; set; }
		public bool Axis25_On{get{return Axis25_On_Obj.Value ;}set{Axis25_On_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis26_On_Obj { get; set; }
		public bool Axis26_On{get{return Axis26_On_Obj.Value ;}set{Axis26_On_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis27_On_Obj { get; set; }
		public bool Axis27_On{get{return Axis27_On_Obj.Value ;}set{Axis27_On_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis28_On_Obj { get; set; }
		public bool Axis28_On{get{return Axis28_On_Obj.Value ;}set{Axis28_On_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis29_On_Obj { get; set; }
		public bool Axis29_On{get{return Axis29_On_Obj.Value ;}set{Axis29_On_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis30_On_Obj { get; set; }
		public bool Axis30_On{get{return Axis30_On_Obj.Value ;}set{Axis30_On_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis31_On_Obj { get; set; }
		public bool Axis31_On{get{return Axis31_On_Obj.Value ;}set{Axis31_On_Obj.Value = value; } }
        #endregion Axis0_On

				
        #region Axis0_AlarmReset							
							
				
        /// <summary>
        /// AlarmReset group, indices 96 to 127. Setting the bool only stores true or false in the
        /// port, and nothing in this class changes it afterward. A later return to false has to be
        /// written by the caller.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
		public OutBitPort Axis0_AlarmReset_Obj { get; set; }
		/// <summary>
		/// Write-through bool over Axis0_AlarmReset_Obj, output index 96.
		/// </summary>
		public bool Axis0_AlarmReset{get{return Axis0_AlarmReset_Obj.Value ;}set{Axis0_AlarmReset_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis1_AlarmReset_Obj { get; set; }
		public bool Axis1_AlarmReset{get{return Axis1_AlarmReset_Obj.Value ;}set{Axis1_AlarmReset_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis2_AlarmReset_Obj { get; set; }
		public bool Axis2_AlarmReset{get{return Axis2_AlarmReset_Obj.Value ;}set{Axis2_AlarmReset_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis3_AlarmReset_Obj { get; set; }
		public bool Axis3_AlarmReset{get{return Axis3_AlarmReset_Obj.Value ;}set{Axis3_AlarmReset_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis4_AlarmReset_Obj { get; set; }
		public bool Axis4_AlarmReset{get{return Axis4_AlarmReset_Obj.Value ;}set{Axis4_AlarmReset_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis5_AlarmReset_Obj { get; set; }
		public bool Axis5_AlarmReset{get{return Axis5_AlarmReset_Obj.Value ;}set{Axis5_AlarmReset_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis6_AlarmReset_Obj { get; set; }
		public bool Axis6_AlarmReset{get{return Axis6_AlarmReset_Obj.Value ;}set{Axis6_AlarmReset_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis7_AlarmReset_Obj { get; set; }
		public bool Axis7_AlarmReset{get{return Axis7_AlarmReset_Obj.Value ;}set{Axis7_AlarmReset_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis8_AlarmReset_Obj { get; set; }
		public bool Axis8_AlarmReset{get{return Axis8_AlarmReset_Obj.Value ;}set{Axis8_AlarmReset_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis9_AlarmReset_Obj { get; set; }
		public bool Axis9_AlarmReset{get{return Axis9_AlarmReset_Obj.Value ;}set{Axis9_AlarmReset_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis10_AlarmReset_Obj { get; set; }
		public bool Axis10_AlarmReset{get{return Axis10_AlarmReset_Obj.Value ;}set{Axis10_AlarmReset_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis11_AlarmReset_Obj { get; set; }
		public bool Axis11_AlarmReset{get{return Axis11_AlarmReset_Obj.Value ;}set{Axis11_AlarmReset_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis12_AlarmReset_Obj { get; set; }
		public bool Axis12_AlarmReset{get{return Axis12_AlarmReset_Obj.Value ;}set{Axis12_AlarmReset_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis13_AlarmReset_Obj { get; set; }
		public bool Axis13_AlarmReset{get{return Axis13_AlarmReset_Obj.Value ;}set{Axis13_AlarmReset_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis14_AlarmReset_Obj { get; set; }
		public bool Axis14_AlarmReset{get{return Axis14_AlarmReset_Obj.Value ;}set{Axis14_AlarmReset_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis15_AlarmReset_Obj { get; set; }
		public bool Axis15_AlarmReset{get{return Axis15_AlarmReset_Obj.Value ;}set{Axis15_AlarmReset_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis16_AlarmReset_Obj { get; set; }
		public bool Axis16_AlarmReset{get{return Axis16_AlarmReset_Obj.Value ;}set{Axis16_AlarmReset_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis17_AlarmReset_Obj { get; set; }
		public bool Axis17_AlarmReset{get{return Axis17_AlarmReset_Obj.Value ;}set{Axis17_AlarmReset_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis18_AlarmReset_Obj { get; set; }
		public bool Axis18_AlarmReset{get{return Axis18_AlarmReset_Obj.Value ;}set{Axis18_AlarmReset_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis19_AlarmReset_Obj { get; set; }
		public bool Axis19_AlarmReset{get{return Axis19_AlarmReset_Obj.Value ;}set{Axis19_AlarmReset_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis20_AlarmReset_Obj { get; set; }
		public bool Axis20_AlarmReset{get{return Axis20_AlarmReset_Obj.Value ;}set{Axis20_AlarmReset_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis21_AlarmReset_Obj { get; set; }
		public bool Axis21_AlarmReset{get{return Axis21_AlarmReset_Obj.Value ;}set{Axis21_AlarmReset_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis22_AlarmReset_Obj { get; set; }
		public bool Axis22_AlarmReset{get{return Axis22_AlarmReset_Obj.Value ;}set{Axis22_AlarmReset_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis23_AlarmReset_Obj { get; set; }
		public bool Axis23_AlarmReset{get{return Axis23_AlarmReset_Obj.Value ;}set{Axis23_AlarmReset_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis24_AlarmReset_Obj { get; set; }
		public bool Axis24_AlarmReset{get{return Axis24_AlarmReset_Obj.Value ;}set{Axis24_AlarmReset_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis25_AlarmReset_Obj { get; set; }
		public bool Axis25_AlarmReset{get{return Axis25_AlarmReset_Obj.Value ;}set{Axis25_AlarmReset_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis26_AlarmReset_Obj { get; set; }
		public bool Axis26_AlarmReset{get{return Axis26_AlarmReset_Obj.Value ;}set{Axis26_AlarmReset_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis27_AlarmReset_Obj { get; set; }
		public bool Axis27_AlarmReset{get{return Axis27_AlarmReset_Obj.Value ;}set{Axis27_AlarmReset_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis28_AlarmReset_Obj { get; set; }
		public bool Axis28_AlarmReset{get{return Axis28_AlarmReset_Obj.Value ;}set{Axis28_AlarmReset_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis29_AlarmReset_Obj { get; set; }
		public bool Axis29_AlarmReset{get{return Axis29_AlarmReset_Obj.Value ;}set{Axis29_AlarmReset_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis30_AlarmReset_Obj { get; set; }
		public bool Axis30_AlarmReset{get{return Axis30_AlarmReset_Obj.Value ;}set{Axis30_AlarmReset_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis31_AlarmReset_Obj { get; set; }
		public bool Axis31_AlarmReset{get{return Axis31_AlarmReset_Obj.Value ;}set{Axis31_AlarmReset_Obj.Value = value; } }
        #endregion Axis0_AlarmReset

				
        #region Axis0_HoldEnable							
							
				
        /// <summary>
        /// HoldEnable group, indices 128 to 159, the last outputs. For the same axis number, the
        /// HoldEnable output index and the HoldState input index differ by 16. For Axis7 they are
        /// 135 and 119.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
		public OutBitPort Axis0_HoldEnable_Obj { get; set; }
		/// <summary>
		/// Write-through bool over Axis0_HoldEnable_Obj, output index 128.
		/// </summary>
		public bool Axis0_HoldEnable{get{return Axis0_HoldEnable_Obj.Value ;}set{Axis0_HoldEnable_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis1_HoldEnable_Obj { get; set; }
		public bool Axis1_HoldEnable{get{return Axis1_HoldEnable_Obj.Value ;}set{Axis1_HoldEnable_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis2_HoldEnable_Obj { get; set; }
		public bool Axis2_HoldEnable{get{return Axis2_HoldEnable_Obj.Value ;}set{Axis2_HoldEnable_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis3_HoldEnable_Obj { get; set; }
		public bool Axis3_HoldEnable{get{return Axis3_HoldEnable_Obj.Value ;}set{Axis3_HoldEnable_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis4_HoldEnable_Obj { get; set; }
		public bool Axis4_HoldEnable{get{return Axis4_HoldEnable_Obj.Value ;}set{Axis4_HoldEnable_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis5_HoldEnable_Obj { get; set; }
		public bool Axis5_HoldEnable{get{return Axis5_HoldEnable_Obj.Value ;}set{Axis5_HoldEnable_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis6_HoldEnable_Obj { get; set; }
		public bool Axis6_HoldEnable{get{return Axis6_HoldEnable_Obj.Value ;}set{Axis6_HoldEnable_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis7_HoldEnable_Obj { get; set; }
		public bool Axis7_HoldEnable{get{return Axis7_HoldEnable_Obj.Value ;}set{Axis7_HoldEnable_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis8_HoldEnable_Obj { get; set; }
		public bool Axis8_HoldEnable{get{return Axis8_HoldEnable_Obj.Value ;}set{Axis8_HoldEnable_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis9_HoldEnable_Obj { get; set; }
		public bool Axis9_HoldEnable{get{return Axis9_HoldEnable_Obj.Value ;}set{Axis9_HoldEnable_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis10_HoldEnable_Obj { get; set; }
		public bool Axis10_HoldEnable{get{return Axis10_HoldEnable_Obj.Value ;}set{Axis10_HoldEnable_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis11_HoldEnable_Obj { get; set; }
		public bool Axis11_HoldEnable{get{return Axis11_HoldEnable_Obj.Value ;}set{Axis11_HoldEnable_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis12_HoldEnable_Obj { get; set; }
		public bool Axis12_HoldEnable{get{return Axis12_HoldEnable_Obj.Value ;}set{Axis12_HoldEnable_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis13_HoldEnable_Obj { get; set; }
		public bool Axis13_HoldEnable{get{return Axis13_HoldEnable_Obj.Value ;}set{Axis13_HoldEnable_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis14_HoldEnable_Obj { get; set; }
		public bool Axis14_HoldEnable{get{return Axis14_HoldEnable_Obj.Value ;}set{Axis14_HoldEnable_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis15_HoldEnable_Obj { get; set; }
		public bool Axis15_HoldEnable{get{return Axis15_HoldEnable_Obj.Value ;}set{Axis15_HoldEnable_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis16_HoldEnable_Obj { get; set; }
		public bool Axis16_HoldEnable{get{return Axis16_HoldEnable_Obj.Value ;}set{Axis16_HoldEnable_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis17_HoldEnable_Obj { get; set; }
		public bool Axis17_HoldEnable{get{return Axis17_HoldEnable_Obj.Value ;}set{Axis17_HoldEnable_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis18_HoldEnable_Obj { get; set; }
		public bool Axis18_HoldEnable{get{return Axis18_HoldEnable_Obj.Value ;}set{Axis18_HoldEnable_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis19_HoldEnable_Obj { get; set; }
		public bool Axis19_HoldEnable{get{return Axis19_HoldEnable_Obj.Value ;}set{Axis19_HoldEnable_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis20_HoldEnable_Obj { get; set; }
		public bool Axis20_HoldEnable{get{return Axis20_HoldEnable_Obj.Value ;}set{Axis20_HoldEnable_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis21_HoldEnable_Obj { get; set; }
		public bool Axis21_HoldEnable{get{return Axis21_HoldEnable_Obj.Value ;}set{Axis21_HoldEnable_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis22_HoldEnable_Obj { get; set; }
		public bool Axis22_HoldEnable{get{return Axis22_HoldEnable_Obj.Value ;}set{Axis22_HoldEnable_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis23_HoldEnable_Obj { get; set; }
		public bool Axis23_HoldEnable{get{return Axis23_HoldEnable_Obj.Value ;}set{Axis23_HoldEnable_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis24_HoldEnable_Obj { get; set; }
		public bool Axis24_HoldEnable{get{return Axis24_HoldEnable_Obj.Value ;}set{Axis24_HoldEnable_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis25_HoldEnable_Obj { get; set; }
		public bool Axis25_HoldEnable{get{return Axis25_HoldEnable_Obj.Value ;}set{Axis25_HoldEnable_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis26_HoldEnable_Obj { get; set; }
		public bool Axis26_HoldEnable{get{return Axis26_HoldEnable_Obj.Value ;}set{Axis26_HoldEnable_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis27_HoldEnable_Obj { get; set; }
		public bool Axis27_HoldEnable{get{return Axis27_HoldEnable_Obj.Value ;}set{Axis27_HoldEnable_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis28_HoldEnable_Obj { get; set; }
		public bool Axis28_HoldEnable{get{return Axis28_HoldEnable_Obj.Value ;}set{Axis28_HoldEnable_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis29_HoldEnable_Obj { get; set; }
		public bool Axis29_HoldEnable{get{return Axis29_HoldEnable_Obj.Value ;}set{Axis29_HoldEnable_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis30_HoldEnable_Obj { get; set; }
		public bool Axis30_HoldEnable{get{return Axis30_HoldEnable_Obj.Value ;}set{Axis30_HoldEnable_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis31_HoldEnable_Obj { get; set; }
		public bool Axis31_HoldEnable{get{return Axis31_HoldEnable_Obj.Value ;}set{Axis31_HoldEnable_Obj.Value = value; } }
        #endregion Axis0_HoldEnable

				
        #region DrillStatus							
							
				
        /// <summary>
        /// Analog ports carry no BitPortAttr, and their plain properties are integer views. As with
        /// the other inputs, the _Obj setter is private.
        /// </summary>
        public InAnalogPort DrillStatus_Obj { get; private set; }
		/// <summary>
		/// Casts Int64Value to int; any value from 0 to 255 fits. There is no setter at all, unlike
		/// the empty private setters of the bit inputs.
		/// </summary>
		public int DrillStatus { get { return (int)DrillStatus_Obj.Int64Value; } }
        #endregion DrillStatus

				
        #region Handwheel_PulseCount							
							
				
        public InAnalogPort Handwheel_PulseCount_Obj { get; private set; }
		/// <summary>
		/// The cast to int keeps only the low 32 bits in C#'s default unchecked context.
		/// 4294967295, the top of the constructor's range, comes out as -1, and anything above
		/// 2147483647 turns negative.
		/// </summary>
		public int Handwheel_PulseCount { get { return (int)Handwheel_PulseCount_Obj.Int64Value; } }
        #endregion Handwheel_PulseCount

				
        #region Handwheel_Ratio							
							
				
        public InAnalogPort Handwheel_Ratio_Obj { get; private set; }
		/// <summary>
		/// Integer view of the ratio port, 0 to 10 by its constructor range. Reflection using the
		/// exact name "Handwheel_Ratio" finds this property, not the bools Handwheel_Ratio0 to
		/// Handwheel_Ratio7.
		/// </summary>
		public int Handwheel_Ratio { get { return (int)Handwheel_Ratio_Obj.Int64Value; } }
        #endregion Handwheel_Ratio

				
        #region Handwheel_AxisNo							
							
				
        public InAnalogPort Handwheel_AxisNo_Obj { get; private set; }
		/// <summary>
		/// Integer view of the axis-number port, 0 to 10 by its constructor range. Handwheel_None
		/// compares it with 0.
		/// </summary>
		public int Handwheel_AxisNo { get { return (int)Handwheel_AxisNo_Obj.Int64Value; } }
        #endregion Handwheel_AxisNo

				
        #region Status							
							
				
        public InAnalogPort Status_Obj { get; private set; }
		/// <summary>
		/// Integer view of Status_Obj; any value from 0 to 255 fits the int cast.
		/// </summary>
		public int Status { get { return (int)Status_Obj.Int64Value; } }
        #endregion Status

				
        #region AVC							
							
				
        /// <summary>
        /// Returns 0 whenever the inherited Online flag is false, without reading the port; when
        /// online it returns DoubleValue. The setter writes DoubleValue regardless of Online. A
        /// value set while offline therefore reads back as 0 until Online becomes true.
        /// </summary>
        public double AVC { get{ if (Online == false) { return 0; } return AVC_Obj.DoubleValue; } set { AVC_Obj.DoubleValue = value; } }
		/// <summary>
		/// The analog output object. Like other outputs it has a public setter, and AVC and AVC_Raw
		/// both read and write whatever object it holds at the time.
		/// </summary>
		public OutAnalogPort AVC_Obj {get ; set; }
		/// <summary>
		/// Raw integer view of the same port. Reading cuts Int64Value to 16 bits, so 70000 reads as
		/// 4464. Writing widens the ushort, so it can only store values from 0 to 65535. Like AVC,
		/// it reads 0 while offline.
		/// </summary>
		public ushort AVC_Raw { get { if (Online == false) { return 0; } return (ushort)AVC_Obj.Int64Value; } set { AVC_Obj.Int64Value = value; } }
        #endregion AVC

        /// <summary>
        /// Computed on every read from Handwheel_AxisNo; true only when that int view is exactly 0,
        /// so axis numbers 1 to 10 all give false.
        /// </summary>
        public bool Handwheel_None
        {
            get { return Handwheel_AxisNo == 0; }
        }
    }

}
