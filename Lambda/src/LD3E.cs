/*
 * Builds the driver object for one controller. The constructor calls ConfigureBusServo, creates
 * every digital input, digital output and analog port object, and then registers six application
 * modules with the controller. Each port object sits in a property ending in _Obj and has a
 * partner property with the same name minus the suffix; the partner reads the port's Value and,
 * for outputs, also writes it. Each input bit port gets a pointer into the inherited
 * m_pInPortAttributes buffer at the same offset as its index argument, which is why the
 * constructor is unsafe. Lookups by string go through reflection on these property names:
 * GetBitPort adds the _Obj suffix itself, SetPortEmulate expects the full _Obj name, and
 * GetPortOffset accepts only X or Y names and reads the inherited PortOffset table.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

namespace Bravevia.MotionControl
{
    /// <summary>
    /// Registration attribute for the class. Its strings repeat the short class name, the assembly
    /// file name and the namespace-qualified type name, so they go out of step if the class, its
    /// namespace or the assembly is renamed without editing them too. The enum value, the two
    /// display names and the final true are passed as given, and nothing in this class reads them
    /// back.
    /// </summary>
    [ControllerSubClassAttribute("LD3E", "Lambda.dll", "Bravevia.MotionControl.LD3E", Device.ControllerType.CONTROLLER, "朗达控制器", "Lambda  Controller", true)]
    public class LD3E : Controller
    {           
        #region 成员变量

        const string INMAP_CIPHER = "..2#114###...............";
        const string OUTMAP_CIPHER = "..2#112#.................";
        const string SYNOUTMAP_CIPHER = "2#.";
        const int NUMOF_AXIS = 32;
        private static Dictionary<string, int> portPrefixBases;

        /// <summary>
        /// The six module fields are assigned near the end of the constructor, and each instance is
        /// also passed to Add. The controller's collection and these fields therefore start out
        /// referring to the same objects. The fields are public and writable, so assigning a new
        /// object to one later does not replace the instance already handed to Add.
        /// </summary>
        public DrillTap DrillTap;
        public HoldTime HoldTime;
        public LambdaPLC LambdaPlc;
        public Latch Latch;
        /// <summary>
        /// Unlike the other five modules, PortConfig is built with one extra constructor argument,
        /// 220, which is passed through as given.
        /// </summary>
        public PortConfig PortConfig;
        public SendTotalPulse SendTotalPulse;        
        #endregion
        /// <summary>
        /// Runs the base constructor with the bus, the name, the controller number and true. It
        /// then creates all ports in slot order, inputs first, then outputs, then analog ports, and
        /// finally the modules. The constructor is unsafe because every input bit port receives
        /// m_pInPortAttributes plus an offset, which is pointer arithmetic on a buffer owned by the
        /// base class. The largest offset used is 135, so that buffer must hold at least 136
        /// entries for every pointer handed out here to stay inside it.
        /// </summary>
        public unsafe LD3E(PhoenixBus bus, string name, int CtrlNum) :
            base(bus, name, CtrlNum, true)
        {
            // Called before any port object exists, so whatever this call changes in the base
            // class is already in place when the port constructors below run. The arguments 0x28
            // and false are passed as given.
            ConfigureBusServo(0x28,false);
            //Slot 1 : Megadule Input SX00~15
            this.SX00_Obj = new InBitPort(this, "SX00_Obj", -1, 17, 0, this.m_pInPortAttributes + 0); //SX00
            this.SX01_Obj = new InBitPort(this, "SX01_Obj", -1, 18, 1, this.m_pInPortAttributes + 1); //SX01
            this.SX02_Obj = new InBitPort(this, "SX02_Obj", -1, 19, 2, this.m_pInPortAttributes + 2); //SX02
            this.SX03_Obj = new InBitPort(this, "SX03_Obj", -1, 20, 3, this.m_pInPortAttributes + 3); //SX03
            // Worked case: SX04 takes 17 + 4 = 21 as its second number and 4 as index, with its
            // attribute pointer at m_pInPortAttributes + 4. As with every input bit port in this
            // constructor, the pointer offset equals the index argument.
            this.SX04_Obj = new InBitPort(this, "SX04_Obj", -1, 21, 4, this.m_pInPortAttributes + 4); //SX04
            this.SX05_Obj = new InBitPort(this, "SX05_Obj", -1, 22, 5, this.m_pInPortAttributes + 5); //SX05
            this.SX06_Obj = new InBitPort(this, "SX06_Obj", -1, 23, 6, this.m_pInPortAttributes + 6); //SX06
            this.SX07_Obj = new InBitPort(this, "SX07_Obj", -1, 24, 7, this.m_pInPortAttributes + 7); //SX07
            this.SX08_Obj = new InBitPort(this, "SX08_Obj", -1, 25, 8, this.m_pInPortAttributes + 8); //SX08
            // SX09 follows the same rule: 17 + 9 = 26 and index 9. Across the sixteen SX ports the
            // second number climbs by one per port, from 17 at SX00 to 32 at SX15, and the first
            // number stays -1.
            this.SX09_Obj = new InBitPort(this, "SX09_Obj", -1, 26, 9, this.m_pInPortAttributes + 9); //SX09
            this.SX10_Obj = new InBitPort(this, "SX10_Obj", -1, 27, 10, this.m_pInPortAttributes + 10); //SX10
            this.SX11_Obj = new InBitPort(this, "SX11_Obj", -1, 28, 11, this.m_pInPortAttributes + 11); //SX11
            this.SX12_Obj = new InBitPort(this, "SX12_Obj", -1, 29, 12, this.m_pInPortAttributes + 12); //SX12
            this.SX13_Obj = new InBitPort(this, "SX13_Obj", -1, 30, 13, this.m_pInPortAttributes + 13); //SX13
            this.SX14_Obj = new InBitPort(this, "SX14_Obj", -1, 31, 14, this.m_pInPortAttributes + 14); //SX14
            // SX15 is the last SX port, at index 15. Indices 16 to 31, which follow in the same
            // first block of 32, belong to the handwheel bit inputs rather than to further SX
            // ports.
            this.SX15_Obj = new InBitPort(this, "SX15_Obj", -1, 32, 15, this.m_pInPortAttributes + 15); //SX15
            // Handwheel ratio inputs take index and attribute offset 16 plus the ratio number, and
            // keep -1 as their second number. Only Ratio0, Ratio1 and Ratio2 have a first number
            // other than -1, and those numbers are 0, 1 and 2.
            this.Handwheel_Ratio0_Obj = new InBitPort(this, "Handwheel_Ratio0_Obj", 0, -1, 16, this.m_pInPortAttributes + 16); //Handwheel_Ratio0
            this.Handwheel_Ratio1_Obj = new InBitPort(this, "Handwheel_Ratio1_Obj", 1, -1, 17, this.m_pInPortAttributes + 17); //Handwheel_Ratio1
            this.Handwheel_Ratio2_Obj = new InBitPort(this, "Handwheel_Ratio2_Obj", 2, -1, 18, this.m_pInPortAttributes + 18); //Handwheel_Ratio2
            // From Ratio3 to Ratio7 both leading numbers are -1, so these five ports differ from
            // one another only by name, index and attribute offset, which run from 19 to 23.
            this.Handwheel_Ratio3_Obj = new InBitPort(this, "Handwheel_Ratio3_Obj", -1, -1, 19, this.m_pInPortAttributes + 19); //Handwheel_Ratio3
            this.Handwheel_Ratio4_Obj = new InBitPort(this, "Handwheel_Ratio4_Obj", -1, -1, 20, this.m_pInPortAttributes + 20); //Handwheel_Ratio4
            this.Handwheel_Ratio5_Obj = new InBitPort(this, "Handwheel_Ratio5_Obj", -1, -1, 21, this.m_pInPortAttributes + 21); //Handwheel_Ratio5
            this.Handwheel_Ratio6_Obj = new InBitPort(this, "Handwheel_Ratio6_Obj", -1, -1, 22, this.m_pInPortAttributes + 22); //Handwheel_Ratio6
            this.Handwheel_Ratio7_Obj = new InBitPort(this, "Handwheel_Ratio7_Obj", -1, -1, 23, this.m_pInPortAttributes + 23); //Handwheel_Ratio7
            // Handwheel axis inputs use indices 24 to 31. Their first number is 8, 9 and 10 for
            // Axis0 to Axis2, then 12 and 13 for Axis3 and Axis4, and 11 for Axis5. It does not
            // follow name order, so keep each pairing exactly as written when editing these lines.
            this.Handwheel_Axis0_Obj = new InBitPort(this, "Handwheel_Axis0_Obj", 8, -1, 24, this.m_pInPortAttributes + 24); //Handwheel_Axis0
            this.Handwheel_Axis1_Obj = new InBitPort(this, "Handwheel_Axis1_Obj", 9, -1, 25, this.m_pInPortAttributes + 25); //Handwheel_Axis1
            this.Handwheel_Axis2_Obj = new InBitPort(this, "Handwheel_Axis2_Obj", 10, -1, 26, this.m_pInPortAttributes + 26); //Handwheel_Axis2
            // Axis3 takes 12 here while Axis5 further down takes 11. Taken together, the first
            // numbers of Axis0 to Axis5 cover 8 to 13 once each, with no repeats.
            this.Handwheel_Axis3_Obj = new InBitPort(this, "Handwheel_Axis3_Obj", 12, -1, 27, this.m_pInPortAttributes + 27); //Handwheel_Axis3
            this.Handwheel_Axis4_Obj = new InBitPort(this, "Handwheel_Axis4_Obj", 13, -1, 28, this.m_pInPortAttributes + 28); //Handwheel_Axis4
            this.Handwheel_Axis5_Obj = new InBitPort(this, "Handwheel_Axis5_Obj", 11, -1, 29, this.m_pInPortAttributes + 29); //Handwheel_Axis5
            // Axis6 and Axis7 carry -1 in both leading positions, like Ratio3 to Ratio7, so only
            // their index and offset, 30 and 31, set them apart.
            this.Handwheel_Axis6_Obj = new InBitPort(this, "Handwheel_Axis6_Obj", -1, -1, 30, this.m_pInPortAttributes + 30); //Handwheel_Axis6
            this.Handwheel_Axis7_Obj = new InBitPort(this, "Handwheel_Axis7_Obj", -1, -1, 31, this.m_pInPortAttributes + 31); //Handwheel_Axis7
            //Slot 2 : Megadule Input X00~15
            this.X00_Obj = new InBitPort(this, "X00_Obj", 16, 36, 32, this.m_pInPortAttributes + 32); //X00
            this.X01_Obj = new InBitPort(this, "X01_Obj", 17, 37, 33, this.m_pInPortAttributes + 33); //X01
            this.X02_Obj = new InBitPort(this, "X02_Obj", 18, 38, 34, this.m_pInPortAttributes + 34); //X02
            // X03 worked through: 16 + 3 = 19, 36 + 3 = 39, and index 32 + 3 = 35, with the
            // attribute pointer at offset 35.
            this.X03_Obj = new InBitPort(this, "X03_Obj", 19, 39, 35, this.m_pInPortAttributes + 35); //X03
            this.X04_Obj = new InBitPort(this, "X04_Obj", 20, 40, 36, this.m_pInPortAttributes + 36); //X04
            this.X05_Obj = new InBitPort(this, "X05_Obj", 21, 41, 37, this.m_pInPortAttributes + 37); //X05
            // X06 is the last X input, at index 38. Index 39 is not assigned to any input port in
            // this constructor, and the alarm block begins at 40.
            this.X06_Obj = new InBitPort(this, "X06_Obj", 22, 42, 38, this.m_pInPortAttributes + 38); //X06
            
            //Slot 5 : Megadule Input ExMotor_Alarm
            this.Axis0_Alarm_Obj = new InBitPort(this, "Axis0_Alarm_Obj", 24, -1, 40, this.m_pInPortAttributes + 40);
            this.Axis1_Alarm_Obj = new InBitPort(this, "Axis1_Alarm_Obj", 25, -1, 41, this.m_pInPortAttributes + 41);
            this.Axis2_Alarm_Obj = new InBitPort(this, "Axis2_Alarm_Obj", 26, -1, 42, this.m_pInPortAttributes + 42);
            this.Axis3_Alarm_Obj = new InBitPort(this, "Axis3_Alarm_Obj", 27, -1, 43, this.m_pInPortAttributes + 43);
            this.Axis4_Alarm_Obj = new InBitPort(this, "Axis4_Alarm_Obj", 28, -1, 44, this.m_pInPortAttributes + 44);
            this.Axis5_Alarm_Obj = new InBitPort(this, "Axis5_Alarm_Obj", 29, -1, 45, this.m_pInPortAttributes + 45);
            this.Axis6_Alarm_Obj = new InBitPort(this, "Axis6_Alarm_Obj", 30, -1, 46, this.m_pInPortAttributes + 46);
            // Axis7 alarm: 24 + 7 = 31 as first number, and 40 + 7 = 47 as index and attribute
            // offset.
            this.Axis7_Alarm_Obj = new InBitPort(this, "Axis7_Alarm_Obj", 31, -1, 47, this.m_pInPortAttributes + 47);
            this.Axis8_Alarm_Obj = new InBitPort(this, "Axis8_Alarm_Obj", 32, -1, 48, this.m_pInPortAttributes + 48);
            this.Axis9_Alarm_Obj = new InBitPort(this, "Axis9_Alarm_Obj", 33, -1, 49, this.m_pInPortAttributes + 49);
            this.Axis10_Alarm_Obj = new InBitPort(this, "Axis10_Alarm_Obj", 34, -1, 50, this.m_pInPortAttributes + 50);
            this.Axis11_Alarm_Obj = new InBitPort(this, "Axis11_Alarm_Obj", 35, -1, 51, this.m_pInPortAttributes + 51);
            this.Axis12_Alarm_Obj = new InBitPort(this, "Axis12_Alarm_Obj", 36, -1, 52, this.m_pInPortAttributes + 52);
            this.Axis13_Alarm_Obj = new InBitPort(this, "Axis13_Alarm_Obj", 37, -1, 53, this.m_pInPortAttributes + 53);
            this.Axis14_Alarm_Obj = new InBitPort(this, "Axis14_Alarm_Obj", 38, -1, 54, this.m_pInPortAttributes + 54);
            // Axis15 alarm: 24 + 15 = 39 and index 55. The same pattern continues unchanged past
            // axis 15, up to axis 31.
            this.Axis15_Alarm_Obj = new InBitPort(this, "Axis15_Alarm_Obj", 39, -1, 55, this.m_pInPortAttributes + 55);
            this.Axis16_Alarm_Obj = new InBitPort(this, "Axis16_Alarm_Obj", 40, -1, 56, this.m_pInPortAttributes + 56);
            this.Axis17_Alarm_Obj = new InBitPort(this, "Axis17_Alarm_Obj", 41, -1, 57, this.m_pInPortAttributes + 57);
            this.Axis18_Alarm_Obj = new InBitPort(this, "Axis18_Alarm_Obj", 42, -1, 58, this.m_pInPortAttributes + 58);
            this.Axis19_Alarm_Obj = new InBitPort(this, "Axis19_Alarm_Obj", 43, -1, 59, this.m_pInPortAttributes + 59);
            this.Axis20_Alarm_Obj = new InBitPort(this, "Axis20_Alarm_Obj", 44, -1, 60, this.m_pInPortAttributes + 60);
            this.Axis21_Alarm_Obj = new InBitPort(this, "Axis21_Alarm_Obj", 45, -1, 61, this.m_pInPortAttributes + 61);
            this.Axis22_Alarm_Obj = new InBitPort(this, "Axis22_Alarm_Obj", 46, -1, 62, this.m_pInPortAttributes + 62);
            // Axis23 alarm: 24 + 23 = 47 as first number, with index and attribute offset 40 + 23
            // = 63.
            this.Axis23_Alarm_Obj = new InBitPort(this, "Axis23_Alarm_Obj", 47, -1, 63, this.m_pInPortAttributes + 63);
            this.Axis24_Alarm_Obj = new InBitPort(this, "Axis24_Alarm_Obj", 48, -1, 64, this.m_pInPortAttributes + 64);
            this.Axis25_Alarm_Obj = new InBitPort(this, "Axis25_Alarm_Obj", 49, -1, 65, this.m_pInPortAttributes + 65);
            this.Axis26_Alarm_Obj = new InBitPort(this, "Axis26_Alarm_Obj", 50, -1, 66, this.m_pInPortAttributes + 66);
            this.Axis27_Alarm_Obj = new InBitPort(this, "Axis27_Alarm_Obj", 51, -1, 67, this.m_pInPortAttributes + 67);
            this.Axis28_Alarm_Obj = new InBitPort(this, "Axis28_Alarm_Obj", 52, -1, 68, this.m_pInPortAttributes + 68);
            this.Axis29_Alarm_Obj = new InBitPort(this, "Axis29_Alarm_Obj", 53, -1, 69, this.m_pInPortAttributes + 69);
            this.Axis30_Alarm_Obj = new InBitPort(this, "Axis30_Alarm_Obj", 54, -1, 70, this.m_pInPortAttributes + 70);
            // Axis31 alarm closes this block at index 71. Its first number, 55, is followed
            // directly by 56 at Axis0_Zero, so the alarm and zero inputs use one continuous run of
            // first numbers from 24 to 87.
            this.Axis31_Alarm_Obj = new InBitPort(this, "Axis31_Alarm_Obj", 55, -1, 71, this.m_pInPortAttributes + 71);
            
            //Slot 6 : Megadule Input ExMotor_Zero
            this.Axis0_Zero_Obj = new InBitPort(this, "Axis0_Zero_Obj", 56, -1, 72, m_pInPortAttributes + 72);
            this.Axis1_Zero_Obj = new InBitPort(this, "Axis1_Zero_Obj", 57, -1, 73, m_pInPortAttributes + 73);
            this.Axis2_Zero_Obj = new InBitPort(this, "Axis2_Zero_Obj", 58, -1, 74, m_pInPortAttributes + 74);
            this.Axis3_Zero_Obj = new InBitPort(this, "Axis3_Zero_Obj", 59, -1, 75, m_pInPortAttributes + 75);
            this.Axis4_Zero_Obj = new InBitPort(this, "Axis4_Zero_Obj", 60, -1, 76, m_pInPortAttributes + 76);
            this.Axis5_Zero_Obj = new InBitPort(this, "Axis5_Zero_Obj", 61, -1, 77, m_pInPortAttributes + 77);
            this.Axis6_Zero_Obj = new InBitPort(this, "Axis6_Zero_Obj", 62, -1, 78, m_pInPortAttributes + 78);
            this.Axis7_Zero_Obj = new InBitPort(this, "Axis7_Zero_Obj", 63, -1, 79, m_pInPortAttributes + 79);
            // Axis8 zero: 56 + 8 = 64 as first number, and 72 + 8 = 80 as index and attribute
            // offset.
            this.Axis8_Zero_Obj = new InBitPort(this, "Axis8_Zero_Obj", 64, -1, 80, m_pInPortAttributes + 80);
            this.Axis9_Zero_Obj = new InBitPort(this, "Axis9_Zero_Obj", 65, -1, 81, m_pInPortAttributes + 81);
            this.Axis10_Zero_Obj = new InBitPort(this, "Axis10_Zero_Obj", 66, -1, 82, m_pInPortAttributes + 82);
            this.Axis11_Zero_Obj = new InBitPort(this, "Axis11_Zero_Obj", 67, -1, 83, m_pInPortAttributes + 83);
            this.Axis12_Zero_Obj = new InBitPort(this, "Axis12_Zero_Obj", 68, -1, 84, m_pInPortAttributes + 84);
            this.Axis13_Zero_Obj = new InBitPort(this, "Axis13_Zero_Obj", 69, -1, 85, m_pInPortAttributes + 85);
            this.Axis14_Zero_Obj = new InBitPort(this, "Axis14_Zero_Obj", 70, -1, 86, m_pInPortAttributes + 86);
            // Axis15 zero: 56 + 15 = 71 and 72 + 15 = 87. The pattern then carries on for axes 16
            // to 31.
            this.Axis15_Zero_Obj = new InBitPort(this, "Axis15_Zero_Obj", 71, -1, 87, m_pInPortAttributes + 87);
            this.Axis16_Zero_Obj = new InBitPort(this, "Axis16_Zero_Obj", 72, -1, 88, m_pInPortAttributes + 88);
            this.Axis17_Zero_Obj = new InBitPort(this, "Axis17_Zero_Obj", 73, -1, 89, m_pInPortAttributes + 89);
            this.Axis18_Zero_Obj = new InBitPort(this, "Axis18_Zero_Obj", 74, -1, 90, m_pInPortAttributes + 90);
            this.Axis19_Zero_Obj = new InBitPort(this, "Axis19_Zero_Obj", 75, -1, 91, m_pInPortAttributes + 91);
            this.Axis20_Zero_Obj = new InBitPort(this, "Axis20_Zero_Obj", 76, -1, 92, m_pInPortAttributes + 92);
            this.Axis21_Zero_Obj = new InBitPort(this, "Axis21_Zero_Obj", 77, -1, 93, m_pInPortAttributes + 93);
            this.Axis22_Zero_Obj = new InBitPort(this, "Axis22_Zero_Obj", 78, -1, 94, m_pInPortAttributes + 94);
            // Axis23 zero: 56 + 23 = 79 and 72 + 23 = 95.
            this.Axis23_Zero_Obj = new InBitPort(this, "Axis23_Zero_Obj", 79, -1, 95, m_pInPortAttributes + 95);
            this.Axis24_Zero_Obj = new InBitPort(this, "Axis24_Zero_Obj", 80, -1, 96, m_pInPortAttributes + 96);
            this.Axis25_Zero_Obj = new InBitPort(this, "Axis25_Zero_Obj", 81, -1, 97, m_pInPortAttributes + 97);
            this.Axis26_Zero_Obj = new InBitPort(this, "Axis26_Zero_Obj", 82, -1, 98, m_pInPortAttributes + 98);
            this.Axis27_Zero_Obj = new InBitPort(this, "Axis27_Zero_Obj", 83, -1, 99, m_pInPortAttributes + 99);
            this.Axis28_Zero_Obj = new InBitPort(this, "Axis28_Zero_Obj", 84, -1, 100, m_pInPortAttributes + 100);
            this.Axis29_Zero_Obj = new InBitPort(this, "Axis29_Zero_Obj", 85, -1, 101, m_pInPortAttributes + 101);
            this.Axis30_Zero_Obj = new InBitPort(this, "Axis30_Zero_Obj", 86, -1, 102, m_pInPortAttributes + 102);
            // Axis31 zero: 87 and index 103. That is the last index of this block, and the
            // hold-state inputs start right after it at 104.
            this.Axis31_Zero_Obj = new InBitPort(this, "Axis31_Zero_Obj", 87, -1, 103, m_pInPortAttributes + 103);

            //Slot 7 : VirtualSlot ExMotor_HoldState
            this.Axis0_HoldState_Obj = new InBitPort(this, "Axis0_HoldState_Obj", -1, -1, 104, m_pInPortAttributes + 104);
            this.Axis1_HoldState_Obj = new InBitPort(this, "Axis1_HoldState_Obj", -1, -1, 105, m_pInPortAttributes + 105);
            this.Axis2_HoldState_Obj = new InBitPort(this, "Axis2_HoldState_Obj", -1, -1, 106, m_pInPortAttributes + 106);
            this.Axis3_HoldState_Obj = new InBitPort(this, "Axis3_HoldState_Obj", -1, -1, 107, m_pInPortAttributes + 107);
            this.Axis4_HoldState_Obj = new InBitPort(this, "Axis4_HoldState_Obj", -1, -1, 108, m_pInPortAttributes + 108);
            this.Axis5_HoldState_Obj = new InBitPort(this, "Axis5_HoldState_Obj", -1, -1, 109, m_pInPortAttributes + 109);
            this.Axis6_HoldState_Obj = new InBitPort(this, "Axis6_HoldState_Obj", -1, -1, 110, m_pInPortAttributes + 110);
            this.Axis7_HoldState_Obj = new InBitPort(this, "Axis7_HoldState_Obj", -1, -1, 111, m_pInPortAttributes + 111);
            // Axis8 hold state: 104 + 8 = 112 as both index and attribute offset.
            this.Axis8_HoldState_Obj = new InBitPort(this, "Axis8_HoldState_Obj", -1, -1, 112, m_pInPortAttributes + 112);
            this.Axis9_HoldState_Obj = new InBitPort(this, "Axis9_HoldState_Obj", -1, -1, 113, m_pInPortAttributes + 113);
            this.Axis10_HoldState_Obj = new InBitPort(this, "Axis10_HoldState_Obj", -1, -1, 114, m_pInPortAttributes + 114);
            this.Axis11_HoldState_Obj = new InBitPort(this, "Axis11_HoldState_Obj", -1, -1, 115, m_pInPortAttributes + 115);
            this.Axis12_HoldState_Obj = new InBitPort(this, "Axis12_HoldState_Obj", -1, -1, 116, m_pInPortAttributes + 116);
            this.Axis13_HoldState_Obj = new InBitPort(this, "Axis13_HoldState_Obj", -1, -1, 117, m_pInPortAttributes + 117);
            this.Axis14_HoldState_Obj = new InBitPort(this, "Axis14_HoldState_Obj", -1, -1, 118, m_pInPortAttributes + 118);
            this.Axis15_HoldState_Obj = new InBitPort(this, "Axis15_HoldState_Obj", -1, -1, 119, m_pInPortAttributes + 119);
            // Axis16 hold state: 104 + 16 = 120.
            this.Axis16_HoldState_Obj = new InBitPort(this, "Axis16_HoldState_Obj", -1, -1, 120, m_pInPortAttributes + 120);
            this.Axis17_HoldState_Obj = new InBitPort(this, "Axis17_HoldState_Obj", -1, -1, 121, m_pInPortAttributes + 121);
            this.Axis18_HoldState_Obj = new InBitPort(this, "Axis18_HoldState_Obj", -1, -1, 122, m_pInPortAttributes + 122);
            this.Axis19_HoldState_Obj = new InBitPort(this, "Axis19_HoldState_Obj", -1, -1, 123, m_pInPortAttributes + 123);
            this.Axis20_HoldState_Obj = new InBitPort(this, "Axis20_HoldState_Obj", -1, -1, 124, m_pInPortAttributes + 124);
            this.Axis21_HoldState_Obj = new InBitPort(this, "Axis21_HoldState_Obj", -1, -1, 125, m_pInPortAttributes + 125);
            this.Axis22_HoldState_Obj = new InBitPort(this, "Axis22_HoldState_Obj", -1, -1, 126, m_pInPortAttributes + 126);
            this.Axis23_HoldState_Obj = new InBitPort(this, "Axis23_HoldState_Obj", -1, -1, 127, m_pInPortAttributes + 127);
            // Axis24 hold state: 104 + 24 = 128.
            this.Axis24_HoldState_Obj = new InBitPort(this, "Axis24_HoldState_Obj", -1, -1, 128, m_pInPortAttributes + 128);
            this.Axis25_HoldState_Obj = new InBitPort(this, "Axis25_HoldState_Obj", -1, -1, 129, m_pInPortAttributes + 129);
            this.Axis26_HoldState_Obj = new InBitPort(this, "Axis26_HoldState_Obj", -1, -1, 130, m_pInPortAttributes + 130);
            this.Axis27_HoldState_Obj = new InBitPort(this, "Axis27_HoldState_Obj", -1, -1, 131, m_pInPortAttributes + 131);
            this.Axis28_HoldState_Obj = new InBitPort(this, "Axis28_HoldState_Obj", -1, -1, 132, m_pInPortAttributes + 132);
            this.Axis29_HoldState_Obj = new InBitPort(this, "Axis29_HoldState_Obj", -1, -1, 133, m_pInPortAttributes + 133);
            this.Axis30_HoldState_Obj = new InBitPort(this, "Axis30_HoldState_Obj", -1, -1, 134, m_pInPortAttributes + 134);
            // Index 135 is both the highest input index and the highest offset added to
            // m_pInPortAttributes in this class. It therefore sets the minimum size the attribute
            // buffer must have.
            this.Axis31_HoldState_Obj = new InBitPort(this, "Axis31_HoldState_Obj", -1, -1, 135, m_pInPortAttributes + 135);

            //Slot 8 : Megadule Output SY0~15
            this.SY00_Obj = new OutBitPort(this, "SY00_Obj", 96, 1, 0);
            this.SY01_Obj = new OutBitPort(this, "SY01_Obj", 97, 2, 1);
            this.SY02_Obj = new OutBitPort(this, "SY02_Obj", 98, 3, 2);
            this.SY03_Obj = new OutBitPort(this, "SY03_Obj", 99, 4, 3);
            this.SY04_Obj = new OutBitPort(this, "SY04_Obj", 100, 5, 4);
            // SY05: 96 + 5 = 101, 1 + 5 = 6, and index 5.
            this.SY05_Obj = new OutBitPort(this, "SY05_Obj", 101, 6, 5);
            this.SY06_Obj = new OutBitPort(this, "SY06_Obj", 102, 7, 6);
            this.SY07_Obj = new OutBitPort(this, "SY07_Obj", 103, 8, 7);
            this.SY08_Obj = new OutBitPort(this, "SY08_Obj", 104, 9, 8);
            this.SY09_Obj = new OutBitPort(this, "SY09_Obj", 105, 10, 9);
            this.SY10_Obj = new OutBitPort(this, "SY10_Obj", 106, 11, 10);
            // SY11: 96 + 11 = 107, 1 + 11 = 12, and index 11.
            this.SY11_Obj = new OutBitPort(this, "SY11_Obj", 107, 12, 11);
            this.SY12_Obj = new OutBitPort(this, "SY12_Obj", 108, 13, 12);
            this.SY13_Obj = new OutBitPort(this, "SY13_Obj", 109, 14, 13);
            this.SY14_Obj = new OutBitPort(this, "SY14_Obj", 110, 15, 14);
            this.SY15_Obj = new OutBitPort(this, "SY15_Obj", 111, 16, 15);

            //Slot 9 : Output Y0~15
            this.Y00_Obj = new OutBitPort(this, "Y00_Obj", 88, 20, 16);
            this.Y01_Obj = new OutBitPort(this, "Y01_Obj", 89, 21, 17);
            this.Y02_Obj = new OutBitPort(this, "Y02_Obj", 90, 22, 18);
            this.Y03_Obj = new OutBitPort(this, "Y03_Obj", 91, 23, 19);
            // Y04 is the last Y output, at index 20. Output indices 21 to 23 are not assigned in
            // this constructor, and the enable block starts at 24.
            this.Y04_Obj = new OutBitPort(this, "Y04_Obj", 92, 24, 20);

            //Slot 10 : Megadule Output ExMotor_Enable
            this.Axis0_Enable_Obj = new OutBitPort(this, "Axis0_Enable_Obj", -1, -1, 24);
            this.Axis1_Enable_Obj = new OutBitPort(this, "Axis1_Enable_Obj", -1, -1, 25);
            this.Axis2_Enable_Obj = new OutBitPort(this, "Axis2_Enable_Obj", -1, -1, 26);
            this.Axis3_Enable_Obj = new OutBitPort(this, "Axis3_Enable_Obj", -1, -1, 27);
            this.Axis4_Enable_Obj = new OutBitPort(this, "Axis4_Enable_Obj", -1, -1, 28);
            this.Axis5_Enable_Obj = new OutBitPort(this, "Axis5_Enable_Obj", -1, -1, 29);
            this.Axis6_Enable_Obj = new OutBitPort(this, "Axis6_Enable_Obj", -1, -1, 30);
            this.Axis7_Enable_Obj = new OutBitPort(this, "Axis7_Enable_Obj", -1, -1, 31);
            // Axis8 enable: 24 + 8 = 32.
            this.Axis8_Enable_Obj = new OutBitPort(this, "Axis8_Enable_Obj", -1, -1, 32);
            this.Axis9_Enable_Obj = new OutBitPort(this, "Axis9_Enable_Obj", -1, -1, 33);
            this.Axis10_Enable_Obj = new OutBitPort(this, "Axis10_Enable_Obj", -1, -1, 34);
            this.Axis11_Enable_Obj = new OutBitPort(this, "Axis11_Enable_Obj", -1, -1, 35);
            this.Axis12_Enable_Obj = new OutBitPort(this, "Axis12_Enable_Obj", -1, -1, 36);
            this.Axis13_Enable_Obj = new OutBitPort(this, "Axis13_Enable_Obj", -1, -1, 37);
            this.Axis14_Enable_Obj = new OutBitPort(this, "Axis14_Enable_Obj", -1, -1, 38);
            this.Axis15_Enable_Obj = new OutBitPort(this, "Axis15_Enable_Obj", -1, -1, 39);
            // Axis16 enable: 24 + 16 = 40. The remaining enable ports keep the same step of one.
            this.Axis16_Enable_Obj = new OutBitPort(this, "Axis16_Enable_Obj", -1, -1, 40);
            this.Axis17_Enable_Obj = new OutBitPort(this, "Axis17_Enable_Obj", -1, -1, 41);
            this.Axis18_Enable_Obj = new OutBitPort(this, "Axis18_Enable_Obj", -1, -1, 42);
            this.Axis19_Enable_Obj = new OutBitPort(this, "Axis19_Enable_Obj", -1, -1, 43);
            this.Axis20_Enable_Obj = new OutBitPort(this, "Axis20_Enable_Obj", -1, -1, 44);
            this.Axis21_Enable_Obj = new OutBitPort(this, "Axis21_Enable_Obj", -1, -1, 45);
            this.Axis22_Enable_Obj = new OutBitPort(this, "Axis22_Enable_Obj", -1, -1, 46);
            this.Axis23_Enable_Obj = new OutBitPort(this, "Axis23_Enable_Obj", -1, -1, 47);
            this.Axis24_Enable_Obj = new OutBitPort(this, "Axis24_Enable_Obj", -1, -1, 48);
            this.Axis25_Enable_Obj = new OutBitPort(this, "Axis25_Enable_Obj", -1, -1, 49);
            this.Axis26_Enable_Obj = new OutBitPort(this, "Axis26_Enable_Obj", -1, -1, 50);
            this.Axis27_Enable_Obj = new OutBitPort(this, "Axis27_Enable_Obj", -1, -1, 51);
            this.Axis28_Enable_Obj = new OutBitPort(this, "Axis28_Enable_Obj", -1, -1, 52);
            this.Axis29_Enable_Obj = new OutBitPort(this, "Axis29_Enable_Obj", -1, -1, 53);
            this.Axis30_Enable_Obj = new OutBitPort(this, "Axis30_Enable_Obj", -1, -1, 54);
            // Axis31 enable sits at 55. The next output block starts at 56 with no gap.
            this.Axis31_Enable_Obj = new OutBitPort(this, "Axis31_Enable_Obj", -1, -1, 55);
         
            //Slot 11 : Megadule Output ExMotor_On
            this.Axis0_On_Obj = new OutBitPort(this, "Axis0_On_Obj", -1, -1, 56);
            this.Axis1_On_Obj = new OutBitPort(this, "Axis1_On_Obj", -1, -1, 57);
            this.Axis2_On_Obj = new OutBitPort(this, "Axis2_On_Obj", -1, -1, 58);
            this.Axis3_On_Obj = new OutBitPort(this, "Axis3_On_Obj", -1, -1, 59);
            this.Axis4_On_Obj = new OutBitPort(this, "Axis4_On_Obj", -1, -1, 60);
            this.Axis5_On_Obj = new OutBitPort(this, "Axis5_On_Obj", -1, -1, 61);
            this.Axis6_On_Obj = new OutBitPort(this, "Axis6_On_Obj", -1, -1, 62);
            this.Axis7_On_Obj = new OutBitPort(this, "Axis7_On_Obj", -1, -1, 63);
            // Axis8 on: 56 + 8 = 64.
            this.Axis8_On_Obj = new OutBitPort(this, "Axis8_On_Obj", -1, -1, 64);
            this.Axis9_On_Obj = new OutBitPort(this, "Axis9_On_Obj", -1, -1, 65);
            this.Axis10_On_Obj = new OutBitPort(this, "Axis10_On_Obj", -1, -1, 66);
            this.Axis11_On_Obj = new OutBitPort(this, "Axis11_On_Obj", -1, -1, 67);
            this.Axis12_On_Obj = new OutBitPort(this, "Axis12_On_Obj", -1, -1, 68);
            this.Axis13_On_Obj = new OutBitPort(this, "Axis13_On_Obj", -1, -1, 69);
            this.Axis14_On_Obj = new OutBitPort(this, "Axis14_On_Obj", -1, -1, 70);
            this.Axis15_On_Obj = new OutBitPort(this, "Axis15_On_Obj", -1, -1, 71);
            // Axis16 on: 56 + 16 = 72.
            this.Axis16_On_Obj = new OutBitPort(this, "Axis16_On_Obj", -1, -1, 72);
            this.Axis17_On_Obj = new OutBitPort(this, "Axis17_On_Obj", -1, -1, 73);
            this.Axis18_On_Obj = new OutBitPort(this, "Axis18_On_Obj", -1, -1, 74);
            this.Axis19_On_Obj = new OutBitPort(this, "Axis19_On_Obj", -1, -1, 75);
            this.Axis20_On_Obj = new OutBitPort(this, "Axis20_On_Obj", -1, -1, 76);
            this.Axis21_On_Obj = new OutBitPort(this, "Axis21_On_Obj", -1, -1, 77);
            this.Axis22_On_Obj = new OutBitPort(this, "Axis22_On_Obj", -1, -1, 78);
            this.Axis23_On_Obj = new OutBitPort(this, "Axis23_On_Obj", -1, -1, 79);
            this.Axis24_On_Obj = new OutBitPort(this, "Axis24_On_Obj", -1, -1, 80);
            this.Axis25_On_Obj = new OutBitPort(this, "Axis25_On_Obj", -1, -1, 81);
            this.Axis26_On_Obj = new OutBitPort(this, "Axis26_On_Obj", -1, -1, 82);
            this.Axis27_On_Obj = new OutBitPort(this, "Axis27_On_Obj", -1, -1, 83);
            this.Axis28_On_Obj = new OutBitPort(this, "Axis28_On_Obj", -1, -1, 84);
            this.Axis29_On_Obj = new OutBitPort(this, "Axis29_On_Obj", -1, -1, 85);
            this.Axis30_On_Obj = new OutBitPort(this, "Axis30_On_Obj", -1, -1, 86);
            // Axis31 on ends this block at 87, and alarm reset begins at 88.
            this.Axis31_On_Obj = new OutBitPort(this, "Axis31_On_Obj", -1, -1, 87);

            //Slot 12 : Megadule Output ExMotor_AlarmReset
            this.Axis0_AlarmReset_Obj = new OutBitPort(this, "Axis0_AlarmReset_Obj", -1, -1, 88);
            this.Axis1_AlarmReset_Obj = new OutBitPort(this, "Axis1_AlarmReset_Obj", -1, -1, 89);
            this.Axis2_AlarmReset_Obj = new OutBitPort(this, "Axis2_AlarmReset_Obj", -1, -1, 90);
            this.Axis3_AlarmReset_Obj = new OutBitPort(this, "Axis3_AlarmReset_Obj", -1, -1, 91);
            this.Axis4_AlarmReset_Obj = new OutBitPort(this, "Axis4_AlarmReset_Obj", -1, -1, 92);
            this.Axis5_AlarmReset_Obj = new OutBitPort(this, "Axis5_AlarmReset_Obj", -1, -1, 93);
            this.Axis6_AlarmReset_Obj = new OutBitPort(this, "Axis6_AlarmReset_Obj", -1, -1, 94);
            this.Axis7_AlarmReset_Obj = new OutBitPort(this, "Axis7_AlarmReset_Obj", -1, -1, 95);
            // Axis8 alarm reset: 88 + 8 = 96.
            this.Axis8_AlarmReset_Obj = new OutBitPort(this, "Axis8_AlarmReset_Obj", -1, -1, 96);
            this.Axis9_AlarmReset_Obj = new OutBitPort(this, "Axis9_AlarmReset_Obj", -1, -1, 97);
            this.Axis10_AlarmReset_Obj = new OutBitPort(this, "Axis10_AlarmReset_Obj", -1, -1, 98);
            this.Axis11_AlarmReset_Obj = new OutBitPort(this, "Axis11_AlarmReset_Obj", -1, -1, 99);
            this.Axis12_AlarmReset_Obj = new OutBitPort(this, "Axis12_AlarmReset_Obj", -1, -1, 100);
            this.Axis13_AlarmReset_Obj = new OutBitPort(this, "Axis13_AlarmReset_Obj", -1, -1, 101);
            this.Axis14_AlarmReset_Obj = new OutBitPort(this, "Axis14_AlarmReset_Obj", -1, -1, 102);
            this.Axis15_AlarmReset_Obj = new OutBitPort(this, "Axis15_AlarmReset_Obj", -1, -1, 103);            
            // Axis16 alarm reset: 88 + 16 = 104.
            this.Axis16_AlarmReset_Obj = new OutBitPort(this, "Axis16_AlarmReset_Obj", -1, -1, 104);            
            this.Axis17_AlarmReset_Obj = new OutBitPort(this, "Axis17_AlarmReset_Obj", -1, -1, 105);            
            this.Axis18_AlarmReset_Obj = new OutBitPort(this, "Axis18_AlarmReset_Obj", -1, -1, 106);            
            this.Axis19_AlarmReset_Obj = new OutBitPort(this, "Axis19_AlarmReset_Obj", -1, -1, 107);            
            this.Axis20_AlarmReset_Obj = new OutBitPort(this, "Axis20_AlarmReset_Obj", -1, -1, 108);            
            this.Axis21_AlarmReset_Obj = new OutBitPort(this, "Axis21_AlarmReset_Obj", -1, -1, 109);            
            this.Axis22_AlarmReset_Obj = new OutBitPort(this, "Axis22_AlarmReset_Obj", -1, -1, 110);            
            this.Axis23_AlarmReset_Obj = new OutBitPort(this, "Axis23_AlarmReset_Obj", -1, -1, 111);            
            this.Axis24_AlarmReset_Obj = new OutBitPort(this, "Axis24_AlarmReset_Obj", -1, -1, 112);            
            this.Axis25_AlarmReset_Obj = new OutBitPort(this, "Axis25_AlarmReset_Obj", -1, -1, 113);            
            this.Axis26_AlarmReset_Obj = new OutBitPort(this, "Axis26_AlarmReset_Obj", -1, -1, 114);            
            this.Axis27_AlarmReset_Obj = new OutBitPort(this, "Axis27_AlarmReset_Obj", -1, -1, 115);            
            this.Axis28_AlarmReset_Obj = new OutBitPort(this, "Axis28_AlarmReset_Obj", -1, -1, 116);            
            this.Axis29_AlarmReset_Obj = new OutBitPort(this, "Axis29_AlarmReset_Obj", -1, -1, 117);            
            this.Axis30_AlarmReset_Obj = new OutBitPort(this, "Axis30_AlarmReset_Obj", -1, -1, 118);            
            // Axis31 alarm reset: 88 + 31 = 119.
            this.Axis31_AlarmReset_Obj = new OutBitPort(this, "Axis31_AlarmReset_Obj", -1, -1, 119);

            //Slot 13 : Megadule Output ExMotor_HoldEnable
            this.Axis0_HoldEnable_Obj = new OutBitPort(this, "Axis0_HoldEnable_Obj", -1, -1, 120);
            this.Axis1_HoldEnable_Obj = new OutBitPort(this, "Axis1_HoldEnable_Obj", -1, -1, 121);
            this.Axis2_HoldEnable_Obj = new OutBitPort(this, "Axis2_HoldEnable_Obj", -1, -1, 122);
            this.Axis3_HoldEnable_Obj = new OutBitPort(this, "Axis3_HoldEnable_Obj", -1, -1, 123);
            this.Axis4_HoldEnable_Obj = new OutBitPort(this, "Axis4_HoldEnable_Obj", -1, -1, 124);
            this.Axis5_HoldEnable_Obj = new OutBitPort(this, "Axis5_HoldEnable_Obj", -1, -1, 125);
            this.Axis6_HoldEnable_Obj = new OutBitPort(this, "Axis6_HoldEnable_Obj", -1, -1, 126);
            this.Axis7_HoldEnable_Obj = new OutBitPort(this, "Axis7_HoldEnable_Obj", -1, -1, 127);
            // Axis8 hold enable: 120 + 8 = 128.
            this.Axis8_HoldEnable_Obj = new OutBitPort(this, "Axis8_HoldEnable_Obj", -1, -1, 128);
            this.Axis9_HoldEnable_Obj = new OutBitPort(this, "Axis9_HoldEnable_Obj", -1, -1, 129);
            this.Axis10_HoldEnable_Obj = new OutBitPort(this, "Axis10_HoldEnable_Obj", -1, -1, 130);
            this.Axis11_HoldEnable_Obj = new OutBitPort(this, "Axis11_HoldEnable_Obj", -1, -1, 131);
            this.Axis12_HoldEnable_Obj = new OutBitPort(this, "Axis12_HoldEnable_Obj", -1, -1, 132);
            this.Axis13_HoldEnable_Obj = new OutBitPort(this, "Axis13_HoldEnable_Obj", -1, -1, 133);
            this.Axis14_HoldEnable_Obj = new OutBitPort(this, "Axis14_HoldEnable_Obj", -1, -1, 134);
            this.Axis15_HoldEnable_Obj = new OutBitPort(this, "Axis15_HoldEnable_Obj", -1, -1, 135);           
            // Axis16 hold enable: 120 + 16 = 136.
            this.Axis16_HoldEnable_Obj = new OutBitPort(this, "Axis16_HoldEnable_Obj", -1, -1, 136);           
            this.Axis17_HoldEnable_Obj = new OutBitPort(this, "Axis17_HoldEnable_Obj", -1, -1, 137);           
            this.Axis18_HoldEnable_Obj = new OutBitPort(this, "Axis18_HoldEnable_Obj", -1, -1, 138);           
            this.Axis19_HoldEnable_Obj = new OutBitPort(this, "Axis19_HoldEnable_Obj", -1, -1, 139);           
            this.Axis20_HoldEnable_Obj = new OutBitPort(this, "Axis20_HoldEnable_Obj", -1, -1, 140);           
            this.Axis21_HoldEnable_Obj = new OutBitPort(this, "Axis21_HoldEnable_Obj", -1, -1, 141);           
            this.Axis22_HoldEnable_Obj = new OutBitPort(this, "Axis22_HoldEnable_Obj", -1, -1, 142);           
            this.Axis23_HoldEnable_Obj = new OutBitPort(this, "Axis23_HoldEnable_Obj", -1, -1, 143);           
            this.Axis24_HoldEnable_Obj = new OutBitPort(this, "Axis24_HoldEnable_Obj", -1, -1, 144);           
            this.Axis25_HoldEnable_Obj = new OutBitPort(this, "Axis25_HoldEnable_Obj", -1, -1, 145);           
            this.Axis26_HoldEnable_Obj = new OutBitPort(this, "Axis26_HoldEnable_Obj", -1, -1, 146);           
            this.Axis27_HoldEnable_Obj = new OutBitPort(this, "Axis27_HoldEnable_Obj", -1, -1, 147);           
            this.Axis28_HoldEnable_Obj = new OutBitPort(this, "Axis28_HoldEnable_Obj", -1, -1, 148);           
            this.Axis29_HoldEnable_Obj = new OutBitPort(this, "Axis29_HoldEnable_Obj", -1, -1, 149);           
            this.Axis30_HoldEnable_Obj = new OutBitPort(this, "Axis30_HoldEnable_Obj", -1, -1, 150);           
            // Axis31 hold enable: 120 + 31 = 151. This is the last bit port the constructor
            // creates.
            this.Axis31_HoldEnable_Obj = new OutBitPort(this, "Axis31_HoldEnable_Obj", -1, -1, 151);


            //Slot 14 : Input Analog Port
            //Megadule Input Analog Port
            this.DrillStatus_Obj = new InAnalogPort(this, "DrillStatus_Obj", 0, 5, 1, false, 0, 0, 0, 255);
            // The pulse count is the only analog input with 4 as its third number. Its last
            // argument, 4294967295, is the largest 32-bit unsigned value, while the int property
            // further down keeps only what fits in a signed int.
            this.Handwheel_PulseCount_Obj = new InAnalogPort(this, "Handwheel_PulseCount_Obj", 1, 6, 4, false, 0, 0, 0, 4294967295);
            // The second numbers here line up with the widths before them: DrillStatus has 5 with
            // third number 1, the pulse count has 6 with 4, and the ratio has 10. Since 5 + 1 = 6
            // and 6 + 4 = 10, changing one of these numbers breaks that match with its neighbour,
            // so edit them together.
            this.Handwheel_Ratio_Obj = new InAnalogPort(this, "Handwheel_Ratio_Obj", 2, 10, 1, false, 0, 0, 0, 10);
            this.Handwheel_AxisNo_Obj = new InAnalogPort(this, "Handwheel_AxisNo_Obj", 3, 11, 1, false, 0, 0, 0, 10);
            // Status takes index 4 but second number 0, which puts it below DrillStatus at 5 in
            // the order of second numbers.
            this.Status_Obj = new InAnalogPort(this, "Status_Obj", 4, 0, 1, false, 0, 0, 0, 255);

            //Slot 15 : Output ,
            this.AVC_Obj = new OutAnalogPort(this, "AVC_Obj", 0, 6, 2, false, 0, 10);

            //Slot 16 : 模块应用程序集合
            this.DrillTap = new DrillTap(this);
            // Add registers the module with the controller. Each of the six modules is created and
            // then added in this same pattern.
            this.Add(this.DrillTap);
            this.HoldTime = new HoldTime(this);
            this.Add(this.HoldTime);
            this.LambdaPlc = new LambdaPLC(this);
            this.Add(this.LambdaPlc);
            this.Latch = new Latch(this);
            this.Add(this.Latch);
            // 220 is passed through as given.
            this.PortConfig = new PortConfig(this,220);
            this.Add(this.PortConfig);
            this.SendTotalPulse = new SendTotalPulse(this);
            this.Add(this.SendTotalPulse);            
        }   

        /// <summary>
        /// Returns the inherited PortOffset entry for a plain X or Y port name, or -1. Worked
        /// cases: "X03" passes both the property check and the prefix check, so the method looks up
        /// "X03_Obj". "SX03" exists as a property but starts with S, so it returns -1, and
        /// "Axis0_On" also returns -1.
        /// </summary>
        public override int GetPortOffset(string portName)
        {
            // Reflection runs on the runtime type, so any name that is not a public property
            // returns -1 here, before the prefix check. A null portName makes GetProperty throw,
            // because that method rejects a null name.
            if (GetType().GetProperty(portName) == null) return -1;
            // Only names that begin with X or Y go on, and that includes names like "X00_Obj". For
            // that name the method looks up "X00_Obj_Obj", which returns -1 unless such a key
            // exists.
            if (portName.StartsWith(("X")) || portName.StartsWith(("Y")))
            {                
                // The lookup key is the _Obj form, so callers pass the short name and the suffix
                // is added here.
                string objName = portName + "_Obj";
                // Checking ContainsKey before using the indexer avoids the KeyNotFoundException a
                // missing key would raise. A missing key falls through to -1.
                if (PortOffset.ContainsKey(objName)) return PortOffset[objName];
            }
            // -1 is the single not-found result, shared by unknown names, names without an X or Y
            // prefix, and names with no PortOffset entry.
            return -1;
        }
        /// <summary>
        /// 端口前缀基础集合
        /// </summary>
        private static Dictionary<string, int> PortPrefixBases
        {
            get
            {
                if (portPrefixBases == null)
                {
                    portPrefixBases = new Dictionary<string, int>();                   
                    portPrefixBases.Add("X", 32);
                    portPrefixBases.Add("Y", 16);                    
                }
                return portPrefixBases;
            }
        }
        /// <summary>
        /// Forces or releases an emulated value on a bit port found by reflection. Unlike
        /// GetBitPort, port must already be the full property name, such as "X00_Obj". Passing
        /// "X00" finds the bool property instead, and casting a bool to BitPort throws
        /// InvalidCastException, which the catch below rewraps.
        /// </summary>
        public override void SetPortEmulate(string port, EMULATE_STATE emulate)
        {
            try
            {                
                // GetProperty returns null for an unknown name, so the GetValue call then raises
                // NullReferenceException. That exception and a failed cast both end in the catch.
                BitPort p = (BitPort)(this.GetType().GetProperty(port).GetValue(this, null));
                // NONE sets Emulate back to null, which removes any forced value. Any
                // other state forces the port to true only for ON, and to false
                // otherwise.
                if (EMULATE_STATE.NONE == emulate)
                {
                    p.Emulate = null;
                }
                else
                {
                    p.Emulate = (emulate == EMULATE_STATE.ON);
                }
            }
            catch (Exception exc)
            {
                // Rewraps any failure as a plain Exception whose message is a fixed prefix, the
                // port name, a fixed separator and the original message. The original exception is
                // not passed as inner exception, so the caller loses its type and stack trace.
                throw new Exception("设置" + port + "失败，" + exc.Message);
            }
        }

        /// <summary>
        /// Looks up a bit port by its short name and adds the _Obj suffix itself. For example,
        /// GetBitPort("Y02") returns the object held in Y02_Obj. Input and output ports both come
        /// back typed as BitPort.
        /// </summary>
        public override BitPort GetBitPort(string port)
        {
            try
            {
                // An unknown name gives a null PropertyInfo and then a NullReferenceException on
                // GetValue. A property whose value is not a BitPort fails the cast. In both cases
                // the catch rethrows.
                return (BitPort)(this.GetType().GetProperty(port + "_Obj").GetValue(this, null));
            }
            catch (Exception exc)
            {
                // Uses the same message text as SetPortEmulate, so the message alone does not show
                // which of the two methods failed. Here too the original exception is not kept as
                // inner exception.
                throw new Exception("设置" + port + "失败，" + exc.Message);
            }
        }
        #region Properties

        /// <summary>
        /// SX inputs set the first two attribute flags true and IsVisibility false. Among the bit
        /// ports, only the SX and X inputs set the first flag, and only the SX inputs and SY
        /// outputs are marked not visible. The private setter means only this class can replace the
        /// port object.
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX00_Obj { get; private set; }
        /// <summary>
        /// Reads SX00_Obj.Value on every access, with no caching. The short name and the _Obj name
        /// must stay paired, because GetBitPort builds the _Obj name from the short one and
        /// GetPortOffset does the same for X and Y names.
        /// </summary>
        public bool SX00
        {
            get { return this.SX00_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX01_Obj { get; private set; }
        public bool SX01
        {
            get { return this.SX01_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// SX02_Obj was built with second number 17 + 2 = 19, and with index and attribute offset
        /// 2.
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX02_Obj { get; private set; }
        public bool SX02
        {
            get { return this.SX02_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX03_Obj { get; private set; }
        public bool SX03
        {
            get { return this.SX03_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// SX04_Obj was built with second number 21, and with index and attribute offset 4.
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX04_Obj { get; private set; }
        public bool SX04
        {
            get { return this.SX04_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX05_Obj { get; private set; }
        public bool SX05
        {
            get { return this.SX05_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// SX06_Obj was built with second number 23, and with index and attribute offset 6.
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX06_Obj { get; private set; }
        public bool SX06
        {
            get { return this.SX06_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX07_Obj { get; private set; }
        public bool SX07
        {
            get { return this.SX07_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// SX08_Obj was built with second number 25, and with index and attribute offset 8.
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX08_Obj { get; private set; }
        public bool SX08
        {
            get { return this.SX08_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX09_Obj { get; private set; }
        public bool SX09
        {
            get { return this.SX09_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// SX10_Obj was built with second number 27, and with index and attribute offset 10.
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX10_Obj { get; private set; }
        public bool SX10
        {
            get { return this.SX10_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX11_Obj { get; private set; }
        public bool SX11
        {
            get { return this.SX11_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// SX12_Obj was built with second number 29, and with index and attribute offset 12.
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX12_Obj { get; private set; }
        public bool SX12
        {
            get { return this.SX12_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX13_Obj { get; private set; }
        public bool SX13
        {
            get { return this.SX13_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// SX14_Obj was built with second number 31, and with index and attribute offset 14.
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX14_Obj { get; private set; }
        public bool SX14
        {
            get { return this.SX14_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// SX15_Obj is the last SX port, built with second number 32 and index 15.
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX15_Obj { get; private set; }
        public bool SX15
        {
            get { return this.SX15_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// Handwheel bit inputs set the second attribute flag but not the first, and they are
        /// visible. Ratio0 was built with first number 0 and index 16.
        /// </summary>
        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Ratio0_Obj { get; private set; }
        /// <summary>
        /// Each ratio bit is read from its own port. The numeric ratio comes from the analog
        /// Handwheel_Ratio port further down, not from these bits, and this class does not compare
        /// the two.
        /// </summary>
        public bool Handwheel_Ratio0
        {
            get { return this.Handwheel_Ratio0_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Ratio1_Obj { get; private set; }
        public bool Handwheel_Ratio1
        {
            get { return this.Handwheel_Ratio1_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Ratio2_Obj { get; private set; }
        public bool Handwheel_Ratio2
        {
            get { return this.Handwheel_Ratio2_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// Ratio3 was built with -1 in both leading positions and index 19, so it has no first
        /// number, unlike Ratio0 to Ratio2.
        /// </summary>
        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Ratio3_Obj { get; private set; }
        public bool Handwheel_Ratio3
        {
            get { return this.Handwheel_Ratio3_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Ratio4_Obj { get; private set; }
        public bool Handwheel_Ratio4
        {
            get { return this.Handwheel_Ratio4_Obj.Value; }
            private set { }
        }
        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Ratio5_Obj { get; private set; }
        public bool Handwheel_Ratio5
        {
            get { return this.Handwheel_Ratio5_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Ratio6_Obj { get; private set; }
        public bool Handwheel_Ratio6
        {
            get { return this.Handwheel_Ratio6_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// Ratio7 sits at index 23, the last of the eight ratio bits, which occupy 16 to 23.
        /// </summary>
        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Ratio7_Obj { get; private set; }
        public bool Handwheel_Ratio7
        {
            get { return this.Handwheel_Ratio7_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// Axis0 was built with first number 8 and index 24, which opens the run of handwheel axis
        /// bits from 24 to 31.
        /// </summary>
        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Axis0_Obj { get; private set; }
        public bool Handwheel_Axis0
        {
            get { return this.Handwheel_Axis0_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Axis1_Obj { get; private set; }
        public bool Handwheel_Axis1
        {
            get { return this.Handwheel_Axis1_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Axis2_Obj { get; private set; }
        public bool Handwheel_Axis2
        {
            get { return this.Handwheel_Axis2_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// Axis3 was built with first number 12 and index 27, so here the first number does not
        /// equal 8 plus the axis number.
        /// </summary>
        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Axis3_Obj { get; private set; }
        public bool Handwheel_Axis3
        {
            get { return this.Handwheel_Axis3_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Axis4_Obj { get; private set; }
        public bool Handwheel_Axis4
        {
            get { return this.Handwheel_Axis4_Obj.Value; }
            private set { }
        }
        /// <summary>
        /// Axis5 was built with first number 11 and index 29, which is below the 12 and 13 used by
        /// Axis3 and Axis4.
        /// </summary>
        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Axis5_Obj { get; private set; }
        public bool Handwheel_Axis5
        {
            get { return this.Handwheel_Axis5_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Axis6_Obj { get; private set; }
        public bool Handwheel_Axis6
        {
            get { return this.Handwheel_Axis6_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// Axis7 was built with -1, -1 and index 31, the last index of the first input block.
        /// </summary>
        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Axis7_Obj { get; private set; }
        public bool Handwheel_Axis7
        {
            get { return this.Handwheel_Axis7_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// X inputs use the same flag values as the SX inputs but are visible. X00 was built with
        /// 16, 36 and index 32.
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X00_Obj { get; private set; }
        /// <summary>
        /// X00 is one of the names GetPortOffset accepts. For it, that method returns the
        /// PortOffset entry stored under "X00_Obj", or -1 when there is none.
        /// </summary>
        public bool X00
        {
            get { return this.X00_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X01_Obj { get; private set; }
        public bool X01
        {
            get { return this.X01_Obj.Value; }
            private set { }
        }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X02_Obj { get; private set; }
        public bool X02
        {
            get { return this.X02_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// X03_Obj was built with 19, 39 and index 35, each the X00 value plus 3.
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X03_Obj { get; private set; }
        public bool X03
        {
            get { return this.X03_Obj.Value; }
            private set { }
        }        

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X04_Obj { get; private set; }
        public bool X04
        {
            get { return this.X04_Obj.Value; }
            private set { }
        }        

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X05_Obj { get; private set; }
        public bool X05
        {
            get { return this.X05_Obj.Value; }
            private set { }
        }        

        /// <summary>
        /// X06_Obj is the last X input, built with 22, 42 and index 38.
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X06_Obj { get; private set; }
        public bool X06
        {
            get { return this.X06_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// Alarm, zero and hold-state inputs set every attribute flag false and are visible.
        /// Axis0_Alarm_Obj was built with first number 24 and index 40.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis0_Alarm_Obj { get; private set; }
        /// <summary>
        /// GetPortOffset rejects Axis0_Alarm because it starts with neither X nor Y.
        /// GetBitPort("Axis0_Alarm") still returns Axis0_Alarm_Obj through the _Obj suffix.
        /// </summary>
        public bool Axis0_Alarm
        {
            get { return this.Axis0_Alarm_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis1_Alarm_Obj { get; private set; }
        public bool Axis1_Alarm
        {
            get { return this.Axis1_Alarm_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis2_Alarm_Obj { get; private set; }
        public bool Axis2_Alarm
        {
            get { return this.Axis2_Alarm_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis3_Alarm_Obj { get; private set; }
        public bool Axis3_Alarm
        {
            get { return this.Axis3_Alarm_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis4_Alarm_Obj { get; private set; }
        public bool Axis4_Alarm
        {
            get { return this.Axis4_Alarm_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis5_Alarm_Obj { get; private set; }
        public bool Axis5_Alarm
        {
            get { return this.Axis5_Alarm_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis6_Alarm_Obj { get; private set; }
        public bool Axis6_Alarm
        {
            get { return this.Axis6_Alarm_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// Axis7_Alarm_Obj: first number 24 + 7 = 31, with index and attribute offset 40 + 7 = 47.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis7_Alarm_Obj { get; private set; }
        public bool Axis7_Alarm
        {
            get { return this.Axis7_Alarm_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis8_Alarm_Obj { get; private set; }
        public bool Axis8_Alarm
        {
            get { return this.Axis8_Alarm_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis9_Alarm_Obj { get; private set; }
        public bool Axis9_Alarm
        {
            get { return this.Axis9_Alarm_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis10_Alarm_Obj { get; private set; }
        public bool Axis10_Alarm
        {
            get { return this.Axis10_Alarm_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis11_Alarm_Obj { get; private set; }
        public bool Axis11_Alarm
        {
            get { return this.Axis11_Alarm_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis12_Alarm_Obj { get; private set; }
        public bool Axis12_Alarm
        {
            get { return this.Axis12_Alarm_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis13_Alarm_Obj { get; private set; }
        public bool Axis13_Alarm
        {
            get { return this.Axis13_Alarm_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis14_Alarm_Obj { get; private set; }
        public bool Axis14_Alarm
        {
            get { return this.Axis14_Alarm_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// Axis15_Alarm_Obj: first number 39, with index and attribute offset 55.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis15_Alarm_Obj { get; private set; }
        public bool Axis15_Alarm
        {
            get { return this.Axis15_Alarm_Obj.Value; }
            private set { }
        }
        /// <summary>
        /// Axis16_Alarm_Obj: first number 40, with index and attribute offset 56.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis16_Alarm_Obj { get; private set; }
        public bool Axis16_Alarm
        {
            get { return this.Axis16_Alarm_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis17_Alarm_Obj { get; private set; }
        public bool Axis17_Alarm
        {
            get { return this.Axis17_Alarm_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis18_Alarm_Obj { get; private set; }
        public bool Axis18_Alarm
        {
            get { return this.Axis18_Alarm_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis19_Alarm_Obj { get; private set; }
        public bool Axis19_Alarm
        {
            get { return this.Axis19_Alarm_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis20_Alarm_Obj { get; private set; }
        public bool Axis20_Alarm
        {
            get { return this.Axis20_Alarm_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis21_Alarm_Obj { get; private set; }
        public bool Axis21_Alarm
        {
            get { return this.Axis21_Alarm_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis22_Alarm_Obj { get; private set; }
        public bool Axis22_Alarm
        {
            get { return this.Axis22_Alarm_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// Axis23_Alarm_Obj: first number 47, with index and attribute offset 63.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis23_Alarm_Obj { get; private set; }
        public bool Axis23_Alarm
        {
            get { return this.Axis23_Alarm_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis24_Alarm_Obj { get; private set; }
        public bool Axis24_Alarm
        {
            get { return this.Axis24_Alarm_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis25_Alarm_Obj { get; private set; }
        public bool Axis25_Alarm
        {
            get { return this.Axis25_Alarm_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis26_Alarm_Obj { get; private set; }
        public bool Axis26_Alarm
        {
            get { return this.Axis26_Alarm_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis27_Alarm_Obj { get; private set; }
        public bool Axis27_Alarm
        {
            get { return this.Axis27_Alarm_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis28_Alarm_Obj { get; private set; }
        public bool Axis28_Alarm
        {
            get { return this.Axis28_Alarm_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis29_Alarm_Obj { get; private set; }
        public bool Axis29_Alarm
        {
            get { return this.Axis29_Alarm_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis30_Alarm_Obj { get; private set; }
        public bool Axis30_Alarm
        {
            get { return this.Axis30_Alarm_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// Axis31_Alarm_Obj: first number 55, with index and attribute offset 71, the last in its
        /// block.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis31_Alarm_Obj { get; private set; }
        public bool Axis31_Alarm
        {
            get { return this.Axis31_Alarm_Obj.Value; }
            private set { }
        }



        /// <summary>
        /// Axis0_Zero_Obj was built with first number 56 and index 72, and every later zero port
        /// adds its axis number to both.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis0_Zero_Obj { get; private set; }
        /// <summary>
        /// Reads through to Axis0_Zero_Obj on each access. As with the other inputs, there is no
        /// setter that reaches the port.
        /// </summary>
        public bool Axis0_Zero
        {
            get { return this.Axis0_Zero_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis1_Zero_Obj { get; private set; }
        public bool Axis1_Zero
        {
            get { return this.Axis1_Zero_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis2_Zero_Obj { get; private set; }
        public bool Axis2_Zero
        {
            get { return this.Axis2_Zero_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis3_Zero_Obj { get; private set; }
        public bool Axis3_Zero
        {
            get { return this.Axis3_Zero_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis4_Zero_Obj { get; private set; }
        public bool Axis4_Zero
        {
            get { return this.Axis4_Zero_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis5_Zero_Obj { get; private set; }
        public bool Axis5_Zero
        {
            get { return this.Axis5_Zero_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis6_Zero_Obj { get; private set; }
        public bool Axis6_Zero
        {
            get { return this.Axis6_Zero_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis7_Zero_Obj { get; private set; }
        public bool Axis7_Zero
        {
            get { return this.Axis7_Zero_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// Axis8_Zero_Obj: first number 56 + 8 = 64, with index 72 + 8 = 80.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis8_Zero_Obj { get; private set; }
        public bool Axis8_Zero
        {
            get { return this.Axis8_Zero_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis9_Zero_Obj { get; private set; }
        public bool Axis9_Zero
        {
            get { return this.Axis9_Zero_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis10_Zero_Obj { get; private set; }
        public bool Axis10_Zero
        {
            get { return this.Axis10_Zero_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis11_Zero_Obj { get; private set; }
        public bool Axis11_Zero
        {
            get { return this.Axis11_Zero_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis12_Zero_Obj { get; private set; }
        public bool Axis12_Zero
        {
            get { return this.Axis12_Zero_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis13_Zero_Obj { get; private set; }
        public bool Axis13_Zero
        {
            get { return this.Axis13_Zero_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis14_Zero_Obj { get; private set; }
        public bool Axis14_Zero
        {
            get { return this.Axis14_Zero_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis15_Zero_Obj { get; private set; }
        public bool Axis15_Zero
        {
            get { return this.Axis15_Zero_Obj.Value; }
            private set { }
        }
        /// <summary>
        /// Axis16_Zero_Obj: first number 72, with index 88.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis16_Zero_Obj { get; private set; }
        public bool Axis16_Zero
        {
            get { return this.Axis16_Zero_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis17_Zero_Obj { get; private set; }
        public bool Axis17_Zero
        {
            get { return this.Axis17_Zero_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis18_Zero_Obj { get; private set; }
        public bool Axis18_Zero
        {
            get { return this.Axis18_Zero_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis19_Zero_Obj { get; private set; }
        public bool Axis19_Zero
        {
            get { return this.Axis19_Zero_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis20_Zero_Obj { get; private set; }
        public bool Axis20_Zero
        {
            get { return this.Axis20_Zero_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis21_Zero_Obj { get; private set; }
        public bool Axis21_Zero
        {
            get { return this.Axis21_Zero_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis22_Zero_Obj { get; private set; }
        public bool Axis22_Zero
        {
            get { return this.Axis22_Zero_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// Axis23_Zero_Obj: first number 79, with index 95.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis23_Zero_Obj { get; private set; }
        public bool Axis23_Zero
        {
            get { return this.Axis23_Zero_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis24_Zero_Obj { get; private set; }
        public bool Axis24_Zero
        {
            get { return this.Axis24_Zero_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis25_Zero_Obj { get; private set; }
        public bool Axis25_Zero
        {
            get { return this.Axis25_Zero_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis26_Zero_Obj { get; private set; }
        public bool Axis26_Zero
        {
            get { return this.Axis26_Zero_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis27_Zero_Obj { get; private set; }
        public bool Axis27_Zero
        {
            get { return this.Axis27_Zero_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis28_Zero_Obj { get; private set; }
        public bool Axis28_Zero
        {
            get { return this.Axis28_Zero_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis29_Zero_Obj { get; private set; }
        public bool Axis29_Zero
        {
            get { return this.Axis29_Zero_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis30_Zero_Obj { get; private set; }
        public bool Axis30_Zero
        {
            get { return this.Axis30_Zero_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// Axis31_Zero_Obj: first number 87, with index 103, the last of the zero block.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis31_Zero_Obj { get; private set; }
        public bool Axis31_Zero
        {
            get { return this.Axis31_Zero_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// Axis0_HoldState_Obj was built with -1, -1 and index 104. Unlike the alarm and zero
        /// inputs, the hold-state ports carry no first number other than -1.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis0_HoldState_Obj { get; private set; }
        /// <summary>
        /// Reads the port value as it stands. This class does not compare it with the
        /// Axis0_HoldEnable output.
        /// </summary>
        public bool Axis0_HoldState
        {
            get { return this.Axis0_HoldState_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis1_HoldState_Obj { get; private set; }
        public bool Axis1_HoldState
        {
            get { return this.Axis1_HoldState_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis2_HoldState_Obj { get; private set; }
        public bool Axis2_HoldState
        {
            get { return this.Axis2_HoldState_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis3_HoldState_Obj { get; private set; }
        public bool Axis3_HoldState
        {
            get { return this.Axis3_HoldState_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis4_HoldState_Obj { get; private set; }
        public bool Axis4_HoldState
        {
            get { return this.Axis4_HoldState_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis5_HoldState_Obj { get; private set; }
        public bool Axis5_HoldState
        {
            get { return this.Axis5_HoldState_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis6_HoldState_Obj { get; private set; }
        public bool Axis6_HoldState
        {
            get { return this.Axis6_HoldState_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis7_HoldState_Obj { get; private set; }
        public bool Axis7_HoldState
        {
            get { return this.Axis7_HoldState_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// Axis8_HoldState_Obj: index and attribute offset 104 + 8 = 112.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis8_HoldState_Obj { get; private set; }
        public bool Axis8_HoldState
        {
            get { return this.Axis8_HoldState_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis9_HoldState_Obj { get; private set; }
        public bool Axis9_HoldState
        {
            get { return this.Axis9_HoldState_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis10_HoldState_Obj { get; private set; }
        public bool Axis10_HoldState
        {
            get { return this.Axis10_HoldState_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis11_HoldState_Obj { get; private set; }
        public bool Axis11_HoldState
        {
            get { return this.Axis11_HoldState_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis12_HoldState_Obj { get; private set; }
        public bool Axis12_HoldState
        {
            get { return this.Axis12_HoldState_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis13_HoldState_Obj { get; private set; }
        public bool Axis13_HoldState
        {
            get { return this.Axis13_HoldState_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis14_HoldState_Obj { get; private set; }
        public bool Axis14_HoldState
        {
            get { return this.Axis14_HoldState_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis15_HoldState_Obj { get; private set; }
        public bool Axis15_HoldState
        {
            get { return this.Axis15_HoldState_Obj.Value; }
            private set { }
        }
        /// <summary>
        /// Axis16_HoldState_Obj: index and attribute offset 120.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis16_HoldState_Obj { get; private set; }
        public bool Axis16_HoldState
        {
            get { return this.Axis16_HoldState_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis17_HoldState_Obj { get; private set; }
        public bool Axis17_HoldState
        {
            get { return this.Axis17_HoldState_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis18_HoldState_Obj { get; private set; }
        public bool Axis18_HoldState
        {
            get { return this.Axis18_HoldState_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis19_HoldState_Obj { get; private set; }
        public bool Axis19_HoldState
        {
            get { return this.Axis19_HoldState_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis20_HoldState_Obj { get; private set; }
        public bool Axis20_HoldState
        {
            get { return this.Axis20_HoldState_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis21_HoldState_Obj { get; private set; }
        public bool Axis21_HoldState
        {
            get { return this.Axis21_HoldState_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis22_HoldState_Obj { get; private set; }
        public bool Axis22_HoldState
        {
            get { return this.Axis22_HoldState_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// Axis23_HoldState_Obj: index and attribute offset 127.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis23_HoldState_Obj { get; private set; }
        public bool Axis23_HoldState
        {
            get { return this.Axis23_HoldState_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis24_HoldState_Obj { get; private set; }
        public bool Axis24_HoldState
        {
            get { return this.Axis24_HoldState_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis25_HoldState_Obj { get; private set; }
        public bool Axis25_HoldState
        {
            get { return this.Axis25_HoldState_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis26_HoldState_Obj { get; private set; }
        public bool Axis26_HoldState
        {
            get { return this.Axis26_HoldState_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis27_HoldState_Obj { get; private set; }
        public bool Axis27_HoldState
        {
            get { return this.Axis27_HoldState_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis28_HoldState_Obj { get; private set; }
        public bool Axis28_HoldState
        {
            get { return this.Axis28_HoldState_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis29_HoldState_Obj { get; private set; }
        public bool Axis29_HoldState
        {
            get { return this.Axis29_HoldState_Obj.Value; }
            private set { }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis30_HoldState_Obj { get; private set; }
        public bool Axis30_HoldState
        {
            get { return this.Axis30_HoldState_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// Axis31_HoldState_Obj: index and attribute offset 135, the highest in the class.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis31_HoldState_Obj { get; private set; }
        public bool Axis31_HoldState
        {
            get { return this.Axis31_HoldState_Obj.Value; }
            private set { }
        }



        /// <summary>
        /// SY outputs set every flag false and IsVisibility false. Output _Obj properties have a
        /// public setter, unlike the inputs, so outside code can replace the port object. The bool
        /// partner then reads and writes the replacement, and throws NullReferenceException if null
        /// was assigned.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = false)]
        public OutBitPort SY00_Obj { get; set; }
        /// <summary>
        /// Get returns SY00_Obj.Value, and set writes straight into that port object. Any effect
        /// beyond that depends on OutBitPort, not on this property.
        /// </summary>
        public bool SY00
        {
            get { return this.SY00_Obj.Value; }
            // There is no Online check here, unlike AVC, so the write is passed on whether or not
            // the controller is online.
            set { this.SY00_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = false)]
        public OutBitPort SY01_Obj { get; set; }
        public bool SY01
        {
            get { return this.SY01_Obj.Value; }
            set { this.SY01_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = false)]
        public OutBitPort SY02_Obj { get; set; }
        public bool SY02
        {
            get { return this.SY02_Obj.Value; }
            set { this.SY02_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = false)]
        public OutBitPort SY03_Obj { get; set; }
        public bool SY03
        {
            get { return this.SY03_Obj.Value; }
            set { this.SY03_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = false)]
        public OutBitPort SY04_Obj { get; set; }
        public bool SY04
        {
            get { return this.SY04_Obj.Value; }
            set { this.SY04_Obj.Value = value; }
        }

        /// <summary>
        /// SY05_Obj was built with 101, 6 and index 5.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = false)]
        public OutBitPort SY05_Obj { get; set; }
        public bool SY05
        {
            get { return this.SY05_Obj.Value; }
            set { this.SY05_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = false)]
        public OutBitPort SY06_Obj { get; set; }
        public bool SY06
        {
            get { return this.SY06_Obj.Value; }
            set { this.SY06_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = false)]
        public OutBitPort SY07_Obj { get; set; }
        public bool SY07
        {
            get { return this.SY07_Obj.Value; }
            set { this.SY07_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = false)]
        public OutBitPort SY08_Obj { get; set; }
        public bool SY08
        {
            get { return this.SY08_Obj.Value; }
            set { this.SY08_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = false)]
        public OutBitPort SY09_Obj { get; set; }
        public bool SY09
        {
            get { return this.SY09_Obj.Value; }
            set { this.SY09_Obj.Value = value; }
        }

        /// <summary>
        /// SY10_Obj was built with 106, 11 and index 10.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = false)]
        public OutBitPort SY10_Obj { get; set; }
        public bool SY10
        {
            get { return this.SY10_Obj.Value; }
            set { this.SY10_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = false)]
        public OutBitPort SY11_Obj { get; set; }
        public bool SY11
        {
            get { return this.SY11_Obj.Value; }
            set { this.SY11_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = false)]
        public OutBitPort SY12_Obj { get; set; }
        public bool SY12
        {
            get { return this.SY12_Obj.Value; }
            set { this.SY12_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = false)]
        public OutBitPort SY13_Obj { get; set; }
        public bool SY13
        {
            get { return this.SY13_Obj.Value; }
            set { this.SY13_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = false)]
        public OutBitPort SY14_Obj { get; set; }
        public bool SY14
        {
            get { return this.SY14_Obj.Value; }
            set { this.SY14_Obj.Value = value; }
        }

        /// <summary>
        /// SY15_Obj was built with 111, 16 and index 15, the last SY output.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = false)]
        public OutBitPort SY15_Obj { get; set; }
        public bool SY15
        {
            get { return this.SY15_Obj.Value; }
            set { this.SY15_Obj.Value = value; }
        }

        /// <summary>
        /// Y outputs are visible, with all flags false. Y00_Obj was built with 88, 20 and index 16.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y00_Obj { get; set; }
        /// <summary>
        /// GetPortOffset accepts Y00 and returns PortOffset["Y00_Obj"] when that key is present,
        /// otherwise -1.
        /// </summary>
        public bool Y00
        {
            get { return this.Y00_Obj.Value; }
            set { this.Y00_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y01_Obj { get; set; }
        public bool Y01
        {
            get { return this.Y01_Obj.Value; }
            set { this.Y01_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y02_Obj { get; set; }
        public bool Y02
        {
            get { return this.Y02_Obj.Value; }
            set { this.Y02_Obj.Value = value; }
        }

        /// <summary>
        /// Y03_Obj was built with 91, 23 and index 19.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y03_Obj { get; set; }
        public bool Y03
        {
            get { return this.Y03_Obj.Value; }
            set { this.Y03_Obj.Value = value; }
        }
        /// <summary>
        /// Y04_Obj was built with 92, 24 and index 20, the last Y output.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y04_Obj { get; set; }
        public bool Y04
        {
            get { return this.Y04_Obj.Value; }
            set { this.Y04_Obj.Value = value; }
        }

        /// <summary>
        /// The per-axis enable, on, alarm-reset and hold-enable outputs are all visible with every
        /// flag false. Axis0_Enable_Obj was built with -1, -1 and index 24.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis0_Enable_Obj { get; set; }
        /// <summary>
        /// Writes go straight to the port's Value. This class enforces no order between
        /// Axis0_Enable, Axis0_On and Axis0_AlarmReset, so any required sequence is up to the
        /// caller.
        /// </summary>
        public bool Axis0_Enable
        {
            get { return this.Axis0_Enable_Obj.Value; }
            set { this.Axis0_Enable_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis1_Enable_Obj { get; set; }
        public bool Axis1_Enable
        {
            get { return this.Axis1_Enable_Obj.Value; }
            set { this.Axis1_Enable_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis2_Enable_Obj { get; set; }
        public bool Axis2_Enable
        {
            get { return this.Axis2_Enable_Obj.Value; }
            set { this.Axis2_Enable_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis3_Enable_Obj { get; set; }
        public bool Axis3_Enable
        {
            get { return this.Axis3_Enable_Obj.Value; }
            set { this.Axis3_Enable_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis4_Enable_Obj { get; set; }
        public bool Axis4_Enable
        {
            get { return this.Axis4_Enable_Obj.Value; }
            set { this.Axis4_Enable_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis5_Enable_Obj { get; set; }
        public bool Axis5_Enable
        {
            get { return this.Axis5_Enable_Obj.Value; }
            set { this.Axis5_Enable_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis6_Enable_Obj { get; set; }
        public bool Axis6_Enable
        {
            get { return this.Axis6_Enable_Obj.Value; }
            set { this.Axis6_Enable_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis7_Enable_Obj { get; set; }
        public bool Axis7_Enable
        {
            get { return this.Axis7_Enable_Obj.Value; }
            set { this.Axis7_Enable_Obj.Value = value; }
        }

        /// <summary>
        /// Axis8_Enable_Obj: index 24 + 8 = 32.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis8_Enable_Obj { get; set; }
        public bool Axis8_Enable
        {
            get { return this.Axis8_Enable_Obj.Value; }
            set { this.Axis8_Enable_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis9_Enable_Obj { get; set; }
        public bool Axis9_Enable
        {
            get { return this.Axis9_Enable_Obj.Value; }
            set { this.Axis9_Enable_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis10_Enable_Obj { get; set; }
        public bool Axis10_Enable
        {
            get { return this.Axis10_Enable_Obj.Value; }
            set { this.Axis10_Enable_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis11_Enable_Obj { get; set; }
        public bool Axis11_Enable
        {
            get { return this.Axis11_Enable_Obj.Value; }
            set { this.Axis11_Enable_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis12_Enable_Obj { get; set; }
        public bool Axis12_Enable
        {
            get { return this.Axis12_Enable_Obj.Value; }
            set { this.Axis12_Enable_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis13_Enable_Obj { get; set; }
        public bool Axis13_Enable
        {
            get { return this.Axis13_Enable_Obj.Value; }
            set { this.Axis13_Enable_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis14_Enable_Obj { get; set; }
        public bool Axis14_Enable
        {
            get { return this.Axis14_Enable_Obj.Value; }
            set { this.Axis14_Enable_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis15_Enable_Obj { get; set; }
        public bool Axis15_Enable
        {
            get { return this.Axis15_Enable_Obj.Value; }
            set { this.Axis15_Enable_Obj.Value = value; }
        }
        /// <summary>
        /// Axis16_Enable_Obj: index 40.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis16_Enable_Obj { get; set; }
        public bool Axis16_Enable
        {
            get { return this.Axis16_Enable_Obj.Value; }
            set { this.Axis16_Enable_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis17_Enable_Obj { get; set; }
        public bool Axis17_Enable
        {
            get { return this.Axis17_Enable_Obj.Value; }
            set { this.Axis17_Enable_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis18_Enable_Obj { get; set; }
        public bool Axis18_Enable
        {
            get { return this.Axis18_Enable_Obj.Value; }
            set { this.Axis18_Enable_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis19_Enable_Obj { get; set; }
        public bool Axis19_Enable
        {
            get { return this.Axis19_Enable_Obj.Value; }
            set { this.Axis19_Enable_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis20_Enable_Obj { get; set; }
        public bool Axis20_Enable
        {
            get { return this.Axis20_Enable_Obj.Value; }
            set { this.Axis20_Enable_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis21_Enable_Obj { get; set; }
        public bool Axis21_Enable
        {
            get { return this.Axis21_Enable_Obj.Value; }
            set { this.Axis21_Enable_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis22_Enable_Obj { get; set; }
        public bool Axis22_Enable
        {
            get { return this.Axis22_Enable_Obj.Value; }
            set { this.Axis22_Enable_Obj.Value = value; }
        }

        /// <summary>
        /// Axis23_Enable_Obj: index 47.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis23_Enable_Obj { get; set; }
        public bool Axis23_Enable
        {
            get { return this.Axis23_Enable_Obj.Value; }
            set { this.Axis23_Enable_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis24_Enable_Obj { get; set; }
        public bool Axis24_Enable
        {
            get { return this.Axis24_Enable_Obj.Value; }
            set { this.Axis24_Enable_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis25_Enable_Obj { get; set; }
        public bool Axis25_Enable
        {
            get { return this.Axis25_Enable_Obj.Value; }
            set { this.Axis25_Enable_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis26_Enable_Obj { get; set; }
        public bool Axis26_Enable
        {
            get { return this.Axis26_Enable_Obj.Value; }
            set { this.Axis26_Enable_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis27_Enable_Obj { get; set; }
        public bool Axis27_Enable
        {
            get { return this.Axis27_Enable_Obj.Value; }
            set { this.Axis27_Enable_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis28_Enable_Obj { get; set; }
        public bool Axis28_Enable
        {
            get { return this.Axis28_Enable_Obj.Value; }
            set { this.Axis28_Enable_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis29_Enable_Obj { get; set; }
        public bool Axis29_Enable
        {
            get { return this.Axis29_Enable_Obj.Value; }
            set { this.Axis29_Enable_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis30_Enable_Obj { get; set; }
        public bool Axis30_Enable
        {
            get { return this.Axis30_Enable_Obj.Value; }
            set { this.Axis30_Enable_Obj.Value = value; }
        }

        /// <summary>
        /// Axis31_Enable_Obj: index 55, the last enable output.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis31_Enable_Obj { get; set; }
        public bool Axis31_Enable
        {
            get { return this.Axis31_Enable_Obj.Value; }
            set { this.Axis31_Enable_Obj.Value = value; }
        }

        /// <summary>
        /// Axis0_On_Obj was built with -1, -1 and index 56.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis0_On_Obj { get; set; }
        /// <summary>
        /// Reads and writes Axis0_On_Obj.Value directly, with no check of the matching enable
        /// output or alarm input.
        /// </summary>
        public bool Axis0_On
        {
            get { return this.Axis0_On_Obj.Value; }
            set { this.Axis0_On_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis1_On_Obj { get; set; }
        public bool Axis1_On
        {
            get { return this.Axis1_On_Obj.Value; }
            set { this.Axis1_On_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis2_On_Obj { get; set; }
        public bool Axis2_On
        {
            get { return this.Axis2_On_Obj.Value; }
            set { this.Axis2_On_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis3_On_Obj { get; set; }
        public bool Axis3_On
        {
            get { return this.Axis3_On_Obj.Value; }
            set { this.Axis3_On_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis4_On_Obj { get; set; }
        public bool Axis4_On
        {
            get { return this.Axis4_On_Obj.Value; }
            set { this.Axis4_On_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis5_On_Obj { get; set; }
        public bool Axis5_On
        {
            get { return this.Axis5_On_Obj.Value; }
            set { this.Axis5_On_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis6_On_Obj { get; set; }
        public bool Axis6_On
        {
            get { return this.Axis6_On_Obj.Value; }
            set { this.Axis6_On_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis7_On_Obj { get; set; }
        public bool Axis7_On
        {
            get { return this.Axis7_On_Obj.Value; }
            set { this.Axis7_On_Obj.Value = value; }
        }

        /// <summary>
        /// Axis8_On_Obj: index 56 + 8 = 64.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis8_On_Obj { get; set; }
        public bool Axis8_On
        {
            get { return this.Axis8_On_Obj.Value; }
            set { this.Axis8_On_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis9_On_Obj { get; set; }
        public bool Axis9_On
        {
            get { return this.Axis9_On_Obj.Value; }
            set { this.Axis9_On_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis10_On_Obj { get; set; }
        public bool Axis10_On
        {
            get { return this.Axis10_On_Obj.Value; }
            set { this.Axis10_On_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis11_On_Obj { get; set; }
        public bool Axis11_On
        {
            get { return this.Axis11_On_Obj.Value; }
            set { this.Axis11_On_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis12_On_Obj { get; set; }
        public bool Axis12_On
        {
            get { return this.Axis12_On_Obj.Value; }
            set { this.Axis12_On_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis13_On_Obj { get; set; }
        public bool Axis13_On
        {
            get { return this.Axis13_On_Obj.Value; }
            set { this.Axis13_On_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis14_On_Obj { get; set; }
        public bool Axis14_On
        {
            get { return this.Axis14_On_Obj.Value; }
            set { this.Axis14_On_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis15_On_Obj { get; set; }
        public bool Axis15_On
        {
            get { return this.Axis15_On_Obj.Value; }
            set { this.Axis15_On_Obj.Value = value; }
        }
        /// <summary>
        /// Axis16_On_Obj: index 72.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis16_On_Obj { get; set; }
        public bool Axis16_On
        {
            get { return this.Axis16_On_Obj.Value; }
            set { this.Axis16_On_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis17_On_Obj { get; set; }
        public bool Axis17_On
        {
            get { return this.Axis17_On_Obj.Value; }
            set { this.Axis17_On_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis18_On_Obj { get; set; }
        public bool Axis18_On
        {
            get { return this.Axis18_On_Obj.Value; }
            set { this.Axis18_On_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis19_On_Obj { get; set; }
        public bool Axis19_On
        {
            get { return this.Axis19_On_Obj.Value; }
            set { this.Axis19_On_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis20_On_Obj { get; set; }
        public bool Axis20_On
        {
            get { return this.Axis20_On_Obj.Value; }
            set { this.Axis20_On_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis21_On_Obj { get; set; }
        public bool Axis21_On
        {
            get { return this.Axis21_On_Obj.Value; }
            set { this.Axis21_On_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis22_On_Obj { get; set; }
        public bool Axis22_On
        {
            get { return this.Axis22_On_Obj.Value; }
            set { this.Axis22_On_Obj.Value = value; }
        }

        /// <summary>
        /// Axis23_On_Obj: index 79.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis23_On_Obj { get; set; }
        public bool Axis23_On
        {
            get { return this.Axis23_On_Obj.Value; }
            set { this.Axis23_On_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis24_On_Obj { get; set; }
        public bool Axis24_On
        {
            get { return this.Axis24_On_Obj.Value; }
            set { this.Axis24_On_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis25_On_Obj { get; set; }
        public bool Axis25_On
        {
            get { return this.Axis25_On_Obj.Value; }
            set { this.Axis25_On_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis26_On_Obj { get; set; }
        public bool Axis26_On
        {
            get { return this.Axis26_On_Obj.Value; }
            set { this.Axis26_On_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis27_On_Obj { get; set; }
        public bool Axis27_On
        {
            get { return this.Axis27_On_Obj.Value; }
            set { this.Axis27_On_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis28_On_Obj { get; set; }
        public bool Axis28_On
        {
            get { return this.Axis28_On_Obj.Value; }
            set { this.Axis28_On_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis29_On_Obj { get; set; }
        public bool Axis29_On
        {
            get { return this.Axis29_On_Obj.Value; }
            set { this.Axis29_On_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis30_On_Obj { get; set; }
        public bool Axis30_On
        {
            get { return this.Axis30_On_Obj.Value; }
            set { this.Axis30_On_Obj.Value = value; }
        }

        /// <summary>
        /// Axis31_On_Obj: index 87, the last on output.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis31_On_Obj { get; set; }
        public bool Axis31_On
        {
            get { return this.Axis31_On_Obj.Value; }
            set { this.Axis31_On_Obj.Value = value; }
        }

        /// <summary>
        /// Axis0_AlarmReset_Obj was built with -1, -1 and index 88.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis0_AlarmReset_Obj { get; set; }
        /// <summary>
        /// Set and cleared through Value like any other output. This class has no timer or pulse
        /// logic, so returning the output to false takes a second write from the caller.
        /// </summary>
        public bool Axis0_AlarmReset
        {
            get { return this.Axis0_AlarmReset_Obj.Value; }
            set { this.Axis0_AlarmReset_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis1_AlarmReset_Obj { get; set; }
        public bool Axis1_AlarmReset
        {
            get { return this.Axis1_AlarmReset_Obj.Value; }
            set { this.Axis1_AlarmReset_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis2_AlarmReset_Obj { get; set; }
        public bool Axis2_AlarmReset
        {
            get { return this.Axis2_AlarmReset_Obj.Value; }
            set { this.Axis2_AlarmReset_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis3_AlarmReset_Obj { get; set; }
        public bool Axis3_AlarmReset
        {
            get { return this.Axis3_AlarmReset_Obj.Value; }
            set { this.Axis3_AlarmReset_Obj.Value = value; }
        }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis4_AlarmReset_Obj { get; set; }
        public bool Axis4_AlarmReset
        {
            get { return this.Axis4_AlarmReset_Obj.Value; }
            set { this.Axis4_AlarmReset_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis5_AlarmReset_Obj { get; set; }
        public bool Axis5_AlarmReset
        {
            get { return this.Axis5_AlarmReset_Obj.Value; }
            set { this.Axis5_AlarmReset_Obj.Value = value; }
        }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis6_AlarmReset_Obj { get; set; }
        public bool Axis6_AlarmReset
        {
            get { return this.Axis6_AlarmReset_Obj.Value; }
            set { this.Axis6_AlarmReset_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis7_AlarmReset_Obj { get; set; }
        public bool Axis7_AlarmReset
        {
            get { return this.Axis7_AlarmReset_Obj.Value; }
            set { this.Axis7_AlarmReset_Obj.Value = value; }
        }

        /// <summary>
        /// Axis8_AlarmReset_Obj: index 88 + 8 = 96.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis8_AlarmReset_Obj { get; set; }
        public bool Axis8_AlarmReset
        {
            get { return this.Axis8_AlarmReset_Obj.Value; }
            set { this.Axis8_AlarmReset_Obj.Value = value; }
        }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis9_AlarmReset_Obj { get; set; }
        public bool Axis9_AlarmReset
        {
            get { return this.Axis9_AlarmReset_Obj.Value; }
            set { this.Axis9_AlarmReset_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis10_AlarmReset_Obj { get; set; }
        public bool Axis10_AlarmReset
        {
            get { return this.Axis10_AlarmReset_Obj.Value; }
            set { this.Axis10_AlarmReset_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis11_AlarmReset_Obj { get; set; }
        public bool Axis11_AlarmReset
        {
            get { return this.Axis11_AlarmReset_Obj.Value; }
            set { this.Axis11_AlarmReset_Obj.Value = value; }
        }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis12_AlarmReset_Obj { get; set; }
        public bool Axis12_AlarmReset
        {
            get { return this.Axis12_AlarmReset_Obj.Value; }
            set { this.Axis12_AlarmReset_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis13_AlarmReset_Obj { get; set; }
        public bool Axis13_AlarmReset
        {
            get { return this.Axis13_AlarmReset_Obj.Value; }
            set { this.Axis13_AlarmReset_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis14_AlarmReset_Obj { get; set; }
        public bool Axis14_AlarmReset
        {
            get { return this.Axis14_AlarmReset_Obj.Value; }
            set { this.Axis14_AlarmReset_Obj.Value = value; }
        }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis15_AlarmReset_Obj { get; set; }
        public bool Axis15_AlarmReset
        {
            get { return this.Axis15_AlarmReset_Obj.Value; }
            set { this.Axis15_AlarmReset_Obj.Value = value; }
        }
        /// <summary>
        /// Axis16_AlarmReset_Obj: index 104.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis16_AlarmReset_Obj { get; set; }
        public bool Axis16_AlarmReset
        {
            get { return this.Axis16_AlarmReset_Obj.Value; }
            set { this.Axis16_AlarmReset_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis17_AlarmReset_Obj { get; set; }
        public bool Axis17_AlarmReset
        {
            get { return this.Axis17_AlarmReset_Obj.Value; }
            set { this.Axis17_AlarmReset_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis18_AlarmReset_Obj { get; set; }
        public bool Axis18_AlarmReset
        {
            get { return this.Axis18_AlarmReset_Obj.Value; }
            set { this.Axis18_AlarmReset_Obj.Value = value; }
        }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis19_AlarmReset_Obj { get; set; }
        public bool Axis19_AlarmReset
        {
            get { return this.Axis19_AlarmReset_Obj.Value; }
            set { this.Axis19_AlarmReset_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis20_AlarmReset_Obj { get; set; }
        public bool Axis20_AlarmReset
        {
            get { return this.Axis20_AlarmReset_Obj.Value; }
            set { this.Axis20_AlarmReset_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis21_AlarmReset_Obj { get; set; }
        public bool Axis21_AlarmReset
        {
            get { return this.Axis21_AlarmReset_Obj.Value; }
            set { this.Axis21_AlarmReset_Obj.Value = value; }
        }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis22_AlarmReset_Obj { get; set; }
        public bool Axis22_AlarmReset
        {
            get { return this.Axis22_AlarmReset_Obj.Value; }
            set { this.Axis22_AlarmReset_Obj.Value = value; }
        }

        /// <summary>
        /// Axis23_AlarmReset_Obj: index 111.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis23_AlarmReset_Obj { get; set; }
        public bool Axis23_AlarmReset
        {
            get { return this.Axis23_AlarmReset_Obj.Value; }
            set { this.Axis23_AlarmReset_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis24_AlarmReset_Obj { get; set; }
        public bool Axis24_AlarmReset
        {
            get { return this.Axis24_AlarmReset_Obj.Value; }
            set { this.Axis24_AlarmReset_Obj.Value = value; }
        }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis25_AlarmReset_Obj { get; set; }
        public bool Axis25_AlarmReset
        {
            get { return this.Axis25_AlarmReset_Obj.Value; }
            set { this.Axis25_AlarmReset_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis26_AlarmReset_Obj { get; set; }
        public bool Axis26_AlarmReset
        {
            get { return this.Axis26_AlarmReset_Obj.Value; }
            set { this.Axis26_AlarmReset_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis27_AlarmReset_Obj { get; set; }
        public bool Axis27_AlarmReset
        {
            get { return this.Axis27_AlarmReset_Obj.Value; }
            set { this.Axis27_AlarmReset_Obj.Value = value; }
        }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis28_AlarmReset_Obj { get; set; }
        public bool Axis28_AlarmReset
        {
            get { return this.Axis28_AlarmReset_Obj.Value; }
            set { this.Axis28_AlarmReset_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis29_AlarmReset_Obj { get; set; }
        public bool Axis29_AlarmReset
        {
            get { return this.Axis29_AlarmReset_Obj.Value; }
            set { this.Axis29_AlarmReset_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis30_AlarmReset_Obj { get; set; }
        public bool Axis30_AlarmReset
        {
            get { return this.Axis30_AlarmReset_Obj.Value; }
            set { this.Axis30_AlarmReset_Obj.Value = value; }
        }
        /// <summary>
        /// Axis31_AlarmReset_Obj: index 119, the last alarm-reset output.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis31_AlarmReset_Obj { get; set; }
        public bool Axis31_AlarmReset
        {
            get { return this.Axis31_AlarmReset_Obj.Value; }
            set { this.Axis31_AlarmReset_Obj.Value = value; }
        }

        /// <summary>
        /// Axis0_HoldEnable_Obj was built with -1, -1 and index 120.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis0_HoldEnable_Obj { get; set; }
        /// <summary>
        /// Shares its axis number with the Axis0_HoldState input at index 104, but this class sets
        /// up no link between the two ports.
        /// </summary>
        public bool Axis0_HoldEnable
        {
            get { return this.Axis0_HoldEnable_Obj.Value; }
            set { this.Axis0_HoldEnable_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis1_HoldEnable_Obj { get; set; }
        public bool Axis1_HoldEnable
        {
            get { return this.Axis1_HoldEnable_Obj.Value; }
            set { this.Axis1_HoldEnable_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis2_HoldEnable_Obj { get; set; }
        public bool Axis2_HoldEnable
        {
            get { return this.Axis2_HoldEnable_Obj.Value; }
            set { this.Axis2_HoldEnable_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis3_HoldEnable_Obj { get; set; }
        public bool Axis3_HoldEnable
        {
            get { return this.Axis3_HoldEnable_Obj.Value; }
            set { this.Axis3_HoldEnable_Obj.Value = value; }
        }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis4_HoldEnable_Obj { get; set; }
        public bool Axis4_HoldEnable
        {
            get { return this.Axis4_HoldEnable_Obj.Value; }
            set { this.Axis4_HoldEnable_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis5_HoldEnable_Obj { get; set; }
        public bool Axis5_HoldEnable
        {
            get { return this.Axis5_HoldEnable_Obj.Value; }
            set { this.Axis5_HoldEnable_Obj.Value = value; }
        }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis6_HoldEnable_Obj { get; set; }
        public bool Axis6_HoldEnable
        {
            get { return this.Axis6_HoldEnable_Obj.Value; }
            set { this.Axis6_HoldEnable_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis7_HoldEnable_Obj { get; set; }
        public bool Axis7_HoldEnable
        {
            get { return this.Axis7_HoldEnable_Obj.Value; }
            set { this.Axis7_HoldEnable_Obj.Value = value; }
        }

        /// <summary>
        /// Axis8_HoldEnable_Obj: index 120 + 8 = 128.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis8_HoldEnable_Obj { get; set; }
        public bool Axis8_HoldEnable
        {
            get { return this.Axis8_HoldEnable_Obj.Value; }
            set { this.Axis8_HoldEnable_Obj.Value = value; }
        }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis9_HoldEnable_Obj { get; set; }
        public bool Axis9_HoldEnable
        {
            get { return this.Axis9_HoldEnable_Obj.Value; }
            set { this.Axis9_HoldEnable_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis10_HoldEnable_Obj { get; set; }
        public bool Axis10_HoldEnable
        {
            get { return this.Axis10_HoldEnable_Obj.Value; }
            set { this.Axis10_HoldEnable_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis11_HoldEnable_Obj { get; set; }
        public bool Axis11_HoldEnable
        {
            get { return this.Axis11_HoldEnable_Obj.Value; }
            set { this.Axis11_HoldEnable_Obj.Value = value; }
        }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis12_HoldEnable_Obj { get; set; }
        public bool Axis12_HoldEnable
        {
            get { return this.Axis12_HoldEnable_Obj.Value; }
            set { this.Axis12_HoldEnable_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis13_HoldEnable_Obj { get; set; }
        public bool Axis13_HoldEnable
        {
            get { return this.Axis13_HoldEnable_Obj.Value; }
            set { this.Axis13_HoldEnable_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis14_HoldEnable_Obj { get; set; }
        public bool Axis14_HoldEnable
        {
            get { return this.Axis14_HoldEnable_Obj.Value; }
            set { this.Axis14_HoldEnable_Obj.Value = value; }
        }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis15_HoldEnable_Obj { get; set; }
        public bool Axis15_HoldEnable
        {
            get { return this.Axis15_HoldEnable_Obj.Value; }
            set { this.Axis15_HoldEnable_Obj.Value = value; }
        }
        /// <summary>
        /// Axis16_HoldEnable_Obj: index 136.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis16_HoldEnable_Obj { get; set; }
        public bool Axis16_HoldEnable
        {
            get { return this.Axis16_HoldEnable_Obj.Value; }
            set { this.Axis16_HoldEnable_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis17_HoldEnable_Obj { get; set; }
        public bool Axis17_HoldEnable
        {
            get { return this.Axis17_HoldEnable_Obj.Value; }
            set { this.Axis17_HoldEnable_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis18_HoldEnable_Obj { get; set; }
        public bool Axis18_HoldEnable
        {
            get { return this.Axis18_HoldEnable_Obj.Value; }
            set { this.Axis18_HoldEnable_Obj.Value = value; }
        }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis19_HoldEnable_Obj { get; set; }
        public bool Axis19_HoldEnable
        {
            get { return this.Axis19_HoldEnable_Obj.Value; }
            set { this.Axis19_HoldEnable_Obj.Value = value; }
        }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis20_HoldEnable_Obj { get; set; }
        public bool Axis20_HoldEnable
        {
            get { return this.Axis20_HoldEnable_Obj.Value; }
            set { this.Axis20_HoldEnable_Obj.Value = value; }
        }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis21_HoldEnable_Obj { get; set; }
        public bool Axis21_HoldEnable
        {
            get { return this.Axis21_HoldEnable_Obj.Value; }
            set { this.Axis21_HoldEnable_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis22_HoldEnable_Obj { get; set; }
        public bool Axis22_HoldEnable
        {
            get { return this.Axis22_HoldEnable_Obj.Value; }
            set { this.Axis22_HoldEnable_Obj.Value = value; }
        }
        /// <summary>
        /// Axis23_HoldEnable_Obj: index 143.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis23_HoldEnable_Obj { get; set; }
        public bool Axis23_HoldEnable
        {
            get { return this.Axis23_HoldEnable_Obj.Value; }
            set { this.Axis23_HoldEnable_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis24_HoldEnable_Obj { get; set; }
        public bool Axis24_HoldEnable
        {
            get { return this.Axis24_HoldEnable_Obj.Value; }
            set { this.Axis24_HoldEnable_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis25_HoldEnable_Obj { get; set; }
        public bool Axis25_HoldEnable
        {
            get { return this.Axis25_HoldEnable_Obj.Value; }
            set { this.Axis25_HoldEnable_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis26_HoldEnable_Obj { get; set; }
        public bool Axis26_HoldEnable
        {
            get { return this.Axis26_HoldEnable_Obj.Value; }
            set { this.Axis26_HoldEnable_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis27_HoldEnable_Obj { get; set; }
        public bool Axis27_HoldEnable
        {
            get { return this.Axis27_HoldEnable_Obj.Value; }
            set { this.Axis27_HoldEnable_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis28_HoldEnable_Obj { get; set; }
        public bool Axis28_HoldEnable
        {
            get { return this.Axis28_HoldEnable_Obj.Value; }
            set { this.Axis28_HoldEnable_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis29_HoldEnable_Obj { get; set; }
        public bool Axis29_HoldEnable
        {
            get { return this.Axis29_HoldEnable_Obj.Value; }
            set { this.Axis29_HoldEnable_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis30_HoldEnable_Obj { get; set; }
        public bool Axis30_HoldEnable
        {
            get { return this.Axis30_HoldEnable_Obj.Value; }
            set { this.Axis30_HoldEnable_Obj.Value = value; }
        }

        /// <summary>
        /// Axis31_HoldEnable_Obj: index 151, the highest output index in the class.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis31_HoldEnable_Obj { get; set; }
        public bool Axis31_HoldEnable
        {
            get { return this.Axis31_HoldEnable_Obj.Value; }
            set { this.Axis31_HoldEnable_Obj.Value = value; }
        }

        //Analog
        public InAnalogPort DrillStatus_Obj { get; private set; }
        /// <summary>
        /// Converts the port's Int64Value to int with an explicit cast. The port was built with 255
        /// as its last argument, a value that fits in int unchanged.
        /// </summary>
        public int DrillStatus
        {
            // Reads on every access. Unlike AVC there is no Online check, so an offline controller
            // yields whatever the port currently holds.
            get { return (int)DrillStatus_Obj.Int64Value; }
        }
       
        /// <summary>
        /// Built with third number 4 and 4294967295 as its last argument, the only analog input
        /// with those values.
        /// </summary>
        public InAnalogPort Handwheel_PulseCount_Obj { get; private set; }
        /// <summary>
        /// In the default unchecked context, the cast to int keeps only the low 32 bits. An
        /// Int64Value of 4294967295 reads as -1 and 2147483648 reads as -2147483648, while values
        /// up to 2147483647 pass through unchanged.
        /// </summary>
        public int Handwheel_PulseCount
        {
            get { return (int)Handwheel_PulseCount_Obj.Int64Value; }
        }
       
        public InAnalogPort Handwheel_Ratio_Obj { get; private set; }
        /// <summary>
        /// Ratio as an int read from the analog port, whose last argument was 10. It is cast the
        /// same way as the other analog inputs.
        /// </summary>
        public int Handwheel_Ratio
        {
            get { return (int)Handwheel_Ratio_Obj.Int64Value; }
        }
       
        public InAnalogPort Handwheel_AxisNo_Obj { get; private set; }
        /// <summary>
        /// Axis number as an int from the analog port. Handwheel_None compares this value with 0.
        /// </summary>
        public int Handwheel_AxisNo
        {
            get { return (int)Handwheel_AxisNo_Obj.Int64Value; }
        }
        
        public InAnalogPort Status_Obj { get; private set; }
        /// <summary>
        /// Status port, built with index 4 and 255 as its last argument. It is read and cast like
        /// the other analog inputs.
        /// </summary>
        public int Status
        {
            get { return (int)Status_Obj.Int64Value; }
        }        
                
        //Analog Port
        public double AVC
        {
            get
            {
                // Returns 0 while Online is false without touching AVC_Obj, so a caller cannot
                // tell an offline controller from a real reading of 0.
                if (!this.Online) return 0;
                return (double)AVC_Obj.DoubleValue;
            }
            set
            {
                // The setter has no Online check. A write while offline still reaches AVC_Obj, but
                // reading AVC back while offline gives 0 rather than the value just written.
                this.AVC_Obj.DoubleValue = value;
            }
        }

        /// <summary>
        /// Public setter. Replacing this object changes what both AVC and AVC_Raw read and write,
        /// because both go through this property.
        /// </summary>
        public OutAnalogPort AVC_Obj { get; set; }                
        #endregion

        #region 额外增加
        /// <summary>
        /// 电压值原始存储值
        /// </summary>
        public UInt16 AVC_Raw
        {
            get
            {
                // Same Online rule as AVC: returns 0 while offline without reading the port.
                if (!this.Online) return 0;
                // In the default unchecked context, the cast to UInt16 keeps the low 16 bits.
                // 65535 stays 65535, 65536 reads as 0, and 70000 reads as 70000 - 65536 = 4464.
                return (UInt16)AVC_Obj.Int64Value;
            }
            set
            {
                // The UInt16 converts implicitly to the port's Int64Value, so values 0 to 65535
                // reach the port unchanged. Like AVC, there is no Online check on the write.
                this.AVC_Obj.Int64Value = value;
            }
        }                

        /// <summary>
        /// 是否没有选中手轮
        /// </summary>
        public bool Handwheel_None
        {
            // Compares the int from Handwheel_AxisNo with 0, so any other value gives false,
            // including a negative one. For example, an axis number of 3 gives false.
            get { return this.Handwheel_AxisNo == 0; }
        }       
        #endregion

    }
}
