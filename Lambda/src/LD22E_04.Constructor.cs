
/*
 * Builds one controller instance. The constructor passes the bus, name and number to the
 * Controller base and configures the servo side. It then creates every digital input and output
 * port, a set of analog ports, and last a series of feature modules, each stored in a field and
 * passed to Add. Each input bit port gets a running index and the matching offset into the shared
 * m_pInPortAttributes block, while each output bit port gets a running index and null. Each index
 * is written as a sum of block sizes, so the expression shows which block the port belongs to.
 */
namespace Bravevia.MotionControl
{
    /// <summary>
    /// 朗达控制器
    /// </summary>
    public partial class LD22E_04 : Controller
    {
        /// <summary>
        /// The constructor is unsafe so the input ports can be handed offsets taken from
        /// m_pInPortAttributes. The base constructor runs first, with the bus, name, CtrlNum and a
        /// fixed true; CtrlNum is used nowhere else here. After that, the body assigns each port
        /// field and each module field once, so none of them is null when construction completes.
        /// If any port or module constructor throws, the object is never returned and the later
        /// fields are never set.
        /// </summary>
        public unsafe LD22E_04(PhoenixBus bus, string name, int CtrlNum)
            : base(bus, name, CtrlNum, true)
        {
            // This runs before any port exists, so whatever it sets up is in place when the first
            // InBitPort is built. The literal 40 also appears below as the number of index slots
            // reserved for X inputs and as the start of the axis-card output indices. Nothing in
            // the code connects these values, so changing one leaves the others unchanged.
            ConfigureBusServo(40, false);

            //输入端口定义（公用输入）

            // SDI...
            SX00_Obj = new InBitPort(this, "SX00_Obj", -1, -1, 0 + 0, m_pInPortAttributes + 0);
            // The SX ports, starting with SX00 just above, all take -1 as both the third and
            // fourth arguments. They share one pattern: fifth argument 0 + n and attribute offset
            // n, for n from 0 to 15. They are still constructed, so their fields hold real objects
            // like every other port. The written "0 + n" marks the SX block's base, in the same
            // style as the "16 + n" of the X block that follows.
            SX01_Obj = new InBitPort(this, "SX01_Obj", -1, -1, 0 + 1, m_pInPortAttributes + 1);
            SX02_Obj = new InBitPort(this, "SX02_Obj", -1, -1, 0 + 2, m_pInPortAttributes + 2);
            SX03_Obj = new InBitPort(this, "SX03_Obj", -1, -1, 0 + 3, m_pInPortAttributes + 3);
            SX04_Obj = new InBitPort(this, "SX04_Obj", -1, -1, 0 + 4, m_pInPortAttributes + 4);
            SX05_Obj = new InBitPort(this, "SX05_Obj", -1, -1, 0 + 5, m_pInPortAttributes + 5);
            SX06_Obj = new InBitPort(this, "SX06_Obj", -1, -1, 0 + 6, m_pInPortAttributes + 6);
            SX07_Obj = new InBitPort(this, "SX07_Obj", -1, -1, 0 + 7, m_pInPortAttributes + 7);
            SX08_Obj = new InBitPort(this, "SX08_Obj", -1, -1, 0 + 8, m_pInPortAttributes + 8);
            SX09_Obj = new InBitPort(this, "SX09_Obj", -1, -1, 0 + 9, m_pInPortAttributes + 9);
            SX10_Obj = new InBitPort(this, "SX10_Obj", -1, -1, 0 + 10, m_pInPortAttributes + 10);
            SX11_Obj = new InBitPort(this, "SX11_Obj", -1, -1, 0 + 11, m_pInPortAttributes + 11);
            SX12_Obj = new InBitPort(this, "SX12_Obj", -1, -1, 0 + 12, m_pInPortAttributes + 12);
            SX13_Obj = new InBitPort(this, "SX13_Obj", -1, -1, 0 + 13, m_pInPortAttributes + 13);
            SX14_Obj = new InBitPort(this, "SX14_Obj", -1, -1, 0 + 14, m_pInPortAttributes + 14);
            // SX15 takes index and attribute offset 15, the last slot of the 16-slot SX block. The
            // X block starts at 16, so adding another SX port would mean moving every later index
            // and offset up as well.
            SX15_Obj = new InBitPort(this, "SX15_Obj", -1, -1, 0 + 15, m_pInPortAttributes + 15);

            // DI...
            X00_Obj = new InBitPort(this, "X00_Obj", 0, 36, 16 + 0, m_pInPortAttributes + 16);
            // In the X block, starting with X00 just above, all three numbers move together. For
            // Xn the third argument is n, the fourth is n + 36, and the fifth and the attribute
            // offset are both 16 + n. Worked example: X12 gets 12, 48, 16 + 12 = 28 and
            // m_pInPortAttributes + 28. Unlike the SX ports, every X port has non-negative third
            // and fourth arguments.
            X01_Obj = new InBitPort(this, "X01_Obj", 1, 37, 16 + 1, m_pInPortAttributes + 17);
            X02_Obj = new InBitPort(this, "X02_Obj", 2, 38, 16 + 2, m_pInPortAttributes + 18);
            X03_Obj = new InBitPort(this, "X03_Obj", 3, 39, 16 + 3, m_pInPortAttributes + 19);
            X04_Obj = new InBitPort(this, "X04_Obj", 4, 40, 16 + 4, m_pInPortAttributes + 20);
            X05_Obj = new InBitPort(this, "X05_Obj", 5, 41, 16 + 5, m_pInPortAttributes + 21);
            X06_Obj = new InBitPort(this, "X06_Obj", 6, 42, 16 + 6, m_pInPortAttributes + 22);
            X07_Obj = new InBitPort(this, "X07_Obj", 7, 43, 16 + 7, m_pInPortAttributes + 23);
            X08_Obj = new InBitPort(this, "X08_Obj", 8, 44, 16 + 8, m_pInPortAttributes + 24);
            X09_Obj = new InBitPort(this, "X09_Obj", 9, 45, 16 + 9, m_pInPortAttributes + 25);
            X10_Obj = new InBitPort(this, "X10_Obj", 10, 46, 16 + 10, m_pInPortAttributes + 26);
            X11_Obj = new InBitPort(this, "X11_Obj", 11, 47, 16 + 11, m_pInPortAttributes + 27);
            X12_Obj = new InBitPort(this, "X12_Obj", 12, 48, 16 + 12, m_pInPortAttributes + 28);
            X13_Obj = new InBitPort(this, "X13_Obj", 13, 49, 16 + 13, m_pInPortAttributes + 29);
            X14_Obj = new InBitPort(this, "X14_Obj", 14, 50, 16 + 14, m_pInPortAttributes + 30);
            X15_Obj = new InBitPort(this, "X15_Obj", 15, 51, 16 + 15, m_pInPortAttributes + 31);
            X16_Obj = new InBitPort(this, "X16_Obj", 16, 52, 16 + 16, m_pInPortAttributes + 32);
            X17_Obj = new InBitPort(this, "X17_Obj", 17, 53, 16 + 17, m_pInPortAttributes + 33);
            X18_Obj = new InBitPort(this, "X18_Obj", 18, 54, 16 + 18, m_pInPortAttributes + 34);
            // X19 continues the n + 36 rule for the fourth argument, 19 + 36 = 55, and its index
            // 16 + 19 = 35 matches its attribute offset 35.
            X19_Obj = new InBitPort(this, "X19_Obj", 19, 55, 16 + 19, m_pInPortAttributes + 35);
            X20_Obj = new InBitPort(this, "X20_Obj", 20, 56, 16 + 20, m_pInPortAttributes + 36);
            X21_Obj = new InBitPort(this, "X21_Obj", 21, 57, 16 + 21, m_pInPortAttributes + 37);
            X22_Obj = new InBitPort(this, "X22_Obj", 22, 58, 16 + 22, m_pInPortAttributes + 38);
            X23_Obj = new InBitPort(this, "X23_Obj", 23, 59, 16 + 23, m_pInPortAttributes + 39);
            X24_Obj = new InBitPort(this, "X24_Obj", 24, 60, 16 + 24, m_pInPortAttributes + 40);
            X25_Obj = new InBitPort(this, "X25_Obj", 25, 61, 16 + 25, m_pInPortAttributes + 41);
            X26_Obj = new InBitPort(this, "X26_Obj", 26, 62, 16 + 26, m_pInPortAttributes + 42);
            X27_Obj = new InBitPort(this, "X27_Obj", 27, 63, 16 + 27, m_pInPortAttributes + 43);
            X28_Obj = new InBitPort(this, "X28_Obj", 28, 64, 16 + 28, m_pInPortAttributes + 44);
            X29_Obj = new InBitPort(this, "X29_Obj", 29, 65, 16 + 29, m_pInPortAttributes + 45);
            X30_Obj = new InBitPort(this, "X30_Obj", 30, 66, 16 + 30, m_pInPortAttributes + 46);
            X31_Obj = new InBitPort(this, "X31_Obj", 31, 67, 16 + 31, m_pInPortAttributes + 47);
            X32_Obj = new InBitPort(this, "X32_Obj", 32, 68, 16 + 32, m_pInPortAttributes + 48);
            X33_Obj = new InBitPort(this, "X33_Obj", 33, 69, 16 + 33, m_pInPortAttributes + 49);
            X34_Obj = new InBitPort(this, "X34_Obj", 34, 70, 16 + 34, m_pInPortAttributes + 50);
            X35_Obj = new InBitPort(this, "X35_Obj", 35, 71, 16 + 35, m_pInPortAttributes + 51);
            X36_Obj = new InBitPort(this, "X36_Obj", 36, 72, 16 + 36, m_pInPortAttributes + 52);
            // X37 is the last X port, at index and offset 16 + 37 = 53. The axis-card inputs below
            // start at 16 + 40 = 56, so indices and attribute offsets 54 and 55 are left
            // unassigned. A new X38 or X39 would fit there without moving any later port, while an
            // X40 would land on Axis0_Alarm_Obj's slot.
            X37_Obj = new InBitPort(this, "X37_Obj", 37, 73, 16 + 37, m_pInPortAttributes + 53);
            
            //输入端口定义（轴卡输入）
            //轴报警
            Axis0_Alarm_Obj = new InBitPort(this, "Axis0_Alarm_Obj", 40, -1, 16 + 40 + 0, m_pInPortAttributes + 56);
            // The alarm block, starting with Axis0_Alarm_Obj just above, uses index and attribute
            // offset 16 + 40 + n for axis n, that is 56 through 87. The third argument follows 40
            // + n only for axes 0 to 15 (40 through 55). From axis 16 on it takes individual
            // values, so it has to be read line by line rather than computed. The fourth argument
            // is -1 in every axis-card input block, from here through the FIn ports.
            Axis1_Alarm_Obj = new InBitPort(this, "Axis1_Alarm_Obj", 41, -1, 16 + 40 + 1, m_pInPortAttributes + 57);
            Axis2_Alarm_Obj = new InBitPort(this, "Axis2_Alarm_Obj", 42, -1, 16 + 40 + 2, m_pInPortAttributes + 58);
            Axis3_Alarm_Obj = new InBitPort(this, "Axis3_Alarm_Obj", 43, -1, 16 + 40 + 3, m_pInPortAttributes + 59);
            Axis4_Alarm_Obj = new InBitPort(this, "Axis4_Alarm_Obj", 44, -1, 16 + 40 + 4, m_pInPortAttributes + 60);
            Axis5_Alarm_Obj = new InBitPort(this, "Axis5_Alarm_Obj", 45, -1, 16 + 40 + 5, m_pInPortAttributes + 61);
            Axis6_Alarm_Obj = new InBitPort(this, "Axis6_Alarm_Obj", 46, -1, 16 + 40 + 6, m_pInPortAttributes + 62);
            Axis7_Alarm_Obj = new InBitPort(this, "Axis7_Alarm_Obj", 47, -1, 16 + 40 + 7, m_pInPortAttributes + 63);
            Axis8_Alarm_Obj = new InBitPort(this, "Axis8_Alarm_Obj", 48, -1, 16 + 40 + 8, m_pInPortAttributes + 64);
            Axis9_Alarm_Obj = new InBitPort(this, "Axis9_Alarm_Obj", 49, -1, 16 + 40 + 9, m_pInPortAttributes + 65);
            Axis10_Alarm_Obj = new InBitPort(this, "Axis10_Alarm_Obj", 50, -1, 16 + 40 + 10, m_pInPortAttributes + 66);
            Axis11_Alarm_Obj = new InBitPort(this, "Axis11_Alarm_Obj", 51, -1, 16 + 40 + 11, m_pInPortAttributes + 67);
            Axis12_Alarm_Obj = new InBitPort(this, "Axis12_Alarm_Obj", 52, -1, 16 + 40 + 12, m_pInPortAttributes + 68);
            Axis13_Alarm_Obj = new InBitPort(this, "Axis13_Alarm_Obj", 53, -1, 16 + 40 + 13, m_pInPortAttributes + 69);
            Axis14_Alarm_Obj = new InBitPort(this, "Axis14_Alarm_Obj", 54, -1, 16 + 40 + 14, m_pInPortAttributes + 70);
            Axis15_Alarm_Obj = new InBitPort(this, "Axis15_Alarm_Obj", 55, -1, 16 + 40 + 15, m_pInPortAttributes + 71);
            // Axis16 breaks the 40 + n run of the third argument and takes 38, the value just
            // after X37's 37. The value 39 is not taken by any port in this constructor.
            Axis16_Alarm_Obj = new InBitPort(this, "Axis16_Alarm_Obj", 38, -1, 16 + 40 + 16, m_pInPortAttributes + 72);
            // Axis17 and Axis18 take 94 and 95, just after the 88 to 93 given to the handwheel
            // axis inputs further down.
            Axis17_Alarm_Obj = new InBitPort(this, "Axis17_Alarm_Obj", 94, -1, 16 + 40 + 17, m_pInPortAttributes + 73);
            Axis18_Alarm_Obj = new InBitPort(this, "Axis18_Alarm_Obj", 95, -1, 16 + 40 + 18, m_pInPortAttributes + 74);
            // Axes 19 to 23 take 83 through 87. This run starts right after the handwheel ratio
            // inputs' 80 to 82 and ends just before the 88 used by Handwheel_Axis0_Obj.
            Axis19_Alarm_Obj = new InBitPort(this, "Axis19_Alarm_Obj", 83, -1, 16 + 40 + 19, m_pInPortAttributes + 75);
            Axis20_Alarm_Obj = new InBitPort(this, "Axis20_Alarm_Obj", 84, -1, 16 + 40 + 20, m_pInPortAttributes + 76);
            Axis21_Alarm_Obj = new InBitPort(this, "Axis21_Alarm_Obj", 85, -1, 16 + 40 + 21, m_pInPortAttributes + 77);
            Axis22_Alarm_Obj = new InBitPort(this, "Axis22_Alarm_Obj", 86, -1, 16 + 40 + 22, m_pInPortAttributes + 78);
            Axis23_Alarm_Obj = new InBitPort(this, "Axis23_Alarm_Obj", 87, -1, 16 + 40 + 23, m_pInPortAttributes + 79);
            // Axes 24 to 31 take -1 as the third argument but still occupy indices and attribute
            // offsets 80 to 87. That keeps the alarm block at a fixed 32 slots, so the zero block
            // can start at a constant 16 + 40 + 32.
            Axis24_Alarm_Obj = new InBitPort(this, "Axis24_Alarm_Obj", -1, -1, 16 + 40 + 24, m_pInPortAttributes + 80);
            Axis25_Alarm_Obj = new InBitPort(this, "Axis25_Alarm_Obj", -1, -1, 16 + 40 + 25, m_pInPortAttributes + 81);
            Axis26_Alarm_Obj = new InBitPort(this, "Axis26_Alarm_Obj", -1, -1, 16 + 40 + 26, m_pInPortAttributes + 82);
            Axis27_Alarm_Obj = new InBitPort(this, "Axis27_Alarm_Obj", -1, -1, 16 + 40 + 27, m_pInPortAttributes + 83);
            Axis28_Alarm_Obj = new InBitPort(this, "Axis28_Alarm_Obj", -1, -1, 16 + 40 + 28, m_pInPortAttributes + 84);
            Axis29_Alarm_Obj = new InBitPort(this, "Axis29_Alarm_Obj", -1, -1, 16 + 40 + 29, m_pInPortAttributes + 85);
            Axis30_Alarm_Obj = new InBitPort(this, "Axis30_Alarm_Obj", -1, -1, 16 + 40 + 30, m_pInPortAttributes + 86);
            Axis31_Alarm_Obj = new InBitPort(this, "Axis31_Alarm_Obj", -1, -1, 16 + 40 + 31, m_pInPortAttributes + 87);
          
            //轴Zero
            Axis0_Zero_Obj = new InBitPort(this, "Axis0_Zero_Obj", 56, -1, 16 + 40 + 32 + 0, m_pInPortAttributes + 88);
            // The zero block, starting with Axis0_Zero_Obj just above, sits right after the 32
            // alarm slots: axis n gets index and attribute offset 16 + 40 + 32 + n, 88 through
            // 119. For axes 0 to 15 its third argument is 56 + n. Together with the alarm values
            // 40 to 55, the zero values 56 to 71 form one unbroken run from 40 to 71.
            Axis1_Zero_Obj = new InBitPort(this, "Axis1_Zero_Obj", 57, -1, 16 + 40 + 32 + 1, m_pInPortAttributes + 89);
            Axis2_Zero_Obj = new InBitPort(this, "Axis2_Zero_Obj", 58, -1, 16 + 40 + 32 + 2, m_pInPortAttributes + 90);
            Axis3_Zero_Obj = new InBitPort(this, "Axis3_Zero_Obj", 59, -1, 16 + 40 + 32 + 3, m_pInPortAttributes + 91);
            Axis4_Zero_Obj = new InBitPort(this, "Axis4_Zero_Obj", 60, -1, 16 + 40 + 32 + 4, m_pInPortAttributes + 92);
            Axis5_Zero_Obj = new InBitPort(this, "Axis5_Zero_Obj", 61, -1, 16 + 40 + 32 + 5, m_pInPortAttributes + 93);
            Axis6_Zero_Obj = new InBitPort(this, "Axis6_Zero_Obj", 62, -1, 16 + 40 + 32 + 6, m_pInPortAttributes + 94);
            Axis7_Zero_Obj = new InBitPort(this, "Axis7_Zero_Obj", 63, -1, 16 + 40 + 32 + 7, m_pInPortAttributes + 95);
            Axis8_Zero_Obj = new InBitPort(this, "Axis8_Zero_Obj", 64, -1, 16 + 40 + 32 + 8, m_pInPortAttributes + 96);
            Axis9_Zero_Obj = new InBitPort(this, "Axis9_Zero_Obj", 65, -1, 16 + 40 + 32 + 9, m_pInPortAttributes + 97);
            Axis10_Zero_Obj = new InBitPort(this, "Axis10_Zero_Obj", 66, -1, 16 + 40 + 32 + 10, m_pInPortAttributes + 98);
            Axis11_Zero_Obj = new InBitPort(this, "Axis11_Zero_Obj", 67, -1, 16 + 40 + 32 + 11, m_pInPortAttributes + 99);
            Axis12_Zero_Obj = new InBitPort(this, "Axis12_Zero_Obj", 68, -1, 16 + 40 + 32 + 12, m_pInPortAttributes + 100);
            Axis13_Zero_Obj = new InBitPort(this, "Axis13_Zero_Obj", 69, -1, 16 + 40 + 32 + 13, m_pInPortAttributes + 101);
            Axis14_Zero_Obj = new InBitPort(this, "Axis14_Zero_Obj", 70, -1, 16 + 40 + 32 + 14, m_pInPortAttributes + 102);
            Axis15_Zero_Obj = new InBitPort(this, "Axis15_Zero_Obj", 71, -1, 16 + 40 + 32 + 15, m_pInPortAttributes + 103);
            // Axes 16 to 23 switch to 120 through 127 for the third argument. Across all blocks,
            // inputs and outputs together, no two bit ports in this constructor share a
            // non-negative third argument. Keeping that property means checking a new value
            // against the whole list, not just its own block.
            Axis16_Zero_Obj = new InBitPort(this, "Axis16_Zero_Obj", 120, -1, 16 + 40 + 32 + 16, m_pInPortAttributes + 104);
            Axis17_Zero_Obj = new InBitPort(this, "Axis17_Zero_Obj", 121, -1, 16 + 40 + 32 + 17, m_pInPortAttributes + 105);
            Axis18_Zero_Obj = new InBitPort(this, "Axis18_Zero_Obj", 122, -1, 16 + 40 + 32 + 18, m_pInPortAttributes + 106);
            Axis19_Zero_Obj = new InBitPort(this, "Axis19_Zero_Obj", 123, -1, 16 + 40 + 32 + 19, m_pInPortAttributes + 107);
            Axis20_Zero_Obj = new InBitPort(this, "Axis20_Zero_Obj", 124, -1, 16 + 40 + 32 + 20, m_pInPortAttributes + 108);
            Axis21_Zero_Obj = new InBitPort(this, "Axis21_Zero_Obj", 125, -1, 16 + 40 + 32 + 21, m_pInPortAttributes + 109);
            Axis22_Zero_Obj = new InBitPort(this, "Axis22_Zero_Obj", 126, -1, 16 + 40 + 32 + 22, m_pInPortAttributes + 110);
            Axis23_Zero_Obj = new InBitPort(this, "Axis23_Zero_Obj", 127, -1, 16 + 40 + 32 + 23, m_pInPortAttributes + 111);
            // Axis24 through Axis31 again take -1, which keeps the zero block at 32 slots so the
            // handwheel ports start at 16 + 40 + 64 = 120.
            Axis24_Zero_Obj = new InBitPort(this, "Axis24_Zero_Obj", -1, -1, 16 + 40 + 32 + 24, m_pInPortAttributes + 112);
            Axis25_Zero_Obj = new InBitPort(this, "Axis25_Zero_Obj", -1, -1, 16 + 40 + 32 + 25, m_pInPortAttributes + 113);
            Axis26_Zero_Obj = new InBitPort(this, "Axis26_Zero_Obj", -1, -1, 16 + 40 + 32 + 26, m_pInPortAttributes + 114);
            Axis27_Zero_Obj = new InBitPort(this, "Axis27_Zero_Obj", -1, -1, 16 + 40 + 32 + 27, m_pInPortAttributes + 115);
            Axis28_Zero_Obj = new InBitPort(this, "Axis28_Zero_Obj", -1, -1, 16 + 40 + 32 + 28, m_pInPortAttributes + 116);
            Axis29_Zero_Obj = new InBitPort(this, "Axis29_Zero_Obj", -1, -1, 16 + 40 + 32 + 29, m_pInPortAttributes + 117);
            Axis30_Zero_Obj = new InBitPort(this, "Axis30_Zero_Obj", -1, -1, 16 + 40 + 32 + 30, m_pInPortAttributes + 118);
            Axis31_Zero_Obj = new InBitPort(this, "Axis31_Zero_Obj", -1, -1, 16 + 40 + 32 + 31, m_pInPortAttributes + 119);
            
            //手轮状态
            Handwheel_Ratio0_Obj = new InBitPort(this, "Handwheel_Ratio0_Obj", 80, -1, 16 + 40 + 64 + 0, m_pInPortAttributes + 120);
            // The handwheel block, starting with Handwheel_Ratio0_Obj just above, holds 16 slots
            // at indices and attribute offsets 120 to 135. It has eight ratio ports at 16 + 40 +
            // 64 + n and eight axis ports at 16 + 40 + 64 + 8 + n. Ratio ports 0 to 2 take third
            // arguments 80, 81 and 82.
            Handwheel_Ratio1_Obj = new InBitPort(this, "Handwheel_Ratio1_Obj", 81, -1, 16 + 40 + 64 + 1, m_pInPortAttributes + 121);
            Handwheel_Ratio2_Obj = new InBitPort(this, "Handwheel_Ratio2_Obj", 82, -1, 16 + 40 + 64 + 2, m_pInPortAttributes + 122);
            // Ratio ports 3 to 7 take -1 but keep their slots 123 to 127, so the handwheel axis
            // ports still start at 128.
            Handwheel_Ratio3_Obj = new InBitPort(this, "Handwheel_Ratio3_Obj", -1, -1, 16 + 40 + 64 + 3, m_pInPortAttributes + 123);
            Handwheel_Ratio4_Obj = new InBitPort(this, "Handwheel_Ratio4_Obj", -1, -1, 16 + 40 + 64 + 4, m_pInPortAttributes + 124);
            Handwheel_Ratio5_Obj = new InBitPort(this, "Handwheel_Ratio5_Obj", -1, -1, 16 + 40 + 64 + 5, m_pInPortAttributes + 125);
            Handwheel_Ratio6_Obj = new InBitPort(this, "Handwheel_Ratio6_Obj", -1, -1, 16 + 40 + 64 + 6, m_pInPortAttributes + 126);
            Handwheel_Ratio7_Obj = new InBitPort(this, "Handwheel_Ratio7_Obj", -1, -1, 16 + 40 + 64 + 7, m_pInPortAttributes + 127);
            // Handwheel axis ports 0 to 5 take third arguments 88 through 93.
            // Handwheel_Axis5_Obj's 93 is followed directly by Axis17_Alarm_Obj's 94.
            Handwheel_Axis0_Obj = new InBitPort(this, "Handwheel_Axis0_Obj", 88, -1, 16 + 40 + 64 + 8, m_pInPortAttributes + 128);
            Handwheel_Axis1_Obj = new InBitPort(this, "Handwheel_Axis1_Obj", 89, -1, 16 + 40 + 64 + 9, m_pInPortAttributes + 129);
            Handwheel_Axis2_Obj = new InBitPort(this, "Handwheel_Axis2_Obj", 90, -1, 16 + 40 + 64 + 10, m_pInPortAttributes + 130);
            Handwheel_Axis3_Obj = new InBitPort(this, "Handwheel_Axis3_Obj", 91, -1, 16 + 40 + 64 + 11, m_pInPortAttributes + 131);
            Handwheel_Axis4_Obj = new InBitPort(this, "Handwheel_Axis4_Obj", 92, -1, 16 + 40 + 64 + 12, m_pInPortAttributes + 132);
            Handwheel_Axis5_Obj = new InBitPort(this, "Handwheel_Axis5_Obj", 93, -1, 16 + 40 + 64 + 13, m_pInPortAttributes + 133);
            // Handwheel axis ports 6 and 7 take -1 but fill slots 134 and 135, so the hold-state
            // block begins at 16 + 40 + 64 + 16 = 136.
            Handwheel_Axis6_Obj = new InBitPort(this, "Handwheel_Axis6_Obj", -1, -1, 16 + 40 + 64 + 14, m_pInPortAttributes + 134);
            Handwheel_Axis7_Obj = new InBitPort(this, "Handwheel_Axis7_Obj", -1, -1, 16 + 40 + 64 + 15, m_pInPortAttributes + 135);
            
            //轴抱闸状态

            Axis0_HoldState_Obj = new InBitPort(this, "Axis0_HoldState_Obj", -1, -1, 16 + 40 + 64 + 16, m_pInPortAttributes + 136);
            // The hold-state sums fold the handwheel block's 16 slots into their last term, so
            // axis n is written as 16 + 40 + 64 plus (16 + n). Axis0 lands at 136 and Axis31 at 16
            // + 40 + 64 + 47 = 167. All 32 of them take -1 for the third and fourth arguments.
            Axis1_HoldState_Obj = new InBitPort(this, "Axis1_HoldState_Obj", -1, -1, 16 + 40 + 64 + 17, m_pInPortAttributes + 137);
            Axis2_HoldState_Obj = new InBitPort(this, "Axis2_HoldState_Obj", -1, -1, 16 + 40 + 64 + 18, m_pInPortAttributes + 138);
            Axis3_HoldState_Obj = new InBitPort(this, "Axis3_HoldState_Obj", -1, -1, 16 + 40 + 64 + 19, m_pInPortAttributes + 139);
            Axis4_HoldState_Obj = new InBitPort(this, "Axis4_HoldState_Obj", -1, -1, 16 + 40 + 64 + 20, m_pInPortAttributes + 140);
            Axis5_HoldState_Obj = new InBitPort(this, "Axis5_HoldState_Obj", -1, -1, 16 + 40 + 64 + 21, m_pInPortAttributes + 141);
            Axis6_HoldState_Obj = new InBitPort(this, "Axis6_HoldState_Obj", -1, -1, 16 + 40 + 64 + 22, m_pInPortAttributes + 142);
            Axis7_HoldState_Obj = new InBitPort(this, "Axis7_HoldState_Obj", -1, -1, 16 + 40 + 64 + 23, m_pInPortAttributes + 143);
            Axis8_HoldState_Obj = new InBitPort(this, "Axis8_HoldState_Obj", -1, -1, 16 + 40 + 64 + 24, m_pInPortAttributes + 144);
            Axis9_HoldState_Obj = new InBitPort(this, "Axis9_HoldState_Obj", -1, -1, 16 + 40 + 64 + 25, m_pInPortAttributes + 145);
            Axis10_HoldState_Obj = new InBitPort(this, "Axis10_HoldState_Obj", -1, -1, 16 + 40 + 64 + 26, m_pInPortAttributes + 146);
            Axis11_HoldState_Obj = new InBitPort(this, "Axis11_HoldState_Obj", -1, -1, 16 + 40 + 64 + 27, m_pInPortAttributes + 147);
            Axis12_HoldState_Obj = new InBitPort(this, "Axis12_HoldState_Obj", -1, -1, 16 + 40 + 64 + 28, m_pInPortAttributes + 148);
            Axis13_HoldState_Obj = new InBitPort(this, "Axis13_HoldState_Obj", -1, -1, 16 + 40 + 64 + 29, m_pInPortAttributes + 149);
            Axis14_HoldState_Obj = new InBitPort(this, "Axis14_HoldState_Obj", -1, -1, 16 + 40 + 64 + 30, m_pInPortAttributes + 150);
            Axis15_HoldState_Obj = new InBitPort(this, "Axis15_HoldState_Obj", -1, -1, 16 + 40 + 64 + 31, m_pInPortAttributes + 151);
            Axis16_HoldState_Obj = new InBitPort(this, "Axis16_HoldState_Obj", -1, -1, 16 + 40 + 64 + 32, m_pInPortAttributes + 152);
            Axis17_HoldState_Obj = new InBitPort(this, "Axis17_HoldState_Obj", -1, -1, 16 + 40 + 64 + 33, m_pInPortAttributes + 153);
            Axis18_HoldState_Obj = new InBitPort(this, "Axis18_HoldState_Obj", -1, -1, 16 + 40 + 64 + 34, m_pInPortAttributes + 154);
            Axis19_HoldState_Obj = new InBitPort(this, "Axis19_HoldState_Obj", -1, -1, 16 + 40 + 64 + 35, m_pInPortAttributes + 155);
            Axis20_HoldState_Obj = new InBitPort(this, "Axis20_HoldState_Obj", -1, -1, 16 + 40 + 64 + 36, m_pInPortAttributes + 156);
            Axis21_HoldState_Obj = new InBitPort(this, "Axis21_HoldState_Obj", -1, -1, 16 + 40 + 64 + 37, m_pInPortAttributes + 157);
            Axis22_HoldState_Obj = new InBitPort(this, "Axis22_HoldState_Obj", -1, -1, 16 + 40 + 64 + 38, m_pInPortAttributes + 158);
            Axis23_HoldState_Obj = new InBitPort(this, "Axis23_HoldState_Obj", -1, -1, 16 + 40 + 64 + 39, m_pInPortAttributes + 159);
            Axis24_HoldState_Obj = new InBitPort(this, "Axis24_HoldState_Obj", -1, -1, 16 + 40 + 64 + 40, m_pInPortAttributes + 160);
            Axis25_HoldState_Obj = new InBitPort(this, "Axis25_HoldState_Obj", -1, -1, 16 + 40 + 64 + 41, m_pInPortAttributes + 161);
            Axis26_HoldState_Obj = new InBitPort(this, "Axis26_HoldState_Obj", -1, -1, 16 + 40 + 64 + 42, m_pInPortAttributes + 162);
            Axis27_HoldState_Obj = new InBitPort(this, "Axis27_HoldState_Obj", -1, -1, 16 + 40 + 64 + 43, m_pInPortAttributes + 163);
            Axis28_HoldState_Obj = new InBitPort(this, "Axis28_HoldState_Obj", -1, -1, 16 + 40 + 64 + 44, m_pInPortAttributes + 164);
            Axis29_HoldState_Obj = new InBitPort(this, "Axis29_HoldState_Obj", -1, -1, 16 + 40 + 64 + 45, m_pInPortAttributes + 165);
            Axis30_HoldState_Obj = new InBitPort(this, "Axis30_HoldState_Obj", -1, -1, 16 + 40 + 64 + 46, m_pInPortAttributes + 166);
            Axis31_HoldState_Obj = new InBitPort(this, "Axis31_HoldState_Obj", -1, -1, 16 + 40 + 64 + 47, m_pInPortAttributes + 167);

            //功能口
            
            FIn0_Obj = new InBitPort(this, "FIn0_Obj", -1, -1, 16 + 40 + 64 + 48 + 0, m_pInPortAttributes + 168);
            // The FIn block, starting with FIn0_Obj just above, has 72 ports. Their sums add 48
            // (the 16 handwheel slots plus the 32 hold-state slots) to the 16 + 40 + 64 base, so
            // FIn n gets index and attribute offset 168 + n. Worked example: FIn9 is 16 + 40 + 64
            // + 48 + 9 = 177 and is paired with m_pInPortAttributes + 177. All FIn ports take -1
            // for the third and fourth arguments.
            FIn1_Obj = new InBitPort(this, "FIn1_Obj", -1, -1, 16 + 40 + 64 + 48 + 1, m_pInPortAttributes + 169);
            FIn2_Obj = new InBitPort(this, "FIn2_Obj", -1, -1, 16 + 40 + 64 + 48 + 2, m_pInPortAttributes + 170);
            FIn3_Obj = new InBitPort(this, "FIn3_Obj", -1, -1, 16 + 40 + 64 + 48 + 3, m_pInPortAttributes + 171);
            FIn4_Obj = new InBitPort(this, "FIn4_Obj", -1, -1, 16 + 40 + 64 + 48 + 4, m_pInPortAttributes + 172);
            FIn5_Obj = new InBitPort(this, "FIn5_Obj", -1, -1, 16 + 40 + 64 + 48 + 5, m_pInPortAttributes + 173);
            FIn6_Obj = new InBitPort(this, "FIn6_Obj", -1, -1, 16 + 40 + 64 + 48 + 6, m_pInPortAttributes + 174);
            FIn7_Obj = new InBitPort(this, "FIn7_Obj", -1, -1, 16 + 40 + 64 + 48 + 7, m_pInPortAttributes + 175);
            FIn8_Obj = new InBitPort(this, "FIn8_Obj", -1, -1, 16 + 40 + 64 + 48 + 8, m_pInPortAttributes + 176);
            FIn9_Obj = new InBitPort(this, "FIn9_Obj", -1, -1, 16 + 40 + 64 + 48 + 9 , m_pInPortAttributes + 177);
            FIn10_Obj = new InBitPort(this, "FIn10_Obj", -1, -1, 16 + 40 + 64 + 48 + 10, m_pInPortAttributes + 178);
            FIn11_Obj = new InBitPort(this, "FIn11_Obj", -1, -1, 16 + 40 + 64 + 48 + 11, m_pInPortAttributes + 179);
            FIn12_Obj = new InBitPort(this, "FIn12_Obj", -1, -1, 16 + 40 + 64 + 48 + 12, m_pInPortAttributes + 180);
            FIn13_Obj = new InBitPort(this, "FIn13_Obj", -1, -1, 16 + 40 + 64 + 48 + 13, m_pInPortAttributes + 181);
            FIn14_Obj = new InBitPort(this, "FIn14_Obj", -1, -1, 16 + 40 + 64 + 48 + 14, m_pInPortAttributes + 182);
            FIn15_Obj = new InBitPort(this, "FIn15_Obj", -1, -1, 16 + 40 + 64 + 48 + 15, m_pInPortAttributes + 183);
            FIn16_Obj = new InBitPort(this, "FIn16_Obj", -1, -1, 16 + 40 + 64 + 48 + 16, m_pInPortAttributes + 184);
            FIn17_Obj = new InBitPort(this, "FIn17_Obj", -1, -1, 16 + 40 + 64 + 48 + 17, m_pInPortAttributes + 185);
            FIn18_Obj = new InBitPort(this, "FIn18_Obj", -1, -1, 16 + 40 + 64 + 48 + 18, m_pInPortAttributes + 186);
            FIn19_Obj = new InBitPort(this, "FIn19_Obj", -1, -1, 16 + 40 + 64 + 48 + 19, m_pInPortAttributes + 187);
            FIn20_Obj = new InBitPort(this, "FIn20_Obj", -1, -1, 16 + 40 + 64 + 48 + 20, m_pInPortAttributes + 188);
            FIn21_Obj = new InBitPort(this, "FIn21_Obj", -1, -1, 16 + 40 + 64 + 48 + 21, m_pInPortAttributes + 189);
            FIn22_Obj = new InBitPort(this, "FIn22_Obj", -1, -1, 16 + 40 + 64 + 48 + 22, m_pInPortAttributes + 190);
            FIn23_Obj = new InBitPort(this, "FIn23_Obj", -1, -1, 16 + 40 + 64 + 48 + 23, m_pInPortAttributes + 191);
            FIn24_Obj = new InBitPort(this, "FIn24_Obj", -1, -1, 16 + 40 + 64 + 48 + 24, m_pInPortAttributes + 192);
            FIn25_Obj = new InBitPort(this, "FIn25_Obj", -1, -1, 16 + 40 + 64 + 48 + 25, m_pInPortAttributes + 193);
            FIn26_Obj = new InBitPort(this, "FIn26_Obj", -1, -1, 16 + 40 + 64 + 48 + 26, m_pInPortAttributes + 194);
            FIn27_Obj = new InBitPort(this, "FIn27_Obj", -1, -1, 16 + 40 + 64 + 48 + 27, m_pInPortAttributes + 195);
            FIn28_Obj = new InBitPort(this, "FIn28_Obj", -1, -1, 16 + 40 + 64 + 48 + 28, m_pInPortAttributes + 196);
            FIn29_Obj = new InBitPort(this, "FIn29_Obj", -1, -1, 16 + 40 + 64 + 48 + 29, m_pInPortAttributes + 197);
            FIn30_Obj = new InBitPort(this, "FIn30_Obj", -1, -1, 16 + 40 + 64 + 48 + 30, m_pInPortAttributes + 198);
            FIn31_Obj = new InBitPort(this, "FIn31_Obj", -1, -1, 16 + 40 + 64 + 48 + 31, m_pInPortAttributes + 199);
            FIn32_Obj = new InBitPort(this, "FIn32_Obj", -1, -1, 16 + 40 + 64 + 48 + 32, m_pInPortAttributes + 200);
            FIn33_Obj = new InBitPort(this, "FIn33_Obj", -1, -1, 16 + 40 + 64 + 48 + 33, m_pInPortAttributes + 201);
            FIn34_Obj = new InBitPort(this, "FIn34_Obj", -1, -1, 16 + 40 + 64 + 48 + 34, m_pInPortAttributes + 202);
            FIn35_Obj = new InBitPort(this, "FIn35_Obj", -1, -1, 16 + 40 + 64 + 48 + 35, m_pInPortAttributes + 203);
            FIn36_Obj = new InBitPort(this, "FIn36_Obj", -1, -1, 16 + 40 + 64 + 48 + 36, m_pInPortAttributes + 204);
            FIn37_Obj = new InBitPort(this, "FIn37_Obj", -1, -1, 16 + 40 + 64 + 48 + 37, m_pInPortAttributes + 205);
            FIn38_Obj = new InBitPort(this, "FIn38_Obj", -1, -1, 16 + 40 + 64 + 48 + 38, m_pInPortAttributes + 206);
            FIn39_Obj = new InBitPort(this, "FIn39_Obj", -1, -1, 16 + 40 + 64 + 48 + 39, m_pInPortAttributes + 207);
            FIn40_Obj = new InBitPort(this, "FIn40_Obj", -1, -1, 16 + 40 + 64 + 48 + 40, m_pInPortAttributes + 208);
            FIn41_Obj = new InBitPort(this, "FIn41_Obj", -1, -1, 16 + 40 + 64 + 48 + 41, m_pInPortAttributes + 209);
            FIn42_Obj = new InBitPort(this, "FIn42_Obj", -1, -1, 16 + 40 + 64 + 48 + 42, m_pInPortAttributes + 210);
            FIn43_Obj = new InBitPort(this, "FIn43_Obj", -1, -1, 16 + 40 + 64 + 48 + 43, m_pInPortAttributes + 211);
            FIn44_Obj = new InBitPort(this, "FIn44_Obj", -1, -1, 16 + 40 + 64 + 48 + 44, m_pInPortAttributes + 212);
            FIn45_Obj = new InBitPort(this, "FIn45_Obj", -1, -1, 16 + 40 + 64 + 48 + 45, m_pInPortAttributes + 213);
            FIn46_Obj = new InBitPort(this, "FIn46_Obj", -1, -1, 16 + 40 + 64 + 48 + 46, m_pInPortAttributes + 214);
            FIn47_Obj = new InBitPort(this, "FIn47_Obj", -1, -1, 16 + 40 + 64 + 48 + 47, m_pInPortAttributes + 215);
            FIn48_Obj = new InBitPort(this, "FIn48_Obj", -1, -1, 16 + 40 + 64 + 48 + 48, m_pInPortAttributes + 216);
            FIn49_Obj = new InBitPort(this, "FIn49_Obj", -1, -1, 16 + 40 + 64 + 48 + 49, m_pInPortAttributes + 217);
            FIn50_Obj = new InBitPort(this, "FIn50_Obj", -1, -1, 16 + 40 + 64 + 48 + 50, m_pInPortAttributes + 218);
            FIn51_Obj = new InBitPort(this, "FIn51_Obj", -1, -1, 16 + 40 + 64 + 48 + 51, m_pInPortAttributes + 219);
            FIn52_Obj = new InBitPort(this, "FIn52_Obj", -1, -1, 16 + 40 + 64 + 48 + 52, m_pInPortAttributes + 220);
            FIn53_Obj = new InBitPort(this, "FIn53_Obj", -1, -1, 16 + 40 + 64 + 48 + 53, m_pInPortAttributes + 221);
            FIn54_Obj = new InBitPort(this, "FIn54_Obj", -1, -1, 16 + 40 + 64 + 48 + 54, m_pInPortAttributes + 222);
            FIn55_Obj = new InBitPort(this, "FIn55_Obj", -1, -1, 16 + 40 + 64 + 48 + 55, m_pInPortAttributes + 223);
            FIn56_Obj = new InBitPort(this, "FIn56_Obj", -1, -1, 16 + 40 + 64 + 48 + 56, m_pInPortAttributes + 224);
            FIn57_Obj = new InBitPort(this, "FIn57_Obj", -1, -1, 16 + 40 + 64 + 48 + 57, m_pInPortAttributes + 225);
            FIn58_Obj = new InBitPort(this, "FIn58_Obj", -1, -1, 16 + 40 + 64 + 48 + 58, m_pInPortAttributes + 226);
            FIn59_Obj = new InBitPort(this, "FIn59_Obj", -1, -1, 16 + 40 + 64 + 48 + 59, m_pInPortAttributes + 227);
            FIn60_Obj = new InBitPort(this, "FIn60_Obj", -1, -1, 16 + 40 + 64 + 48 + 60, m_pInPortAttributes + 228);
            FIn61_Obj = new InBitPort(this, "FIn61_Obj", -1, -1, 16 + 40 + 64 + 48 + 61, m_pInPortAttributes + 229);
            FIn62_Obj = new InBitPort(this, "FIn62_Obj", -1, -1, 16 + 40 + 64 + 48 + 62, m_pInPortAttributes + 230);
            FIn63_Obj = new InBitPort(this, "FIn63_Obj", -1, -1, 16 + 40 + 64 + 48 + 63, m_pInPortAttributes + 231);
            FIn64_Obj = new InBitPort(this, "FIn64_Obj", -1, -1, 16 + 40 + 64 + 48 + 64, m_pInPortAttributes + 232);
            FIn65_Obj = new InBitPort(this, "FIn65_Obj", -1, -1, 16 + 40 + 64 + 48 + 65, m_pInPortAttributes + 233);
            FIn66_Obj = new InBitPort(this, "FIn66_Obj", -1, -1, 16 + 40 + 64 + 48 + 66, m_pInPortAttributes + 234);
            FIn67_Obj = new InBitPort(this, "FIn67_Obj", -1, -1, 16 + 40 + 64 + 48 + 67, m_pInPortAttributes + 235);
            FIn68_Obj = new InBitPort(this, "FIn68_Obj", -1, -1, 16 + 40 + 64 + 48 + 68, m_pInPortAttributes + 236);
            FIn69_Obj = new InBitPort(this, "FIn69_Obj", -1, -1, 16 + 40 + 64 + 48 + 69, m_pInPortAttributes + 237);
            FIn70_Obj = new InBitPort(this, "FIn70_Obj", -1, -1, 16 + 40 + 64 + 48 + 70, m_pInPortAttributes + 238);
            // FIn71 takes the highest input index and attribute offset, 239. Offsets 0 through 239
            // are all taken except 54 and 55, so the memory behind m_pInPortAttributes must hold
            // at least 240 entries. Each input added after FIn71 raises that requirement by one
            // entry.
            FIn71_Obj = new InBitPort(this, "FIn71_Obj", -1, -1, 16 + 40 + 64 + 48 + 71, m_pInPortAttributes + 239);

            //输出端口定义（公用输出）

            // SDO...
            SY00_Obj = new OutBitPort(this, "SY00_Obj", 72, -1, 0 + 0, null);
            // The output bit ports, starting with SY00_Obj just above, take null as the last
            // argument where the input ports take an attribute offset, so they use nothing from
            // m_pInPortAttributes. Their fifth-argument numbering starts again at 0: the SY block
            // uses 0 + n for n from 0 to 15. SY00 to SY07 take third arguments 72 through 79, with
            // -1 as the fourth.
            SY01_Obj = new OutBitPort(this, "SY01_Obj", 73, -1, 0 + 1, null);
            SY02_Obj = new OutBitPort(this, "SY02_Obj", 74, -1, 0 + 2, null);
            SY03_Obj = new OutBitPort(this, "SY03_Obj", 75, -1, 0 + 3, null);
            SY04_Obj = new OutBitPort(this, "SY04_Obj", 76, -1, 0 + 4, null);
            SY05_Obj = new OutBitPort(this, "SY05_Obj", 77, -1, 0 + 5, null);
            SY06_Obj = new OutBitPort(this, "SY06_Obj", 78, -1, 0 + 6, null);
            SY07_Obj = new OutBitPort(this, "SY07_Obj", 79, -1, 0 + 7, null);
            // SY08 through SY15 take -1 as the third argument but keep indices 8 to 15, so the Y
            // block still begins at 16.
            SY08_Obj = new OutBitPort(this, "SY08_Obj", -1, -1, 0 + 8, null);
            SY09_Obj = new OutBitPort(this, "SY09_Obj", -1, -1, 0 + 9, null);
            SY10_Obj = new OutBitPort(this, "SY10_Obj", -1, -1, 0 + 10, null);
            SY11_Obj = new OutBitPort(this, "SY11_Obj", -1, -1, 0 + 11, null);
            SY12_Obj = new OutBitPort(this, "SY12_Obj", -1, -1, 0 + 12, null);
            SY13_Obj = new OutBitPort(this, "SY13_Obj", -1, -1, 0 + 13, null);
            SY14_Obj = new OutBitPort(this, "SY14_Obj", -1, -1, 0 + 14, null);
            SY15_Obj = new OutBitPort(this, "SY15_Obj", -1, -1, 0 + 15, null);

            // DO...
            Y00_Obj = new OutBitPort(this, "Y00_Obj", 96, 20, 16 + 0, null);
            // For Yn, the Y block uses index 16 + n, third argument 96 + n and fourth argument 20
            // + n. Worked example: Y10 gets 106, 30 and 16 + 10 = 26. Like the X inputs, every Y
            // port has non-negative third and fourth arguments.
            Y01_Obj = new OutBitPort(this, "Y01_Obj", 97, 21, 16 + 1, null);
            Y02_Obj = new OutBitPort(this, "Y02_Obj", 98, 22, 16 + 2, null);
            Y03_Obj = new OutBitPort(this, "Y03_Obj", 99, 23, 16 + 3, null);
            Y04_Obj = new OutBitPort(this, "Y04_Obj", 100, 24, 16 + 4, null);
            Y05_Obj = new OutBitPort(this, "Y05_Obj", 101, 25, 16 + 5, null);
            Y06_Obj = new OutBitPort(this, "Y06_Obj", 102, 26, 16 + 6, null);
            Y07_Obj = new OutBitPort(this, "Y07_Obj", 103, 27, 16 + 7, null);
            Y08_Obj = new OutBitPort(this, "Y08_Obj", 104, 28, 16 + 8, null);
            Y09_Obj = new OutBitPort(this, "Y09_Obj", 105, 29, 16 + 9, null);
            Y10_Obj = new OutBitPort(this, "Y10_Obj", 106, 30, 16 + 10, null);
            Y11_Obj = new OutBitPort(this, "Y11_Obj", 107, 31, 16 + 11, null);
            Y12_Obj = new OutBitPort(this, "Y12_Obj", 108, 32, 16 + 12, null);
            Y13_Obj = new OutBitPort(this, "Y13_Obj", 109, 33, 16 + 13, null);
            Y14_Obj = new OutBitPort(this, "Y14_Obj", 110, 34, 16 + 14, null);
            Y15_Obj = new OutBitPort(this, "Y15_Obj", 111, 35, 16 + 15, null);
            Y16_Obj = new OutBitPort(this, "Y16_Obj", 112, 36, 16 + 16, null);
            // Y17 ends the Y block at index 33. The axis-card outputs below start at 40, so output
            // indices 34 to 39 are unassigned. On the input side the axis-card block starts at 16
            // + 40 = 56 rather than 40. Worked comparison: Axis5_Alarm_Obj has index 61, while
            // Axis5_Enable_Obj has 45.
            Y17_Obj = new OutBitPort(this, "Y17_Obj", 113, 37, 16 + 17, null);

            //输出端口定义（轴卡输出）
            //轴使能
            Axis0_Enable_Obj = new OutBitPort(this, "Axis0_Enable_Obj", -1, -1, 40 + 0, null);
            // The enable block, starting with Axis0_Enable_Obj just above, gives axis n index 40 +
            // n, 40 through 71. Every axis-card output, including the FOut ports, takes -1 for
            // both the third and fourth arguments, so apart from their names only the index tells
            // them apart.
            Axis1_Enable_Obj = new OutBitPort(this, "Axis1_Enable_Obj", -1, -1, 40 + 1, null);
            Axis2_Enable_Obj = new OutBitPort(this, "Axis2_Enable_Obj", -1, -1, 40 + 2, null);
            Axis3_Enable_Obj = new OutBitPort(this, "Axis3_Enable_Obj", -1, -1, 40 + 3, null);
            Axis4_Enable_Obj = new OutBitPort(this, "Axis4_Enable_Obj", -1, -1, 40 + 4, null);
            Axis5_Enable_Obj = new OutBitPort(this, "Axis5_Enable_Obj", -1, -1, 40 + 5, null);
            Axis6_Enable_Obj = new OutBitPort(this, "Axis6_Enable_Obj", -1, -1, 40 + 6, null);
            Axis7_Enable_Obj = new OutBitPort(this, "Axis7_Enable_Obj", -1, -1, 40 + 7, null);
            Axis8_Enable_Obj = new OutBitPort(this, "Axis8_Enable_Obj", -1, -1, 40 + 8, null);
            Axis9_Enable_Obj = new OutBitPort(this, "Axis9_Enable_Obj", -1, -1, 40 + 9, null);
            Axis10_Enable_Obj = new OutBitPort(this, "Axis10_Enable_Obj", -1, -1, 40 + 10, null);
            Axis11_Enable_Obj = new OutBitPort(this, "Axis11_Enable_Obj", -1, -1, 40 + 11, null);
            Axis12_Enable_Obj = new OutBitPort(this, "Axis12_Enable_Obj", -1, -1, 40 + 12, null);
            Axis13_Enable_Obj = new OutBitPort(this, "Axis13_Enable_Obj", -1, -1, 40 + 13, null);
            Axis14_Enable_Obj = new OutBitPort(this, "Axis14_Enable_Obj", -1, -1, 40 + 14, null);
            Axis15_Enable_Obj = new OutBitPort(this, "Axis15_Enable_Obj", -1, -1, 40 + 15, null);
            Axis16_Enable_Obj = new OutBitPort(this, "Axis16_Enable_Obj", -1, -1, 40 + 16, null);
            Axis17_Enable_Obj = new OutBitPort(this, "Axis17_Enable_Obj", -1, -1, 40 + 17, null);
            Axis18_Enable_Obj = new OutBitPort(this, "Axis18_Enable_Obj", -1, -1, 40 + 18, null);
            Axis19_Enable_Obj = new OutBitPort(this, "Axis19_Enable_Obj", -1, -1, 40 + 19, null);
            Axis20_Enable_Obj = new OutBitPort(this, "Axis20_Enable_Obj", -1, -1, 40 + 20, null);
            Axis21_Enable_Obj = new OutBitPort(this, "Axis21_Enable_Obj", -1, -1, 40 + 21, null);
            Axis22_Enable_Obj = new OutBitPort(this, "Axis22_Enable_Obj", -1, -1, 40 + 22, null);
            Axis23_Enable_Obj = new OutBitPort(this, "Axis23_Enable_Obj", -1, -1, 40 + 23, null);
            Axis24_Enable_Obj = new OutBitPort(this, "Axis24_Enable_Obj", -1, -1, 40 + 24, null);
            Axis25_Enable_Obj = new OutBitPort(this, "Axis25_Enable_Obj", -1, -1, 40 + 25, null);
            Axis26_Enable_Obj = new OutBitPort(this, "Axis26_Enable_Obj", -1, -1, 40 + 26, null);
            Axis27_Enable_Obj = new OutBitPort(this, "Axis27_Enable_Obj", -1, -1, 40 + 27, null);
            Axis28_Enable_Obj = new OutBitPort(this, "Axis28_Enable_Obj", -1, -1, 40 + 28, null);
            Axis29_Enable_Obj = new OutBitPort(this, "Axis29_Enable_Obj", -1, -1, 40 + 29, null);
            Axis30_Enable_Obj = new OutBitPort(this, "Axis30_Enable_Obj", -1, -1, 40 + 30, null);
            Axis31_Enable_Obj = new OutBitPort(this, "Axis31_Enable_Obj", -1, -1, 40 + 31, null);
            

            //轴ON
            Axis0_On_Obj = new OutBitPort(this, "Axis0_On_Obj", -1, -1, 40 + 32 + 0, null);
            // The "on" block follows at 40 + 32 + n, 72 through 103, with the same -1, -1 and null
            // as the enable block.
            Axis1_On_Obj = new OutBitPort(this, "Axis1_On_Obj", -1, -1, 40 + 32 + 1, null);
            Axis2_On_Obj = new OutBitPort(this, "Axis2_On_Obj", -1, -1, 40 + 32 + 2, null);
            Axis3_On_Obj = new OutBitPort(this, "Axis3_On_Obj", -1, -1, 40 + 32 + 3, null);
            Axis4_On_Obj = new OutBitPort(this, "Axis4_On_Obj", -1, -1, 40 + 32 + 4, null);
            Axis5_On_Obj = new OutBitPort(this, "Axis5_On_Obj", -1, -1, 40 + 32 + 5, null);
            Axis6_On_Obj = new OutBitPort(this, "Axis6_On_Obj", -1, -1, 40 + 32 + 6, null);
            Axis7_On_Obj = new OutBitPort(this, "Axis7_On_Obj", -1, -1, 40 + 32 + 7, null);
            Axis8_On_Obj = new OutBitPort(this, "Axis8_On_Obj", -1, -1, 40 + 32 + 8, null);
            Axis9_On_Obj = new OutBitPort(this, "Axis9_On_Obj", -1, -1, 40 + 32 + 9, null);
            Axis10_On_Obj = new OutBitPort(this, "Axis10_On_Obj", -1, -1, 40 + 32 + 10, null);
            Axis11_On_Obj = new OutBitPort(this, "Axis11_On_Obj", -1, -1, 40 + 32 + 11, null);
            Axis12_On_Obj = new OutBitPort(this, "Axis12_On_Obj", -1, -1, 40 + 32 + 12, null);
            Axis13_On_Obj = new OutBitPort(this, "Axis13_On_Obj", -1, -1, 40 + 32 + 13, null);
            Axis14_On_Obj = new OutBitPort(this, "Axis14_On_Obj", -1, -1, 40 + 32 + 14, null);
            Axis15_On_Obj = new OutBitPort(this, "Axis15_On_Obj", -1, -1, 40 + 32 + 15, null);
            Axis16_On_Obj = new OutBitPort(this, "Axis16_On_Obj", -1, -1, 40 + 32 + 16, null);
            Axis17_On_Obj = new OutBitPort(this, "Axis17_On_Obj", -1, -1, 40 + 32 + 17, null);
            Axis18_On_Obj = new OutBitPort(this, "Axis18_On_Obj", -1, -1, 40 + 32 + 18, null);
            Axis19_On_Obj = new OutBitPort(this, "Axis19_On_Obj", -1, -1, 40 + 32 + 19, null);
            Axis20_On_Obj = new OutBitPort(this, "Axis20_On_Obj", -1, -1, 40 + 32 + 20, null);
            Axis21_On_Obj = new OutBitPort(this, "Axis21_On_Obj", -1, -1, 40 + 32 + 21, null);
            Axis22_On_Obj = new OutBitPort(this, "Axis22_On_Obj", -1, -1, 40 + 32 + 22, null);
            Axis23_On_Obj = new OutBitPort(this, "Axis23_On_Obj", -1, -1, 40 + 32 + 23, null);
            Axis24_On_Obj = new OutBitPort(this, "Axis24_On_Obj", -1, -1, 40 + 32 + 24, null);
            Axis25_On_Obj = new OutBitPort(this, "Axis25_On_Obj", -1, -1, 40 + 32 + 25, null);
            Axis26_On_Obj = new OutBitPort(this, "Axis26_On_Obj", -1, -1, 40 + 32 + 26, null);
            Axis27_On_Obj = new OutBitPort(this, "Axis27_On_Obj", -1, -1, 40 + 32 + 27, null);
            Axis28_On_Obj = new OutBitPort(this, "Axis28_On_Obj", -1, -1, 40 + 32 + 28, null);
            Axis29_On_Obj = new OutBitPort(this, "Axis29_On_Obj", -1, -1, 40 + 32 + 29, null);
            Axis30_On_Obj = new OutBitPort(this, "Axis30_On_Obj", -1, -1, 40 + 32 + 30, null);
            Axis31_On_Obj = new OutBitPort(this, "Axis31_On_Obj", -1, -1, 40 + 32 + 31, null);
            

            //轴报警复位
            Axis0_AlarmReset_Obj = new OutBitPort(this, "Axis0_AlarmReset_Obj", -1, -1, 40 + 64 + 0, null);
            // The alarm-reset outputs use 40 + 64 + n, 104 through 135; the 64 counts the 32
            // enable slots and 32 on slots before them.
            Axis1_AlarmReset_Obj = new OutBitPort(this, "Axis1_AlarmReset_Obj", -1, -1, 40 + 64 + 1, null);
            Axis2_AlarmReset_Obj = new OutBitPort(this, "Axis2_AlarmReset_Obj", -1, -1, 40 + 64 + 2, null);
            Axis3_AlarmReset_Obj = new OutBitPort(this, "Axis3_AlarmReset_Obj", -1, -1, 40 + 64 + 3, null);
            Axis4_AlarmReset_Obj = new OutBitPort(this, "Axis4_AlarmReset_Obj", -1, -1, 40 + 64 + 4, null);
            Axis5_AlarmReset_Obj = new OutBitPort(this, "Axis5_AlarmReset_Obj", -1, -1, 40 + 64 + 5, null);
            Axis6_AlarmReset_Obj = new OutBitPort(this, "Axis6_AlarmReset_Obj", -1, -1, 40 + 64 + 6, null);
            Axis7_AlarmReset_Obj = new OutBitPort(this, "Axis7_AlarmReset_Obj", -1, -1, 40 + 64 + 7, null);
            Axis8_AlarmReset_Obj = new OutBitPort(this, "Axis8_AlarmReset_Obj", -1, -1, 40 + 64 + 8, null);
            Axis9_AlarmReset_Obj = new OutBitPort(this, "Axis9_AlarmReset_Obj", -1, -1, 40 + 64 + 9, null);
            Axis10_AlarmReset_Obj = new OutBitPort(this, "Axis10_AlarmReset_Obj", -1, -1, 40 + 64 + 10, null);
            Axis11_AlarmReset_Obj = new OutBitPort(this, "Axis11_AlarmReset_Obj", -1, -1, 40 + 64 + 11, null);
            Axis12_AlarmReset_Obj = new OutBitPort(this, "Axis12_AlarmReset_Obj", -1, -1, 40 + 64 + 12, null);
            Axis13_AlarmReset_Obj = new OutBitPort(this, "Axis13_AlarmReset_Obj", -1, -1, 40 + 64 + 13, null);
            Axis14_AlarmReset_Obj = new OutBitPort(this, "Axis14_AlarmReset_Obj", -1, -1, 40 + 64 + 14, null);
            Axis15_AlarmReset_Obj = new OutBitPort(this, "Axis15_AlarmReset_Obj", -1, -1, 40 + 64 + 15, null);
            Axis16_AlarmReset_Obj = new OutBitPort(this, "Axis16_AlarmReset_Obj", -1, -1, 40 + 64 + 16, null);
            Axis17_AlarmReset_Obj = new OutBitPort(this, "Axis17_AlarmReset_Obj", -1, -1, 40 + 64 + 17, null);
            Axis18_AlarmReset_Obj = new OutBitPort(this, "Axis18_AlarmReset_Obj", -1, -1, 40 + 64 + 18, null);
            Axis19_AlarmReset_Obj = new OutBitPort(this, "Axis19_AlarmReset_Obj", -1, -1, 40 + 64 + 19, null);
            Axis20_AlarmReset_Obj = new OutBitPort(this, "Axis20_AlarmReset_Obj", -1, -1, 40 + 64 + 20, null);
            Axis21_AlarmReset_Obj = new OutBitPort(this, "Axis21_AlarmReset_Obj", -1, -1, 40 + 64 + 21, null);
            Axis22_AlarmReset_Obj = new OutBitPort(this, "Axis22_AlarmReset_Obj", -1, -1, 40 + 64 + 22, null);
            Axis23_AlarmReset_Obj = new OutBitPort(this, "Axis23_AlarmReset_Obj", -1, -1, 40 + 64 + 23, null);
            Axis24_AlarmReset_Obj = new OutBitPort(this, "Axis24_AlarmReset_Obj", -1, -1, 40 + 64 + 24, null);
            Axis25_AlarmReset_Obj = new OutBitPort(this, "Axis25_AlarmReset_Obj", -1, -1, 40 + 64 + 25, null);
            Axis26_AlarmReset_Obj = new OutBitPort(this, "Axis26_AlarmReset_Obj", -1, -1, 40 + 64 + 26, null);
            Axis27_AlarmReset_Obj = new OutBitPort(this, "Axis27_AlarmReset_Obj", -1, -1, 40 + 64 + 27, null);
            Axis28_AlarmReset_Obj = new OutBitPort(this, "Axis28_AlarmReset_Obj", -1, -1, 40 + 64 + 28, null);
            Axis29_AlarmReset_Obj = new OutBitPort(this, "Axis29_AlarmReset_Obj", -1, -1, 40 + 64 + 29, null);
            Axis30_AlarmReset_Obj = new OutBitPort(this, "Axis30_AlarmReset_Obj", -1, -1, 40 + 64 + 30, null);
            Axis31_AlarmReset_Obj = new OutBitPort(this, "Axis31_AlarmReset_Obj", -1, -1, 40 + 64 + 31, null);

          
            //抱闸
            Axis0_HoldEnable_Obj = new OutBitPort(this, "Axis0_HoldEnable_Obj", -1, -1, 40 + 96 + 0, null);
            // The hold-enable outputs use 40 + 96 + n, 136 through 167, after three full 32-slot
            // blocks.
            Axis1_HoldEnable_Obj = new OutBitPort(this, "Axis1_HoldEnable_Obj", -1, -1, 40 + 96 + 1, null);
            Axis2_HoldEnable_Obj = new OutBitPort(this, "Axis2_HoldEnable_Obj", -1, -1, 40 + 96 + 2, null);
            Axis3_HoldEnable_Obj = new OutBitPort(this, "Axis3_HoldEnable_Obj", -1, -1, 40 + 96 + 3, null);
            Axis4_HoldEnable_Obj = new OutBitPort(this, "Axis4_HoldEnable_Obj", -1, -1, 40 + 96 + 4, null);
            Axis5_HoldEnable_Obj = new OutBitPort(this, "Axis5_HoldEnable_Obj", -1, -1, 40 + 96 + 5, null);
            Axis6_HoldEnable_Obj = new OutBitPort(this, "Axis6_HoldEnable_Obj", -1, -1, 40 + 96 + 6, null);
            Axis7_HoldEnable_Obj = new OutBitPort(this, "Axis7_HoldEnable_Obj", -1, -1, 40 + 96 + 7, null);
            Axis8_HoldEnable_Obj = new OutBitPort(this, "Axis8_HoldEnable_Obj", -1, -1, 40 + 96 + 8, null);
            Axis9_HoldEnable_Obj = new OutBitPort(this, "Axis9_HoldEnable_Obj", -1, -1, 40 + 96 + 9, null);
            Axis10_HoldEnable_Obj = new OutBitPort(this, "Axis10_HoldEnable_Obj", -1, -1, 40 + 96 + 10, null);
            Axis11_HoldEnable_Obj = new OutBitPort(this, "Axis11_HoldEnable_Obj", -1, -1, 40 + 96 + 11, null);
            Axis12_HoldEnable_Obj = new OutBitPort(this, "Axis12_HoldEnable_Obj", -1, -1, 40 + 96 + 12, null);
            Axis13_HoldEnable_Obj = new OutBitPort(this, "Axis13_HoldEnable_Obj", -1, -1, 40 + 96 + 13, null);
            Axis14_HoldEnable_Obj = new OutBitPort(this, "Axis14_HoldEnable_Obj", -1, -1, 40 + 96 + 14, null);
            Axis15_HoldEnable_Obj = new OutBitPort(this, "Axis15_HoldEnable_Obj", -1, -1, 40 + 96 + 15, null);
            Axis16_HoldEnable_Obj = new OutBitPort(this, "Axis16_HoldEnable_Obj", -1, -1, 40 + 96 + 16, null);
            Axis17_HoldEnable_Obj = new OutBitPort(this, "Axis17_HoldEnable_Obj", -1, -1, 40 + 96 + 17, null);
            Axis18_HoldEnable_Obj = new OutBitPort(this, "Axis18_HoldEnable_Obj", -1, -1, 40 + 96 + 18, null);
            Axis19_HoldEnable_Obj = new OutBitPort(this, "Axis19_HoldEnable_Obj", -1, -1, 40 + 96 + 19, null);
            Axis20_HoldEnable_Obj = new OutBitPort(this, "Axis20_HoldEnable_Obj", -1, -1, 40 + 96 + 20, null);
            Axis21_HoldEnable_Obj = new OutBitPort(this, "Axis21_HoldEnable_Obj", -1, -1, 40 + 96 + 21, null);
            Axis22_HoldEnable_Obj = new OutBitPort(this, "Axis22_HoldEnable_Obj", -1, -1, 40 + 96 + 22, null);
            Axis23_HoldEnable_Obj = new OutBitPort(this, "Axis23_HoldEnable_Obj", -1, -1, 40 + 96 + 23, null);
            Axis24_HoldEnable_Obj = new OutBitPort(this, "Axis24_HoldEnable_Obj", -1, -1, 40 + 96 + 24, null);
            Axis25_HoldEnable_Obj = new OutBitPort(this, "Axis25_HoldEnable_Obj", -1, -1, 40 + 96 + 25, null);
            Axis26_HoldEnable_Obj = new OutBitPort(this, "Axis26_HoldEnable_Obj", -1, -1, 40 + 96 + 26, null);
            Axis27_HoldEnable_Obj = new OutBitPort(this, "Axis27_HoldEnable_Obj", -1, -1, 40 + 96 + 27, null);
            Axis28_HoldEnable_Obj = new OutBitPort(this, "Axis28_HoldEnable_Obj", -1, -1, 40 + 96 + 28, null);
            Axis29_HoldEnable_Obj = new OutBitPort(this, "Axis29_HoldEnable_Obj", -1, -1, 40 + 96 + 29, null);
            Axis30_HoldEnable_Obj = new OutBitPort(this, "Axis30_HoldEnable_Obj", -1, -1, 40 + 96 + 30, null);
            Axis31_HoldEnable_Obj = new OutBitPort(this, "Axis31_HoldEnable_Obj", -1, -1, 40 + 96 + 31, null);
           
            //FOut
            
            FOut0_Obj = new OutBitPort(this, "FOut0_Obj", -1, -1, 40 + 128 + 0, null);
            // The FOut block uses 40 + 128 + n, so FOut0 is 168 and FOut23 is 191. It holds 24
            // ports rather than the 32 of the blocks before it. Because it is the last bit-port
            // block, it can grow past FOut23 without moving anything already assigned.
            FOut1_Obj = new OutBitPort(this, "FOut1_Obj", -1, -1, 40 + 128 + 1, null);
            FOut2_Obj = new OutBitPort(this, "FOut2_Obj", -1, -1, 40 + 128 + 2, null);
            FOut3_Obj = new OutBitPort(this, "FOut3_Obj", -1, -1, 40 + 128 + 3, null);
            FOut4_Obj = new OutBitPort(this, "FOut4_Obj", -1, -1, 40 + 128 + 4, null);
            FOut5_Obj = new OutBitPort(this, "FOut5_Obj", -1, -1, 40 + 128 + 5, null);
            FOut6_Obj = new OutBitPort(this, "FOut6_Obj", -1, -1, 40 + 128 + 6, null);
            FOut7_Obj = new OutBitPort(this, "FOut7_Obj", -1, -1, 40 + 128 + 7, null);
            FOut8_Obj = new OutBitPort(this, "FOut8_Obj", -1, -1, 40 + 128 + 8, null);
            FOut9_Obj = new OutBitPort(this, "FOut9_Obj", -1, -1, 40 + 128 + 9, null);
            FOut10_Obj = new OutBitPort(this, "FOut10_Obj", -1, -1, 40 + 128 + 10, null);
            FOut11_Obj = new OutBitPort(this, "FOut11_Obj", -1, -1, 40 + 128 + 11, null);
            FOut12_Obj = new OutBitPort(this, "FOut12_Obj", -1, -1, 40 + 128 + 12, null);
            FOut13_Obj = new OutBitPort(this, "FOut13_Obj", -1, -1, 40 + 128 + 13, null);
            FOut14_Obj = new OutBitPort(this, "FOut14_Obj", -1, -1, 40 + 128 + 14, null);
            FOut15_Obj = new OutBitPort(this, "FOut15_Obj", -1, -1, 40 + 128 + 15, null);
            FOut16_Obj = new OutBitPort(this, "FOut16_Obj", -1, -1, 40 + 128 + 16, null);
            FOut17_Obj = new OutBitPort(this, "FOut17_Obj", -1, -1, 40 + 128 + 17, null);
            FOut18_Obj = new OutBitPort(this, "FOut18_Obj", -1, -1, 40 + 128 + 18, null);
            FOut19_Obj = new OutBitPort(this, "FOut19_Obj", -1, -1, 40 + 128 + 19, null);
            FOut20_Obj = new OutBitPort(this, "FOut20_Obj", -1, -1, 40 + 128 + 20, null);
            FOut21_Obj = new OutBitPort(this, "FOut21_Obj", -1, -1, 40 + 128 + 21, null);
            FOut22_Obj = new OutBitPort(this, "FOut22_Obj", -1, -1, 40 + 128 + 22, null);
            // FOut23 ends the output bit ports at index 191. No OutBitPort here has a higher
            // index, and 34 to 39 is the only unused range below it.
            FOut23_Obj = new OutBitPort(this, "FOut23_Obj", -1, -1, 40 + 128 + 23, null);

            //状态输入端口定义
            DrillStatus_Obj = new InAnalogPort(this, "DrillStatus_Obj", 0, 5, 1, false, 0, 0, 0, 255);

            // The analog input ports, starting with DrillStatus_Obj just above, take a third
            // argument that runs from 0 to 7 in order. In the handwheel and capture groups, each
            // port's fourth argument equals the previous port's fourth plus fifth: for example 19
            // + 4 = 23 for Handwheel_Ratio_Obj. DrillStatus_Obj, at 5 with a fifth of 1, has no
            // port at 6 after it. The literal 4294967295 does not fit in int, so C# types it as
            // uint.
            Handwheel_PulseCount_Obj = new InAnalogPort(this, "Handwheel_PulseCount_Obj", 1, 19, 4, false, 0, 0, 0, 4294967295);
            // The ratio and axis-number ports both end with 10, while the other analog inputs with
            // a fifth argument of 1 end with 255. The last argument is set per port, not derived
            // from the fifth.
            Handwheel_Ratio_Obj = new InAnalogPort(this, "Handwheel_Ratio_Obj", 2, 23, 1, false, 0, 0, 0, 10);
            // With Handwheel_AxisNo_Obj at 24, the handwheel group's fourth arguments run 19, 23
            // and 24, following the previous-plus-fifth step.
            Handwheel_AxisNo_Obj = new InAnalogPort(this, "Handwheel_AxisNo_Obj", 3, 24, 1, false, 0, 0, 0, 10);
            
            // The three capture channels repeat that step: fourth arguments 38, 42 and 46, each
            // with a fifth of 4. Every analog input passes false followed by three zeros in the
            // middle arguments.
            Cap_Channel0_Obj = new InAnalogPort(this, "Cap_Channel0_Obj", 4, 38, 4, false, 0, 0, 0, 65535);
            Cap_Channel1_Obj = new InAnalogPort(this, "Cap_Channel1_Obj", 5, 42, 4, false, 0, 0, 0, 65535);
            Cap_Channel2_Obj = new InAnalogPort(this, "Cap_Channel2_Obj", 6, 46, 4, false, 0, 0, 0, 65535);
            // Status_Obj takes third argument 7 and fourth argument 0, the lowest fourth argument
            // of any analog input, even though it is created last. The OutAnalogPort that follows,
            // AVC_Obj, starts its own third argument at 0. It takes two fewer arguments than the
            // InAnalogPort calls.
            Status_Obj = new InAnalogPort(this, "Status_Obj", 7, 0, 1, false, 0, 0, 0, 255);

            //AVC测试
            AVC_Obj = new OutAnalogPort(this, "AVC_Obj", 0, 21, 2, false, 0, 10);

            // The feature modules are built only after every port field is set, so any module
            // constructor that reads a port finds it assigned. Every module takes the controller,
            // and only PortConfig takes anything more. Each one is stored in its field first and
            // then passed to Add, so the field and the added item are the same instance. A new
            // module should follow the same two steps; without Add, the field would be set but the
            // module would not be added.
            DrillTap = new DrillTap(this);
            this.Add(DrillTap);

            // DemarcateCurve follows the same create-then-Add pair. The modules are added in the
            // order written here, DrillTap first and SDO last.
            DemarcateCurve = new DemarcateCurve(this);
            this.Add(DemarcateCurve);

            Follow = new Follow(this);
            this.Add(Follow);

            // HoldTime is a module field. The per-axis HoldState inputs and HoldEnable outputs
            // above are separate port fields and are not passed to it as arguments.
            HoldTime = new HoldTime(this);
            this.Add(HoldTime);

            // The field is spelled LambdaPlc and the type LambdaPLC. They differ only in case, so
            // a search for one spelling misses the other.
            LambdaPlc = new LambdaPLC(this);
            this.Add(LambdaPlc);

            // When Latch's constructor runs, all ports and the five modules before it (DrillTap
            // through LambdaPlc) are already assigned.
            Latch = new Latch(this);
            this.Add(Latch);

            // The field and the type share the name LDFlyCut. The name after new is resolved as
            // the type, which is why the assignment compiles; DrillTap, Follow and the others use
            // the same pattern.
            LDFlyCut = new LDFlyCut(this);
            this.Add(LDFlyCut);

            // PortConfig is the only module built with an extra argument, the literal 220. That
            // value appears nowhere else in this constructor, so changing it here affects only
            // what PortConfig receives.
            PortConfig = new PortConfig(this, 220);
            this.Add(PortConfig);

            // The order of the Add calls is the only ordering among modules in this constructor;
            // SendTotalPulse comes right after PortConfig.
            SendTotalPulse = new SendTotalPulse(this);
            this.Add(SendTotalPulse);

            // FlyCutDiagnosis is created after LDFlyCut, so the LDFlyCut field is already assigned
            // when FlyCutDiagnosis's constructor runs.
            FlyCutDiagnosis = new FlyCutDiagnosis(this);
            this.Add(FlyCutDiagnosis);

            // SDO is the last module created and added, after which the constructor returns. The
            // "// SDO..." label above the SY output ports is only a comment; nothing in the code
            // links it to this module.
            SDO = new SDO(this);
            this.Add(SDO);
        }
    }
}
