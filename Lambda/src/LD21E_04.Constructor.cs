/*
 * Builds one controller on the given bus by creating its complete, fixed set of port objects and
 * then its helper components, all inside the constructor. Bit inputs come first, and each one is
 * handed its own slot in the attribute block reached through m_pInPortAttributes. Bit outputs
 * follow with a null in that position, then eight analog inputs and one analog output. Last come
 * eleven component objects, each stored in a field and registered with Add. Every port and
 * component receives this controller as its owner, so the controller instance is the state they
 * all share. The order matters because each later step can rely on the fields assigned before it.
 */
using System.IO.Ports;

namespace Bravevia.MotionControl
{
    public partial class LD21E_04 : Controller
    {

        /// <summary>
        /// Passes the bus, name and controller number to the Controller base together with a fixed
        /// true flag, then fills every port and component field of this partial class. The unsafe
        /// modifier is required because the input ports receive raw pointers formed as
        /// m_pInPortAttributes plus an index. Since the base constructor runs before this body, the
        /// pointer is read only after the base has finished. If any port or component constructor
        /// throws, the object is never returned, so callers only ever see a fully populated
        /// instance.
        /// </summary>
        public unsafe LD21E_04(PhoenixBus bus, string name, int CtrlNum)
            : base(bus, name, CtrlNum, true)
        {
            // ConfigureBusServo is called with 40 and false before any port exists, so whatever it
            // sets up on this controller is already in place when the port constructors below run.
            // Keep it ahead of the port block when reordering. Nothing else in this file reads the
            // two values back.
            ConfigureBusServo(40, false);

            // Input bit ports all take the form (owner, name, a, b, index, m_pInPortAttributes +
            // index). The index and the pointer offset are the same number on every line, so each
            // port gets its own attribute slot. SX00 through SX15 use indices 0 to 15 and have -1
            // in both middle arguments. When adding or moving an input, change the index and the
            // offset together; if they differ, the port points at another port's attribute slot.
            SX00_Obj = new InBitPort(this, "SX00_Obj", -1,-1  , 0, m_pInPortAttributes + 0);
            SX01_Obj = new InBitPort(this, "SX01_Obj", -1,-1  , 1, m_pInPortAttributes + 1);
            SX02_Obj = new InBitPort(this, "SX02_Obj", -1,-1  , 2, m_pInPortAttributes + 2);
            SX03_Obj = new InBitPort(this, "SX03_Obj", -1,-1  , 3, m_pInPortAttributes + 3);
            SX04_Obj = new InBitPort(this, "SX04_Obj", -1,-1  , 4, m_pInPortAttributes + 4);
            SX05_Obj = new InBitPort(this, "SX05_Obj", -1,-1  , 5, m_pInPortAttributes + 5);
            SX06_Obj = new InBitPort(this, "SX06_Obj", -1,-1  , 6, m_pInPortAttributes + 6);
            SX07_Obj = new InBitPort(this, "SX07_Obj", -1,-1  , 7, m_pInPortAttributes + 7);
            SX08_Obj = new InBitPort(this, "SX08_Obj", -1,-1  , 8, m_pInPortAttributes + 8);
            SX09_Obj = new InBitPort(this, "SX09_Obj", -1,-1  , 9, m_pInPortAttributes + 9);
            SX10_Obj = new InBitPort(this, "SX10_Obj", -1,-1  , 10, m_pInPortAttributes + 10);
            SX11_Obj = new InBitPort(this, "SX11_Obj", -1,-1  , 11, m_pInPortAttributes + 11);
            SX12_Obj = new InBitPort(this, "SX12_Obj", -1,-1  , 12, m_pInPortAttributes + 12);
            SX13_Obj = new InBitPort(this, "SX13_Obj", -1,-1  , 13, m_pInPortAttributes + 13);
            SX14_Obj = new InBitPort(this, "SX14_Obj", -1,-1  , 14, m_pInPortAttributes + 14);
            SX15_Obj = new InBitPort(this, "SX15_Obj", -1,-1  , 15, m_pInPortAttributes + 15);
            // X00 through X37 take indices 16 to 53, and their two middle arguments are tied
            // together: the first equals the port number and the second is that number plus 36.
            // For example, X05 gets 5, then 5 + 36 = 41, and index 5 + 16 = 21. These are the only
            // input bits whose second middle argument is not -1.
            X00_Obj = new InBitPort(this, "X00_Obj", 0,36 , 16, m_pInPortAttributes + 16);
            X01_Obj = new InBitPort(this, "X01_Obj", 1,37 , 17, m_pInPortAttributes + 17);
            X02_Obj = new InBitPort(this, "X02_Obj", 2,38 , 18, m_pInPortAttributes + 18);
            X03_Obj = new InBitPort(this, "X03_Obj", 3,39 , 19, m_pInPortAttributes + 19);
            X04_Obj = new InBitPort(this, "X04_Obj", 4,40 , 20, m_pInPortAttributes + 20);
            X05_Obj = new InBitPort(this, "X05_Obj", 5,41 , 21, m_pInPortAttributes + 21);
            X06_Obj = new InBitPort(this, "X06_Obj", 6,42 , 22, m_pInPortAttributes + 22);
            X07_Obj = new InBitPort(this, "X07_Obj", 7,43 , 23, m_pInPortAttributes + 23);
            X08_Obj = new InBitPort(this, "X08_Obj", 8,44 , 24, m_pInPortAttributes + 24);
            X09_Obj = new InBitPort(this, "X09_Obj", 9,45 , 25, m_pInPortAttributes + 25);
            X10_Obj = new InBitPort(this, "X10_Obj", 10,46 , 26, m_pInPortAttributes + 26);
            X11_Obj = new InBitPort(this, "X11_Obj", 11,47 , 27, m_pInPortAttributes + 27);
            X12_Obj = new InBitPort(this, "X12_Obj", 12,48 , 28, m_pInPortAttributes + 28);
            X13_Obj = new InBitPort(this, "X13_Obj", 13,49 , 29, m_pInPortAttributes + 29);
            X14_Obj = new InBitPort(this, "X14_Obj", 14,50 , 30, m_pInPortAttributes + 30);
            X15_Obj = new InBitPort(this, "X15_Obj", 15,51 , 31, m_pInPortAttributes + 31);
            X16_Obj = new InBitPort(this, "X16_Obj", 16,52 , 32, m_pInPortAttributes + 32);
            X17_Obj = new InBitPort(this, "X17_Obj", 17,53 , 33, m_pInPortAttributes + 33);
            X18_Obj = new InBitPort(this, "X18_Obj", 18,54 , 34, m_pInPortAttributes + 34);
            X19_Obj = new InBitPort(this, "X19_Obj", 19,55 , 35, m_pInPortAttributes + 35);
            X20_Obj = new InBitPort(this, "X20_Obj", 20,56 , 36, m_pInPortAttributes + 36);
            X21_Obj = new InBitPort(this, "X21_Obj", 21,57 , 37, m_pInPortAttributes + 37);
            X22_Obj = new InBitPort(this, "X22_Obj", 22,58 , 38, m_pInPortAttributes + 38);
            X23_Obj = new InBitPort(this, "X23_Obj", 23,59 , 39, m_pInPortAttributes + 39);
            X24_Obj = new InBitPort(this, "X24_Obj", 24,60 , 40, m_pInPortAttributes + 40);
            X25_Obj = new InBitPort(this, "X25_Obj", 25,61 , 41, m_pInPortAttributes + 41);
            X26_Obj = new InBitPort(this, "X26_Obj", 26,62 , 42, m_pInPortAttributes + 42);
            X27_Obj = new InBitPort(this, "X27_Obj", 27,63 , 43, m_pInPortAttributes + 43);
            X28_Obj = new InBitPort(this, "X28_Obj", 28,64 , 44, m_pInPortAttributes + 44);
            X29_Obj = new InBitPort(this, "X29_Obj", 29,65 , 45, m_pInPortAttributes + 45);
            X30_Obj = new InBitPort(this, "X30_Obj", 30,66 , 46, m_pInPortAttributes + 46);
            X31_Obj = new InBitPort(this, "X31_Obj", 31,67 , 47, m_pInPortAttributes + 47);
            X32_Obj = new InBitPort(this, "X32_Obj", 32,68 , 48, m_pInPortAttributes + 48);
            X33_Obj = new InBitPort(this, "X33_Obj", 33,69 , 49, m_pInPortAttributes + 49);
            X34_Obj = new InBitPort(this, "X34_Obj", 34,70 , 50, m_pInPortAttributes + 50);
            X35_Obj = new InBitPort(this, "X35_Obj", 35,71 , 51, m_pInPortAttributes + 51);
            X36_Obj = new InBitPort(this, "X36_Obj", 36,72 , 52, m_pInPortAttributes + 52);
            X37_Obj = new InBitPort(this, "X37_Obj", 37,73 , 53, m_pInPortAttributes + 53);
            // The alarm bits use indices 56 to 87, one per axis from 0 to 31. The index jumps from
            // 53 straight to 56, so no port is created at 54 or 55, but the attribute offset still
            // equals the index. Axes 0 to 15 get 40 plus the axis number as the first middle
            // argument; Axis9_Alarm, for example, gets 49.
            Axis0_Alarm_Obj = new InBitPort(this, "Axis0_Alarm_Obj", 40,-1  , 56, m_pInPortAttributes + 56);
            Axis1_Alarm_Obj = new InBitPort(this, "Axis1_Alarm_Obj", 41,-1  , 57, m_pInPortAttributes + 57);
            Axis2_Alarm_Obj = new InBitPort(this, "Axis2_Alarm_Obj", 42,-1  , 58, m_pInPortAttributes + 58);
            Axis3_Alarm_Obj = new InBitPort(this, "Axis3_Alarm_Obj", 43,-1  , 59, m_pInPortAttributes + 59);
            Axis4_Alarm_Obj = new InBitPort(this, "Axis4_Alarm_Obj", 44,-1  , 60, m_pInPortAttributes + 60);
            Axis5_Alarm_Obj = new InBitPort(this, "Axis5_Alarm_Obj", 45,-1  , 61, m_pInPortAttributes + 61);
            Axis6_Alarm_Obj = new InBitPort(this, "Axis6_Alarm_Obj", 46,-1  , 62, m_pInPortAttributes + 62);
            Axis7_Alarm_Obj = new InBitPort(this, "Axis7_Alarm_Obj", 47,-1  , 63, m_pInPortAttributes + 63);
            Axis8_Alarm_Obj = new InBitPort(this, "Axis8_Alarm_Obj", 48,-1  , 64, m_pInPortAttributes + 64);
            Axis9_Alarm_Obj = new InBitPort(this, "Axis9_Alarm_Obj", 49,-1  , 65, m_pInPortAttributes + 65);
            Axis10_Alarm_Obj = new InBitPort(this, "Axis10_Alarm_Obj", 50,-1  , 66, m_pInPortAttributes + 66);
            Axis11_Alarm_Obj = new InBitPort(this, "Axis11_Alarm_Obj", 51,-1  , 67, m_pInPortAttributes + 67);
            Axis12_Alarm_Obj = new InBitPort(this, "Axis12_Alarm_Obj", 52,-1  , 68, m_pInPortAttributes + 68);
            Axis13_Alarm_Obj = new InBitPort(this, "Axis13_Alarm_Obj", 53,-1  , 69, m_pInPortAttributes + 69);
            Axis14_Alarm_Obj = new InBitPort(this, "Axis14_Alarm_Obj", 54,-1  , 70, m_pInPortAttributes + 70);
            Axis15_Alarm_Obj = new InBitPort(this, "Axis15_Alarm_Obj", 55,-1  , 71, m_pInPortAttributes + 71);
            // From Axis16_Alarm onward the first middle argument is -1 as well, so only axes 0 to
            // 15 of this group have a non-negative value there. The Zero group below splits at
            // axis 16 in the same way.
            Axis16_Alarm_Obj = new InBitPort(this, "Axis16_Alarm_Obj", -1,-1  , 72, m_pInPortAttributes + 72);
            Axis17_Alarm_Obj = new InBitPort(this, "Axis17_Alarm_Obj", -1,-1  , 73, m_pInPortAttributes + 73);
            Axis18_Alarm_Obj = new InBitPort(this, "Axis18_Alarm_Obj", -1,-1  , 74, m_pInPortAttributes + 74);
            Axis19_Alarm_Obj = new InBitPort(this, "Axis19_Alarm_Obj", -1,-1  , 75, m_pInPortAttributes + 75);
            Axis20_Alarm_Obj = new InBitPort(this, "Axis20_Alarm_Obj", -1,-1  , 76, m_pInPortAttributes + 76);
            Axis21_Alarm_Obj = new InBitPort(this, "Axis21_Alarm_Obj", -1,-1  , 77, m_pInPortAttributes + 77);
            Axis22_Alarm_Obj = new InBitPort(this, "Axis22_Alarm_Obj", -1,-1  , 78, m_pInPortAttributes + 78);
            Axis23_Alarm_Obj = new InBitPort(this, "Axis23_Alarm_Obj", -1,-1  , 79, m_pInPortAttributes + 79);
            Axis24_Alarm_Obj = new InBitPort(this, "Axis24_Alarm_Obj", -1,-1  , 80, m_pInPortAttributes + 80);
            Axis25_Alarm_Obj = new InBitPort(this, "Axis25_Alarm_Obj", -1,-1  , 81, m_pInPortAttributes + 81);
            Axis26_Alarm_Obj = new InBitPort(this, "Axis26_Alarm_Obj", -1,-1  , 82, m_pInPortAttributes + 82);
            Axis27_Alarm_Obj = new InBitPort(this, "Axis27_Alarm_Obj", -1,-1  , 83, m_pInPortAttributes + 83);
            Axis28_Alarm_Obj = new InBitPort(this, "Axis28_Alarm_Obj", -1,-1  , 84, m_pInPortAttributes + 84);
            Axis29_Alarm_Obj = new InBitPort(this, "Axis29_Alarm_Obj", -1,-1  , 85, m_pInPortAttributes + 85);
            Axis30_Alarm_Obj = new InBitPort(this, "Axis30_Alarm_Obj", -1,-1  , 86, m_pInPortAttributes + 86);
            Axis31_Alarm_Obj = new InBitPort(this, "Axis31_Alarm_Obj", -1,-1  , 87, m_pInPortAttributes + 87);
            // Zero bits repeat the alarm layout 32 index slots later, at index 88 plus the axis
            // number. For axes 0 to 15 the first middle argument is 56 plus the axis number. For
            // example, Axis12_Zero gets 68 and index 100, which are 16 and 32 above Axis12_Alarm's
            // 52 and 68.
            Axis0_Zero_Obj = new InBitPort(this, "Axis0_Zero_Obj", 56,-1  , 88, m_pInPortAttributes + 88);
            Axis1_Zero_Obj = new InBitPort(this, "Axis1_Zero_Obj", 57,-1  , 89, m_pInPortAttributes + 89);
            Axis2_Zero_Obj = new InBitPort(this, "Axis2_Zero_Obj", 58,-1  , 90, m_pInPortAttributes + 90);
            Axis3_Zero_Obj = new InBitPort(this, "Axis3_Zero_Obj", 59,-1  , 91, m_pInPortAttributes + 91);
            Axis4_Zero_Obj = new InBitPort(this, "Axis4_Zero_Obj", 60,-1  , 92, m_pInPortAttributes + 92);
            Axis5_Zero_Obj = new InBitPort(this, "Axis5_Zero_Obj", 61,-1  , 93, m_pInPortAttributes + 93);
            Axis6_Zero_Obj = new InBitPort(this, "Axis6_Zero_Obj", 62,-1  , 94, m_pInPortAttributes + 94);
            Axis7_Zero_Obj = new InBitPort(this, "Axis7_Zero_Obj", 63,-1  , 95, m_pInPortAttributes + 95);
            Axis8_Zero_Obj = new InBitPort(this, "Axis8_Zero_Obj", 64,-1  , 96, m_pInPortAttributes + 96);
            Axis9_Zero_Obj = new InBitPort(this, "Axis9_Zero_Obj", 65,-1  , 97, m_pInPortAttributes + 97);
            Axis10_Zero_Obj = new InBitPort(this, "Axis10_Zero_Obj", 66,-1  , 98, m_pInPortAttributes + 98);
            Axis11_Zero_Obj = new InBitPort(this, "Axis11_Zero_Obj", 67,-1  , 99, m_pInPortAttributes + 99);
            Axis12_Zero_Obj = new InBitPort(this, "Axis12_Zero_Obj", 68,-1  , 100, m_pInPortAttributes + 100);
            Axis13_Zero_Obj = new InBitPort(this, "Axis13_Zero_Obj", 69,-1  , 101, m_pInPortAttributes + 101);
            Axis14_Zero_Obj = new InBitPort(this, "Axis14_Zero_Obj", 70,-1  , 102, m_pInPortAttributes + 102);
            Axis15_Zero_Obj = new InBitPort(this, "Axis15_Zero_Obj", 71,-1  , 103, m_pInPortAttributes + 103);
            Axis16_Zero_Obj = new InBitPort(this, "Axis16_Zero_Obj", -1,-1  , 104, m_pInPortAttributes + 104);
            Axis17_Zero_Obj = new InBitPort(this, "Axis17_Zero_Obj", -1,-1  , 105, m_pInPortAttributes + 105);
            Axis18_Zero_Obj = new InBitPort(this, "Axis18_Zero_Obj", -1,-1  , 106, m_pInPortAttributes + 106);
            Axis19_Zero_Obj = new InBitPort(this, "Axis19_Zero_Obj", -1,-1  , 107, m_pInPortAttributes + 107);
            Axis20_Zero_Obj = new InBitPort(this, "Axis20_Zero_Obj", -1,-1  , 108, m_pInPortAttributes + 108);
            Axis21_Zero_Obj = new InBitPort(this, "Axis21_Zero_Obj", -1,-1  , 109, m_pInPortAttributes + 109);
            Axis22_Zero_Obj = new InBitPort(this, "Axis22_Zero_Obj", -1,-1  , 110, m_pInPortAttributes + 110);
            Axis23_Zero_Obj = new InBitPort(this, "Axis23_Zero_Obj", -1,-1  , 111, m_pInPortAttributes + 111);
            Axis24_Zero_Obj = new InBitPort(this, "Axis24_Zero_Obj", -1,-1  , 112, m_pInPortAttributes + 112);
            Axis25_Zero_Obj = new InBitPort(this, "Axis25_Zero_Obj", -1,-1  , 113, m_pInPortAttributes + 113);
            Axis26_Zero_Obj = new InBitPort(this, "Axis26_Zero_Obj", -1,-1  , 114, m_pInPortAttributes + 114);
            Axis27_Zero_Obj = new InBitPort(this, "Axis27_Zero_Obj", -1,-1  , 115, m_pInPortAttributes + 115);
            Axis28_Zero_Obj = new InBitPort(this, "Axis28_Zero_Obj", -1,-1  , 116, m_pInPortAttributes + 116);
            Axis29_Zero_Obj = new InBitPort(this, "Axis29_Zero_Obj", -1,-1  , 117, m_pInPortAttributes + 117);
            Axis30_Zero_Obj = new InBitPort(this, "Axis30_Zero_Obj", -1,-1  , 118, m_pInPortAttributes + 118);
            Axis31_Zero_Obj = new InBitPort(this, "Axis31_Zero_Obj", -1,-1  , 119, m_pInPortAttributes + 119);
            // The eight handwheel ratio bits take indices 120 to 127. Only Ratio0 to Ratio2 carry
            // a first middle argument (80, 81 and 82); Ratio3 through Ratio7 have -1 in both
            // middle arguments.
            Handwheel_Ratio0_Obj = new InBitPort(this, "Handwheel_Ratio0_Obj", 80,-1  , 120, m_pInPortAttributes + 120);
            Handwheel_Ratio1_Obj = new InBitPort(this, "Handwheel_Ratio1_Obj", 81,-1  , 121, m_pInPortAttributes + 121);
            Handwheel_Ratio2_Obj = new InBitPort(this, "Handwheel_Ratio2_Obj", 82,-1  , 122, m_pInPortAttributes + 122);
            Handwheel_Ratio3_Obj = new InBitPort(this, "Handwheel_Ratio3_Obj", -1,-1  , 123, m_pInPortAttributes + 123);
            Handwheel_Ratio4_Obj = new InBitPort(this, "Handwheel_Ratio4_Obj", -1,-1  , 124, m_pInPortAttributes + 124);
            Handwheel_Ratio5_Obj = new InBitPort(this, "Handwheel_Ratio5_Obj", -1,-1  , 125, m_pInPortAttributes + 125);
            Handwheel_Ratio6_Obj = new InBitPort(this, "Handwheel_Ratio6_Obj", -1,-1  , 126, m_pInPortAttributes + 126);
            Handwheel_Ratio7_Obj = new InBitPort(this, "Handwheel_Ratio7_Obj", -1,-1  , 127, m_pInPortAttributes + 127);
            // Handwheel axis bits take indices 128 to 135, with 88 plus the bit number as the
            // first middle argument for bits 0 to 5 (Handwheel_Axis5 gets 93) and -1 for bits 6
            // and 7. Across all input bits the non-negative first middle arguments fall into
            // separate runs: 0–37, 40–55, 56–71, 80–82 and 88–93. No value is used twice.
            Handwheel_Axis0_Obj = new InBitPort(this, "Handwheel_Axis0_Obj", 88,-1  , 128, m_pInPortAttributes + 128);
            Handwheel_Axis1_Obj = new InBitPort(this, "Handwheel_Axis1_Obj", 89,-1  , 129, m_pInPortAttributes + 129);
            Handwheel_Axis2_Obj = new InBitPort(this, "Handwheel_Axis2_Obj", 90,-1  , 130, m_pInPortAttributes + 130);
            Handwheel_Axis3_Obj = new InBitPort(this, "Handwheel_Axis3_Obj", 91,-1  , 131, m_pInPortAttributes + 131);
            Handwheel_Axis4_Obj = new InBitPort(this, "Handwheel_Axis4_Obj", 92,-1  , 132, m_pInPortAttributes + 132);
            Handwheel_Axis5_Obj = new InBitPort(this, "Handwheel_Axis5_Obj", 93,-1  , 133, m_pInPortAttributes + 133);
            Handwheel_Axis6_Obj = new InBitPort(this, "Handwheel_Axis6_Obj", -1,-1  , 134, m_pInPortAttributes + 134);
            Handwheel_Axis7_Obj = new InBitPort(this, "Handwheel_Axis7_Obj", -1,-1  , 135, m_pInPortAttributes + 135);
            // HoldState bits for axes 0 to 31 take indices 136 to 167 and have -1 in both middle
            // arguments, as do all the FIn bits after them. The HoldEnable outputs use the same
            // index numbers, but input and output indices are counted separately; SX00 and SY00
            // are both index 0, for instance.
            Axis0_HoldState_Obj = new InBitPort(this, "Axis0_HoldState_Obj", -1,-1  , 136, m_pInPortAttributes + 136);
            Axis1_HoldState_Obj = new InBitPort(this, "Axis1_HoldState_Obj", -1,-1  , 137, m_pInPortAttributes + 137);
            Axis2_HoldState_Obj = new InBitPort(this, "Axis2_HoldState_Obj", -1,-1  , 138, m_pInPortAttributes + 138);
            Axis3_HoldState_Obj = new InBitPort(this, "Axis3_HoldState_Obj", -1,-1  , 139, m_pInPortAttributes + 139);
            Axis4_HoldState_Obj = new InBitPort(this, "Axis4_HoldState_Obj", -1,-1  , 140, m_pInPortAttributes + 140);
            Axis5_HoldState_Obj = new InBitPort(this, "Axis5_HoldState_Obj", -1,-1  , 141, m_pInPortAttributes + 141);
            Axis6_HoldState_Obj = new InBitPort(this, "Axis6_HoldState_Obj", -1,-1  , 142, m_pInPortAttributes + 142);
            Axis7_HoldState_Obj = new InBitPort(this, "Axis7_HoldState_Obj", -1,-1  , 143, m_pInPortAttributes + 143);
            Axis8_HoldState_Obj = new InBitPort(this, "Axis8_HoldState_Obj", -1,-1  , 144, m_pInPortAttributes + 144);
            Axis9_HoldState_Obj = new InBitPort(this, "Axis9_HoldState_Obj", -1,-1  , 145, m_pInPortAttributes + 145);
            Axis10_HoldState_Obj = new InBitPort(this, "Axis10_HoldState_Obj", -1,-1  , 146, m_pInPortAttributes + 146);
            Axis11_HoldState_Obj = new InBitPort(this, "Axis11_HoldState_Obj", -1,-1  , 147, m_pInPortAttributes + 147);
            Axis12_HoldState_Obj = new InBitPort(this, "Axis12_HoldState_Obj", -1,-1  , 148, m_pInPortAttributes + 148);
            Axis13_HoldState_Obj = new InBitPort(this, "Axis13_HoldState_Obj", -1,-1  , 149, m_pInPortAttributes + 149);
            Axis14_HoldState_Obj = new InBitPort(this, "Axis14_HoldState_Obj", -1,-1  , 150, m_pInPortAttributes + 150);
            Axis15_HoldState_Obj = new InBitPort(this, "Axis15_HoldState_Obj", -1,-1  , 151, m_pInPortAttributes + 151);
            Axis16_HoldState_Obj = new InBitPort(this, "Axis16_HoldState_Obj", -1,-1  , 152, m_pInPortAttributes + 152);
            Axis17_HoldState_Obj = new InBitPort(this, "Axis17_HoldState_Obj", -1,-1  , 153, m_pInPortAttributes + 153);
            Axis18_HoldState_Obj = new InBitPort(this, "Axis18_HoldState_Obj", -1,-1  , 154, m_pInPortAttributes + 154);
            Axis19_HoldState_Obj = new InBitPort(this, "Axis19_HoldState_Obj", -1,-1  , 155, m_pInPortAttributes + 155);
            Axis20_HoldState_Obj = new InBitPort(this, "Axis20_HoldState_Obj", -1,-1  , 156, m_pInPortAttributes + 156);
            Axis21_HoldState_Obj = new InBitPort(this, "Axis21_HoldState_Obj", -1,-1  , 157, m_pInPortAttributes + 157);
            Axis22_HoldState_Obj = new InBitPort(this, "Axis22_HoldState_Obj", -1,-1  , 158, m_pInPortAttributes + 158);
            Axis23_HoldState_Obj = new InBitPort(this, "Axis23_HoldState_Obj", -1,-1  , 159, m_pInPortAttributes + 159);
            Axis24_HoldState_Obj = new InBitPort(this, "Axis24_HoldState_Obj", -1,-1  , 160, m_pInPortAttributes + 160);
            Axis25_HoldState_Obj = new InBitPort(this, "Axis25_HoldState_Obj", -1,-1  , 161, m_pInPortAttributes + 161);
            Axis26_HoldState_Obj = new InBitPort(this, "Axis26_HoldState_Obj", -1,-1  , 162, m_pInPortAttributes + 162);
            Axis27_HoldState_Obj = new InBitPort(this, "Axis27_HoldState_Obj", -1,-1  , 163, m_pInPortAttributes + 163);
            Axis28_HoldState_Obj = new InBitPort(this, "Axis28_HoldState_Obj", -1,-1  , 164, m_pInPortAttributes + 164);
            Axis29_HoldState_Obj = new InBitPort(this, "Axis29_HoldState_Obj", -1,-1  , 165, m_pInPortAttributes + 165);
            Axis30_HoldState_Obj = new InBitPort(this, "Axis30_HoldState_Obj", -1,-1  , 166, m_pInPortAttributes + 166);
            Axis31_HoldState_Obj = new InBitPort(this, "Axis31_HoldState_Obj", -1,-1  , 167, m_pInPortAttributes + 167);
            // FIn0 to FIn71 fill indices 168 to 239, and 239 is the last input bit. The attribute
            // block behind m_pInPortAttributes is therefore addressed at every offset from 0 to
            // 239 except 54 and 55. In total 238 input bit ports are created.
            FIn0_Obj = new InBitPort(this, "FIn0_Obj", -1,-1  , 168, m_pInPortAttributes + 168);
            FIn1_Obj = new InBitPort(this, "FIn1_Obj", -1,-1  , 169, m_pInPortAttributes + 169);
            FIn2_Obj = new InBitPort(this, "FIn2_Obj", -1,-1  , 170, m_pInPortAttributes + 170);
            FIn3_Obj = new InBitPort(this, "FIn3_Obj", -1,-1  , 171, m_pInPortAttributes + 171);
            FIn4_Obj = new InBitPort(this, "FIn4_Obj", -1,-1  , 172, m_pInPortAttributes + 172);
            FIn5_Obj = new InBitPort(this, "FIn5_Obj", -1,-1  , 173, m_pInPortAttributes + 173);
            FIn6_Obj = new InBitPort(this, "FIn6_Obj", -1,-1  , 174, m_pInPortAttributes + 174);
            FIn7_Obj = new InBitPort(this, "FIn7_Obj", -1,-1  , 175, m_pInPortAttributes + 175);
            FIn8_Obj = new InBitPort(this, "FIn8_Obj", -1,-1  , 176, m_pInPortAttributes + 176);
            FIn9_Obj = new InBitPort(this, "FIn9_Obj", -1,-1  , 177, m_pInPortAttributes + 177);
            FIn10_Obj = new InBitPort(this, "FIn10_Obj", -1,-1  , 178, m_pInPortAttributes + 178);
            FIn11_Obj = new InBitPort(this, "FIn11_Obj", -1,-1  , 179, m_pInPortAttributes + 179);
            FIn12_Obj = new InBitPort(this, "FIn12_Obj", -1,-1  , 180, m_pInPortAttributes + 180);
            FIn13_Obj = new InBitPort(this, "FIn13_Obj", -1,-1  , 181, m_pInPortAttributes + 181);
            FIn14_Obj = new InBitPort(this, "FIn14_Obj", -1,-1  , 182, m_pInPortAttributes + 182);
            FIn15_Obj = new InBitPort(this, "FIn15_Obj", -1,-1  , 183, m_pInPortAttributes + 183);
            FIn16_Obj = new InBitPort(this, "FIn16_Obj", -1,-1  , 184, m_pInPortAttributes + 184);
            FIn17_Obj = new InBitPort(this, "FIn17_Obj", -1,-1  , 185, m_pInPortAttributes + 185);
            FIn18_Obj = new InBitPort(this, "FIn18_Obj", -1,-1  , 186, m_pInPortAttributes + 186);
            FIn19_Obj = new InBitPort(this, "FIn19_Obj", -1,-1  , 187, m_pInPortAttributes + 187);
            FIn20_Obj = new InBitPort(this, "FIn20_Obj", -1,-1  , 188, m_pInPortAttributes + 188);
            FIn21_Obj = new InBitPort(this, "FIn21_Obj", -1,-1  , 189, m_pInPortAttributes + 189);
            FIn22_Obj = new InBitPort(this, "FIn22_Obj", -1,-1  , 190, m_pInPortAttributes + 190);
            FIn23_Obj = new InBitPort(this, "FIn23_Obj", -1,-1  , 191, m_pInPortAttributes + 191);
            FIn24_Obj = new InBitPort(this, "FIn24_Obj", -1,-1  , 192, m_pInPortAttributes + 192);
            FIn25_Obj = new InBitPort(this, "FIn25_Obj", -1,-1  , 193, m_pInPortAttributes + 193);
            FIn26_Obj = new InBitPort(this, "FIn26_Obj", -1,-1  , 194, m_pInPortAttributes + 194);
            FIn27_Obj = new InBitPort(this, "FIn27_Obj", -1,-1  , 195, m_pInPortAttributes + 195);
            FIn28_Obj = new InBitPort(this, "FIn28_Obj", -1,-1  , 196, m_pInPortAttributes + 196);
            FIn29_Obj = new InBitPort(this, "FIn29_Obj", -1,-1  , 197, m_pInPortAttributes + 197);
            FIn30_Obj = new InBitPort(this, "FIn30_Obj", -1,-1  , 198, m_pInPortAttributes + 198);
            FIn31_Obj = new InBitPort(this, "FIn31_Obj", -1,-1  , 199, m_pInPortAttributes + 199);
            FIn32_Obj = new InBitPort(this, "FIn32_Obj", -1,-1  , 200, m_pInPortAttributes + 200);
            FIn33_Obj = new InBitPort(this, "FIn33_Obj", -1,-1  , 201, m_pInPortAttributes + 201);
            FIn34_Obj = new InBitPort(this, "FIn34_Obj", -1,-1  , 202, m_pInPortAttributes + 202);
            FIn35_Obj = new InBitPort(this, "FIn35_Obj", -1,-1  , 203, m_pInPortAttributes + 203);
            FIn36_Obj = new InBitPort(this, "FIn36_Obj", -1,-1  , 204, m_pInPortAttributes + 204);
            FIn37_Obj = new InBitPort(this, "FIn37_Obj", -1,-1  , 205, m_pInPortAttributes + 205);
            FIn38_Obj = new InBitPort(this, "FIn38_Obj", -1,-1  , 206, m_pInPortAttributes + 206);
            FIn39_Obj = new InBitPort(this, "FIn39_Obj", -1,-1  , 207, m_pInPortAttributes + 207);
            FIn40_Obj = new InBitPort(this, "FIn40_Obj", -1,-1  , 208, m_pInPortAttributes + 208);
            FIn41_Obj = new InBitPort(this, "FIn41_Obj", -1,-1  , 209, m_pInPortAttributes + 209);
            FIn42_Obj = new InBitPort(this, "FIn42_Obj", -1,-1  , 210, m_pInPortAttributes + 210);
            FIn43_Obj = new InBitPort(this, "FIn43_Obj", -1,-1  , 211, m_pInPortAttributes + 211);
            FIn44_Obj = new InBitPort(this, "FIn44_Obj", -1,-1  , 212, m_pInPortAttributes + 212);
            FIn45_Obj = new InBitPort(this, "FIn45_Obj", -1,-1  , 213, m_pInPortAttributes + 213);
            FIn46_Obj = new InBitPort(this, "FIn46_Obj", -1,-1  , 214, m_pInPortAttributes + 214);
            FIn47_Obj = new InBitPort(this, "FIn47_Obj", -1,-1  , 215, m_pInPortAttributes + 215);
            FIn48_Obj = new InBitPort(this, "FIn48_Obj", -1,-1  , 216, m_pInPortAttributes + 216);
            FIn49_Obj = new InBitPort(this, "FIn49_Obj", -1,-1  , 217, m_pInPortAttributes + 217);
            FIn50_Obj = new InBitPort(this, "FIn50_Obj", -1,-1  , 218, m_pInPortAttributes + 218);
            FIn51_Obj = new InBitPort(this, "FIn51_Obj", -1,-1  , 219, m_pInPortAttributes + 219);
            FIn52_Obj = new InBitPort(this, "FIn52_Obj", -1,-1  , 220, m_pInPortAttributes + 220);
            FIn53_Obj = new InBitPort(this, "FIn53_Obj", -1,-1  , 221, m_pInPortAttributes + 221);
            FIn54_Obj = new InBitPort(this, "FIn54_Obj", -1,-1  , 222, m_pInPortAttributes + 222);
            FIn55_Obj = new InBitPort(this, "FIn55_Obj", -1,-1  , 223, m_pInPortAttributes + 223);
            FIn56_Obj = new InBitPort(this, "FIn56_Obj", -1,-1  , 224, m_pInPortAttributes + 224);
            FIn57_Obj = new InBitPort(this, "FIn57_Obj", -1,-1  , 225, m_pInPortAttributes + 225);
            FIn58_Obj = new InBitPort(this, "FIn58_Obj", -1,-1  , 226, m_pInPortAttributes + 226);
            FIn59_Obj = new InBitPort(this, "FIn59_Obj", -1,-1  , 227, m_pInPortAttributes + 227);
            FIn60_Obj = new InBitPort(this, "FIn60_Obj", -1,-1  , 228, m_pInPortAttributes + 228);
            FIn61_Obj = new InBitPort(this, "FIn61_Obj", -1,-1  , 229, m_pInPortAttributes + 229);
            FIn62_Obj = new InBitPort(this, "FIn62_Obj", -1,-1  , 230, m_pInPortAttributes + 230);
            FIn63_Obj = new InBitPort(this, "FIn63_Obj", -1,-1  , 231, m_pInPortAttributes + 231);
            FIn64_Obj = new InBitPort(this, "FIn64_Obj", -1,-1  , 232, m_pInPortAttributes + 232);
            FIn65_Obj = new InBitPort(this, "FIn65_Obj", -1,-1  , 233, m_pInPortAttributes + 233);
            FIn66_Obj = new InBitPort(this, "FIn66_Obj", -1,-1  , 234, m_pInPortAttributes + 234);
            FIn67_Obj = new InBitPort(this, "FIn67_Obj", -1,-1  , 235, m_pInPortAttributes + 235);
            FIn68_Obj = new InBitPort(this, "FIn68_Obj", -1,-1  , 236, m_pInPortAttributes + 236);
            FIn69_Obj = new InBitPort(this, "FIn69_Obj", -1,-1  , 237, m_pInPortAttributes + 237);
            FIn70_Obj = new InBitPort(this, "FIn70_Obj", -1,-1  , 238, m_pInPortAttributes + 238);
            FIn71_Obj = new InBitPort(this, "FIn71_Obj", -1,-1  , 239, m_pInPortAttributes + 239);
            // Output bit ports take the form (owner, name, a, b, index, null). The last argument
            // is null rather than an attribute pointer, and output indices restart at 0. SY00 to
            // SY07 get 120 plus the bit number as the first middle argument and -1 as the second.
            SY00_Obj = new OutBitPort(this, "SY00_Obj", 120, -1, 0, null);
            SY01_Obj = new OutBitPort(this, "SY01_Obj", 121, -1, 1, null);
            SY02_Obj = new OutBitPort(this, "SY02_Obj", 122, -1, 2, null);
            SY03_Obj = new OutBitPort(this, "SY03_Obj", 123, -1, 3, null);
            SY04_Obj = new OutBitPort(this, "SY04_Obj", 124, -1, 4, null);
            SY05_Obj = new OutBitPort(this, "SY05_Obj", 125, -1, 5, null);
            SY06_Obj = new OutBitPort(this, "SY06_Obj", 126, -1, 6, null);
            SY07_Obj = new OutBitPort(this, "SY07_Obj", 127, -1, 7, null);
            // SY08 to SY15 have -1 in both middle arguments, like the SX inputs that share indices
            // 8 to 15.
            SY08_Obj = new OutBitPort(this, "SY08_Obj", -1, -1, 8, null);
            SY09_Obj = new OutBitPort(this, "SY09_Obj", -1, -1, 9, null);
            SY10_Obj = new OutBitPort(this, "SY10_Obj", -1, -1, 10, null);
            SY11_Obj = new OutBitPort(this, "SY11_Obj", -1, -1, 11, null);
            SY12_Obj = new OutBitPort(this, "SY12_Obj", -1, -1, 12, null);
            SY13_Obj = new OutBitPort(this, "SY13_Obj", -1, -1, 13, null);
            SY14_Obj = new OutBitPort(this, "SY14_Obj", -1, -1, 14, null);
            SY15_Obj = new OutBitPort(this, "SY15_Obj", -1, -1, 15, null);
            // Y00 through Y17 take indices 16 to 33. Their first middle argument is the index plus
            // 80 and their second is the index plus 4. For example, Y10 has index 26, which gives
            // 26 + 80 = 106 and 26 + 4 = 30. The non-negative first middle arguments of all
            // outputs, 96 to 127, lie entirely above the input range of 0 to 93.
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
            Y15_Obj = new OutBitPort(this, "Y15_Obj", 111, 35, 31, null);
            Y16_Obj = new OutBitPort(this, "Y16_Obj", 112, 36, 32, null);
            Y17_Obj = new OutBitPort(this, "Y17_Obj", 113, 37, 33, null);
            // Output indices jump from 33 to 40 here, so no port is created at 34 to 39. From
            // Axis0_Enable on, every output bit has -1 in both middle arguments. The per-axis
            // groups are laid out 32 apart: Enable at 40, On at 72, AlarmReset at 104 and
            // HoldEnable at 136, each plus the axis number. For axis 7 that gives 47, 79, 111 and
            // 143.
            Axis0_Enable_Obj = new OutBitPort(this, "Axis0_Enable_Obj", -1, -1, 40, null);
            Axis1_Enable_Obj = new OutBitPort(this, "Axis1_Enable_Obj", -1, -1, 41, null);
            Axis2_Enable_Obj = new OutBitPort(this, "Axis2_Enable_Obj", -1, -1, 42, null);
            Axis3_Enable_Obj = new OutBitPort(this, "Axis3_Enable_Obj", -1, -1, 43, null);
            Axis4_Enable_Obj = new OutBitPort(this, "Axis4_Enable_Obj", -1, -1, 44, null);
            Axis5_Enable_Obj = new OutBitPort(this, "Axis5_Enable_Obj", -1, -1, 45, null);
            Axis6_Enable_Obj = new OutBitPort(this, "Axis6_Enable_Obj", -1, -1, 46, null);
            Axis7_Enable_Obj = new OutBitPort(this, "Axis7_Enable_Obj", -1, -1, 47, null);
            Axis8_Enable_Obj = new OutBitPort(this, "Axis8_Enable_Obj", -1, -1, 48, null);
            Axis9_Enable_Obj = new OutBitPort(this, "Axis9_Enable_Obj", -1, -1, 49, null);
            Axis10_Enable_Obj = new OutBitPort(this, "Axis10_Enable_Obj", -1, -1, 50, null);
            Axis11_Enable_Obj = new OutBitPort(this, "Axis11_Enable_Obj", -1, -1, 51, null);
            Axis12_Enable_Obj = new OutBitPort(this, "Axis12_Enable_Obj", -1, -1, 52, null);
            Axis13_Enable_Obj = new OutBitPort(this, "Axis13_Enable_Obj", -1, -1, 53, null);
            Axis14_Enable_Obj = new OutBitPort(this, "Axis14_Enable_Obj", -1, -1, 54, null);
            Axis15_Enable_Obj = new OutBitPort(this, "Axis15_Enable_Obj", -1, -1, 55, null);
            Axis16_Enable_Obj = new OutBitPort(this, "Axis16_Enable_Obj", -1, -1, 56, null);
            Axis17_Enable_Obj = new OutBitPort(this, "Axis17_Enable_Obj", -1, -1, 57, null);
            Axis18_Enable_Obj = new OutBitPort(this, "Axis18_Enable_Obj", -1, -1, 58, null);
            Axis19_Enable_Obj = new OutBitPort(this, "Axis19_Enable_Obj", -1, -1, 59, null);
            Axis20_Enable_Obj = new OutBitPort(this, "Axis20_Enable_Obj", -1, -1, 60, null);
            Axis21_Enable_Obj = new OutBitPort(this, "Axis21_Enable_Obj", -1, -1, 61, null);
            Axis22_Enable_Obj = new OutBitPort(this, "Axis22_Enable_Obj", -1, -1, 62, null);
            Axis23_Enable_Obj = new OutBitPort(this, "Axis23_Enable_Obj", -1, -1, 63, null);
            Axis24_Enable_Obj = new OutBitPort(this, "Axis24_Enable_Obj", -1, -1, 64, null);
            Axis25_Enable_Obj = new OutBitPort(this, "Axis25_Enable_Obj", -1, -1, 65, null);
            Axis26_Enable_Obj = new OutBitPort(this, "Axis26_Enable_Obj", -1, -1, 66, null);
            Axis27_Enable_Obj = new OutBitPort(this, "Axis27_Enable_Obj", -1, -1, 67, null);
            Axis28_Enable_Obj = new OutBitPort(this, "Axis28_Enable_Obj", -1, -1, 68, null);
            Axis29_Enable_Obj = new OutBitPort(this, "Axis29_Enable_Obj", -1, -1, 69, null);
            Axis30_Enable_Obj = new OutBitPort(this, "Axis30_Enable_Obj", -1, -1, 70, null);
            Axis31_Enable_Obj = new OutBitPort(this, "Axis31_Enable_Obj", -1, -1, 71, null);
            // The On bits start at 72, directly after Enable ends at 71, leaving no gap between
            // the two groups. Shifting one group's indices without shifting the groups after it
            // would make two output ports share an index.
            Axis0_On_Obj = new OutBitPort(this, "Axis0_On_Obj", -1, -1, 72, null);
            Axis1_On_Obj = new OutBitPort(this, "Axis1_On_Obj", -1, -1, 73, null);
            Axis2_On_Obj = new OutBitPort(this, "Axis2_On_Obj", -1, -1, 74, null);
            Axis3_On_Obj = new OutBitPort(this, "Axis3_On_Obj", -1, -1, 75, null);
            Axis4_On_Obj = new OutBitPort(this, "Axis4_On_Obj", -1, -1, 76, null);
            Axis5_On_Obj = new OutBitPort(this, "Axis5_On_Obj", -1, -1, 77, null);
            Axis6_On_Obj = new OutBitPort(this, "Axis6_On_Obj", -1, -1, 78, null);
            Axis7_On_Obj = new OutBitPort(this, "Axis7_On_Obj", -1, -1, 79, null);
            Axis8_On_Obj = new OutBitPort(this, "Axis8_On_Obj", -1, -1, 80, null);
            Axis9_On_Obj = new OutBitPort(this, "Axis9_On_Obj", -1, -1, 81, null);
            Axis10_On_Obj = new OutBitPort(this, "Axis10_On_Obj", -1, -1, 82, null);
            Axis11_On_Obj = new OutBitPort(this, "Axis11_On_Obj", -1, -1, 83, null);
            Axis12_On_Obj = new OutBitPort(this, "Axis12_On_Obj", -1, -1, 84, null);
            Axis13_On_Obj = new OutBitPort(this, "Axis13_On_Obj", -1, -1, 85, null);
            Axis14_On_Obj = new OutBitPort(this, "Axis14_On_Obj", -1, -1, 86, null);
            Axis15_On_Obj = new OutBitPort(this, "Axis15_On_Obj", -1, -1, 87, null);
            Axis16_On_Obj = new OutBitPort(this, "Axis16_On_Obj", -1, -1, 88, null);
            Axis17_On_Obj = new OutBitPort(this, "Axis17_On_Obj", -1, -1, 89, null);
            Axis18_On_Obj = new OutBitPort(this, "Axis18_On_Obj", -1, -1, 90, null);
            Axis19_On_Obj = new OutBitPort(this, "Axis19_On_Obj", -1, -1, 91, null);
            Axis20_On_Obj = new OutBitPort(this, "Axis20_On_Obj", -1, -1, 92, null);
            Axis21_On_Obj = new OutBitPort(this, "Axis21_On_Obj", -1, -1, 93, null);
            Axis22_On_Obj = new OutBitPort(this, "Axis22_On_Obj", -1, -1, 94, null);
            Axis23_On_Obj = new OutBitPort(this, "Axis23_On_Obj", -1, -1, 95, null);
            Axis24_On_Obj = new OutBitPort(this, "Axis24_On_Obj", -1, -1, 96, null);
            Axis25_On_Obj = new OutBitPort(this, "Axis25_On_Obj", -1, -1, 97, null);
            Axis26_On_Obj = new OutBitPort(this, "Axis26_On_Obj", -1, -1, 98, null);
            Axis27_On_Obj = new OutBitPort(this, "Axis27_On_Obj", -1, -1, 99, null);
            Axis28_On_Obj = new OutBitPort(this, "Axis28_On_Obj", -1, -1, 100, null);
            Axis29_On_Obj = new OutBitPort(this, "Axis29_On_Obj", -1, -1, 101, null);
            Axis30_On_Obj = new OutBitPort(this, "Axis30_On_Obj", -1, -1, 102, null);
            Axis31_On_Obj = new OutBitPort(this, "Axis31_On_Obj", -1, -1, 103, null);
            // AlarmReset bits occupy 104 to 135 and are followed without a gap by HoldEnable at
            // 136 to 167. For any axis n, the outputs at 40 + n, 72 + n, 104 + n and 136 + n all
            // carry that axis number in their names.
            Axis0_AlarmReset_Obj = new OutBitPort(this, "Axis0_AlarmReset_Obj", -1, -1, 104, null);
            Axis1_AlarmReset_Obj = new OutBitPort(this, "Axis1_AlarmReset_Obj", -1, -1, 105, null);
            Axis2_AlarmReset_Obj = new OutBitPort(this, "Axis2_AlarmReset_Obj", -1, -1, 106, null);
            Axis3_AlarmReset_Obj = new OutBitPort(this, "Axis3_AlarmReset_Obj", -1, -1, 107, null);
            Axis4_AlarmReset_Obj = new OutBitPort(this, "Axis4_AlarmReset_Obj", -1, -1, 108, null);
            Axis5_AlarmReset_Obj = new OutBitPort(this, "Axis5_AlarmReset_Obj", -1, -1, 109, null);
            Axis6_AlarmReset_Obj = new OutBitPort(this, "Axis6_AlarmReset_Obj", -1, -1, 110, null);
            Axis7_AlarmReset_Obj = new OutBitPort(this, "Axis7_AlarmReset_Obj", -1, -1, 111, null);
            Axis8_AlarmReset_Obj = new OutBitPort(this, "Axis8_AlarmReset_Obj", -1, -1, 112, null);
            Axis9_AlarmReset_Obj = new OutBitPort(this, "Axis9_AlarmReset_Obj", -1, -1, 113, null);
            Axis10_AlarmReset_Obj = new OutBitPort(this, "Axis10_AlarmReset_Obj", -1, -1, 114, null);
            Axis11_AlarmReset_Obj = new OutBitPort(this, "Axis11_AlarmReset_Obj", -1, -1, 115, null);
            Axis12_AlarmReset_Obj = new OutBitPort(this, "Axis12_AlarmReset_Obj", -1, -1, 116, null);
            Axis13_AlarmReset_Obj = new OutBitPort(this, "Axis13_AlarmReset_Obj", -1, -1, 117, null);
            Axis14_AlarmReset_Obj = new OutBitPort(this, "Axis14_AlarmReset_Obj", -1, -1, 118, null);
            Axis15_AlarmReset_Obj = new OutBitPort(this, "Axis15_AlarmReset_Obj", -1, -1, 119, null);
            Axis16_AlarmReset_Obj = new OutBitPort(this, "Axis16_AlarmReset_Obj", -1, -1, 120, null);
            Axis17_AlarmReset_Obj = new OutBitPort(this, "Axis17_AlarmReset_Obj", -1, -1, 121, null);
            Axis18_AlarmReset_Obj = new OutBitPort(this, "Axis18_AlarmReset_Obj", -1, -1, 122, null);
            Axis19_AlarmReset_Obj = new OutBitPort(this, "Axis19_AlarmReset_Obj", -1, -1, 123, null);
            Axis20_AlarmReset_Obj = new OutBitPort(this, "Axis20_AlarmReset_Obj", -1, -1, 124, null);
            Axis21_AlarmReset_Obj = new OutBitPort(this, "Axis21_AlarmReset_Obj", -1, -1, 125, null);
            Axis22_AlarmReset_Obj = new OutBitPort(this, "Axis22_AlarmReset_Obj", -1, -1, 126, null);
            Axis23_AlarmReset_Obj = new OutBitPort(this, "Axis23_AlarmReset_Obj", -1, -1, 127, null);
            Axis24_AlarmReset_Obj = new OutBitPort(this, "Axis24_AlarmReset_Obj", -1, -1, 128, null);
            Axis25_AlarmReset_Obj = new OutBitPort(this, "Axis25_AlarmReset_Obj", -1, -1, 129, null);
            Axis26_AlarmReset_Obj = new OutBitPort(this, "Axis26_AlarmReset_Obj", -1, -1, 130, null);
            Axis27_AlarmReset_Obj = new OutBitPort(this, "Axis27_AlarmReset_Obj", -1, -1, 131, null);
            Axis28_AlarmReset_Obj = new OutBitPort(this, "Axis28_AlarmReset_Obj", -1, -1, 132, null);
            Axis29_AlarmReset_Obj = new OutBitPort(this, "Axis29_AlarmReset_Obj", -1, -1, 133, null);
            Axis30_AlarmReset_Obj = new OutBitPort(this, "Axis30_AlarmReset_Obj", -1, -1, 134, null);
            Axis31_AlarmReset_Obj = new OutBitPort(this, "Axis31_AlarmReset_Obj", -1, -1, 135, null);
            Axis0_HoldEnable_Obj = new OutBitPort(this, "Axis0_HoldEnable_Obj", -1, -1, 136, null);
            Axis1_HoldEnable_Obj = new OutBitPort(this, "Axis1_HoldEnable_Obj", -1, -1, 137, null);
            Axis2_HoldEnable_Obj = new OutBitPort(this, "Axis2_HoldEnable_Obj", -1, -1, 138, null);
            Axis3_HoldEnable_Obj = new OutBitPort(this, "Axis3_HoldEnable_Obj", -1, -1, 139, null);
            Axis4_HoldEnable_Obj = new OutBitPort(this, "Axis4_HoldEnable_Obj", -1, -1, 140, null);
            Axis5_HoldEnable_Obj = new OutBitPort(this, "Axis5_HoldEnable_Obj", -1, -1, 141, null);
            Axis6_HoldEnable_Obj = new OutBitPort(this, "Axis6_HoldEnable_Obj", -1, -1, 142, null);
            Axis7_HoldEnable_Obj = new OutBitPort(this, "Axis7_HoldEnable_Obj", -1, -1, 143, null);
            Axis8_HoldEnable_Obj = new OutBitPort(this, "Axis8_HoldEnable_Obj", -1, -1, 144, null);
            Axis9_HoldEnable_Obj = new OutBitPort(this, "Axis9_HoldEnable_Obj", -1, -1, 145, null);
            Axis10_HoldEnable_Obj = new OutBitPort(this, "Axis10_HoldEnable_Obj", -1, -1, 146, null);
            Axis11_HoldEnable_Obj = new OutBitPort(this, "Axis11_HoldEnable_Obj", -1, -1, 147, null);
            Axis12_HoldEnable_Obj = new OutBitPort(this, "Axis12_HoldEnable_Obj", -1, -1, 148, null);
            Axis13_HoldEnable_Obj = new OutBitPort(this, "Axis13_HoldEnable_Obj", -1, -1, 149, null);
            Axis14_HoldEnable_Obj = new OutBitPort(this, "Axis14_HoldEnable_Obj", -1, -1, 150, null);
            Axis15_HoldEnable_Obj = new OutBitPort(this, "Axis15_HoldEnable_Obj", -1, -1, 151, null);
            Axis16_HoldEnable_Obj = new OutBitPort(this, "Axis16_HoldEnable_Obj", -1, -1, 152, null);
            Axis17_HoldEnable_Obj = new OutBitPort(this, "Axis17_HoldEnable_Obj", -1, -1, 153, null);
            Axis18_HoldEnable_Obj = new OutBitPort(this, "Axis18_HoldEnable_Obj", -1, -1, 154, null);
            Axis19_HoldEnable_Obj = new OutBitPort(this, "Axis19_HoldEnable_Obj", -1, -1, 155, null);
            Axis20_HoldEnable_Obj = new OutBitPort(this, "Axis20_HoldEnable_Obj", -1, -1, 156, null);
            Axis21_HoldEnable_Obj = new OutBitPort(this, "Axis21_HoldEnable_Obj", -1, -1, 157, null);
            Axis22_HoldEnable_Obj = new OutBitPort(this, "Axis22_HoldEnable_Obj", -1, -1, 158, null);
            Axis23_HoldEnable_Obj = new OutBitPort(this, "Axis23_HoldEnable_Obj", -1, -1, 159, null);
            Axis24_HoldEnable_Obj = new OutBitPort(this, "Axis24_HoldEnable_Obj", -1, -1, 160, null);
            Axis25_HoldEnable_Obj = new OutBitPort(this, "Axis25_HoldEnable_Obj", -1, -1, 161, null);
            Axis26_HoldEnable_Obj = new OutBitPort(this, "Axis26_HoldEnable_Obj", -1, -1, 162, null);
            Axis27_HoldEnable_Obj = new OutBitPort(this, "Axis27_HoldEnable_Obj", -1, -1, 163, null);
            Axis28_HoldEnable_Obj = new OutBitPort(this, "Axis28_HoldEnable_Obj", -1, -1, 164, null);
            Axis29_HoldEnable_Obj = new OutBitPort(this, "Axis29_HoldEnable_Obj", -1, -1, 165, null);
            Axis30_HoldEnable_Obj = new OutBitPort(this, "Axis30_HoldEnable_Obj", -1, -1, 166, null);
            Axis31_HoldEnable_Obj = new OutBitPort(this, "Axis31_HoldEnable_Obj", -1, -1, 167, null);
            // FOut0 to FOut23 end the output bits at index 191. That gives 186 output bit ports in
            // all: 34 below the gap and 152 from index 40 onward. This group stops at 23, whereas
            // FIn runs to 71.
            FOut0_Obj = new OutBitPort(this, "FOut0_Obj", -1, -1, 168, null);
            FOut1_Obj = new OutBitPort(this, "FOut1_Obj", -1, -1, 169, null);
            FOut2_Obj = new OutBitPort(this, "FOut2_Obj", -1, -1, 170, null);
            FOut3_Obj = new OutBitPort(this, "FOut3_Obj", -1, -1, 171, null);
            FOut4_Obj = new OutBitPort(this, "FOut4_Obj", -1, -1, 172, null);
            FOut5_Obj = new OutBitPort(this, "FOut5_Obj", -1, -1, 173, null);
            FOut6_Obj = new OutBitPort(this, "FOut6_Obj", -1, -1, 174, null);
            FOut7_Obj = new OutBitPort(this, "FOut7_Obj", -1, -1, 175, null);
            FOut8_Obj = new OutBitPort(this, "FOut8_Obj", -1, -1, 176, null);
            FOut9_Obj = new OutBitPort(this, "FOut9_Obj", -1, -1, 177, null);
            FOut10_Obj = new OutBitPort(this, "FOut10_Obj", -1, -1, 178, null);
            FOut11_Obj = new OutBitPort(this, "FOut11_Obj", -1, -1, 179, null);
            FOut12_Obj = new OutBitPort(this, "FOut12_Obj", -1, -1, 180, null);
            FOut13_Obj = new OutBitPort(this, "FOut13_Obj", -1, -1, 181, null);
            FOut14_Obj = new OutBitPort(this, "FOut14_Obj", -1, -1, 182, null);
            FOut15_Obj = new OutBitPort(this, "FOut15_Obj", -1, -1, 183, null);
            FOut16_Obj = new OutBitPort(this, "FOut16_Obj", -1, -1, 184, null);
            FOut17_Obj = new OutBitPort(this, "FOut17_Obj", -1, -1, 185, null);
            FOut18_Obj = new OutBitPort(this, "FOut18_Obj", -1, -1, 186, null);
            FOut19_Obj = new OutBitPort(this, "FOut19_Obj", -1, -1, 187, null);
            FOut20_Obj = new OutBitPort(this, "FOut20_Obj", -1, -1, 188, null);
            FOut21_Obj = new OutBitPort(this, "FOut21_Obj", -1, -1, 189, null);
            FOut22_Obj = new OutBitPort(this, "FOut22_Obj", -1, -1, 190, null);
            FOut23_Obj = new OutBitPort(this, "FOut23_Obj", -1, -1, 191, null);
            // Analog inputs are numbered 0 to 7 by their first numeric argument, in declaration
            // order. Each then takes two more numbers, a false flag, three zeros and a final
            // value; only the numbers and the final value differ between ports. Where ports sit
            // next to each other, the second number advances by the previous port's third. For
            // example, the pulse count starts at 19 with 4, so 19 + 4 = 23 is where the ratio
            // starts. DrillStatus has 5, 1 and final value 255.
            DrillStatus_Obj = new InAnalogPort(this, "DrillStatus_Obj", 0, 5, 1, false, 0, 0, 0, 255);
            // The pulse count shares the third number 4 with the three Cap channels. It is the
            // only analog input whose final value is 4294967295, which equals 2 to the 32nd power
            // minus 1.
            Handwheel_PulseCount_Obj = new InAnalogPort(this, "Handwheel_PulseCount_Obj", 1, 19, 4, false, 0, 0, 0, 4294967295);
            // Ratio and AxisNo both have third number 1 and final value 10. They sit at 23 and 24,
            // one directly after the other, because 23 + 1 = 24.
            Handwheel_Ratio_Obj = new InAnalogPort(this, "Handwheel_Ratio_Obj", 2, 23, 1, false, 0, 0, 0, 10);
            Handwheel_AxisNo_Obj = new InAnalogPort(this, "Handwheel_AxisNo_Obj", 3, 24, 1, false, 0, 0, 0, 10);
            // The three Cap channels are numbered 4 to 6. Their second numbers step by 4 (38, 42,
            // 46), matching their shared third number of 4, so channel k uses 38 + 4k. Each has
            // final value 65535.
            Cap_Channel0_Obj = new InAnalogPort(this, "Cap_Channel0_Obj", 4, 38, 4, false, 0, 0, 0, 65535);
            Cap_Channel1_Obj = new InAnalogPort(this, "Cap_Channel1_Obj", 5, 42, 4, false, 0, 0, 0, 65535);
            Cap_Channel2_Obj = new InAnalogPort(this, "Cap_Channel2_Obj", 6, 46, 4, false, 0, 0, 0, 65535);
            // Status_Obj is numbered 7, the last one declared, yet its second number is 0, the
            // lowest of any analog input. The numbering by first argument therefore does not
            // follow the order of the second. It shares third number 1 and final value 255 with
            // DrillStatus.
            Status_Obj = new InAnalogPort(this, "Status_Obj", 7, 0, 1, false, 0, 0, 0, 255);
            // The only analog output, AVC_Obj, is numbered 0, as DrillStatus is, so output
            // numbering restarts just as it does for bit ports. It takes 21 and 2, false, and then
            // 0 and 10, two fewer arguments than an analog input.
            AVC_Obj = new OutAnalogPort(this, "AVC_Obj", 0, 21, 2, false, 0, 10);
            // Components are created only after every port field has been assigned. Any component
            // constructor that reads a port through the controller it is given will therefore find
            // an object, not null. Each component is stored in its field first and then passed to
            // Add, so Add always sees the instance the field holds. The Add calls run in the order
            // written.
            DrillTap = new DrillTap(this);
            this.Add(DrillTap);
            // Each component follows the same two steps: construct it with this as owner, then Add
            // it. A component assigned to its field but never passed to Add would not be among the
            // objects Add registers.
            DemarcateCurve = new DemarcateCurve(this);
            this.Add(DemarcateCurve);
            Follow = new Follow(this);
            this.Add(Follow);
            HoldTime = new HoldTime(this);
            this.Add(HoldTime);
            // The field is named LambdaPlc while its type is LambdaPLC. The two spellings differ
            // only in letter case, so a case-sensitive search for one will miss the other.
            LambdaPlc = new LambdaPLC(this);
            this.Add(LambdaPlc);
            Latch = new Latch(this);
            this.Add(Latch);
            LDFlyCut = new LDFlyCut(this);
            this.Add(LDFlyCut);
            // PortConfig is the only component given a second constructor argument, the literal
            // 220. Nothing in this constructor computes that value from the ports created above,
            // so changing the port layout does not change it.
            PortConfig = new PortConfig(this, 220);
            this.Add(PortConfig);
            SendTotalPulse = new SendTotalPulse(this);
            this.Add(SendTotalPulse);
            FlyCutDiagnosis = new FlyCutDiagnosis(this);
            this.Add(FlyCutDiagnosis);
            // SDO is created and added last, after FlyCutDiagnosis, which ends the constructor. A
            // component added below it would be registered after all the existing ones.
            SDO = new SDO(this);
            this.Add(SDO);
        }

    }
}
