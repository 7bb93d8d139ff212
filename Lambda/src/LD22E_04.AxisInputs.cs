
namespace Bravevia.MotionControl
{
    /// <summary>定义LD22E-04控制卡[32轴加工]</summary>
    public partial class LD22E_04 : Controller
    {
        #region 其他输入IO

        /// <summary>轴零位-地址</summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis27_Zero_Obj { get; private set; }
        /// <summary>轴零位</summary>
        public bool Axis27_Zero { get { return ((BitPort)Axis27_Zero_Obj).Value; } private set { } }
        /// <summary>轴零位-地址</summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis28_Zero_Obj { get; private set; }
        /// <summary>轴零位</summary>
        public bool Axis28_Zero { get { return ((BitPort)Axis28_Zero_Obj).Value; } private set { } }
        /// <summary>轴零位-地址</summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis29_Zero_Obj { get; private set; }
        /// <summary>轴零位</summary>
        public bool Axis29_Zero { get { return ((BitPort)Axis29_Zero_Obj).Value; } private set { } }
        /// <summary>轴零位-地址</summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis30_Zero_Obj { get; private set; }
        /// <summary>轴零位</summary>
        public bool Axis30_Zero { get { return ((BitPort)Axis30_Zero_Obj).Value; } private set { } }
        /// <summary>轴零位-地址</summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis31_Zero_Obj { get; private set; }
        /// <summary>轴零位</summary>
        public bool Axis31_Zero { get { return ((BitPort)Axis31_Zero_Obj).Value; } private set { } }
        #region  手轮输入
        /// <summary>手轮倍率0,x1</summary>
        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Ratio0_Obj { get; private set; }
        /// <summary>手轮倍率0,x1</summary>
        public bool Handwheel_Ratio0 { get { return ((BitPort)Handwheel_Ratio0_Obj).Value; } private set { } }
        /// <summary>手轮倍率1,x2</summary>
        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Ratio1_Obj { get; private set; }
        /// <summary>手轮倍率1,x2</summary>
        public bool Handwheel_Ratio1 { get { return ((BitPort)Handwheel_Ratio1_Obj).Value; } private set { } }
        /// <summary>手轮倍率2,x10</summary>
        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Ratio2_Obj { get; private set; }
        /// <summary>手轮倍率2,x10</summary>
        public bool Handwheel_Ratio2 { get { return ((BitPort)Handwheel_Ratio2_Obj).Value; } private set { } }
        /// <summary>手轮倍率3,x50</summary>
        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Ratio3_Obj { get; private set; }
        /// <summary>手轮倍率3,x50</summary>
        public bool Handwheel_Ratio3 { get { return ((BitPort)Handwheel_Ratio3_Obj).Value; } private set { } }
        /// <summary>手轮倍率4,x100</summary>
        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Ratio4_Obj { get; private set; }
        /// <summary>手轮倍率4,x100</summary>
        public bool Handwheel_Ratio4 { get { return ((BitPort)Handwheel_Ratio4_Obj).Value; } private set { } }
        /// <summary>手轮倍率5,x300</summary>
        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Ratio5_Obj { get; private set; }
        /// <summary>手轮倍率5,x300</summary>
        public bool Handwheel_Ratio5 { get { return ((BitPort)Handwheel_Ratio5_Obj).Value; } private set { } }
        /// <summary>手轮倍率6,x500</summary>
        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Ratio6_Obj { get; private set; }
        /// <summary>手轮倍率6,x500</summary>
        public bool Handwheel_Ratio6 { get { return ((BitPort)Handwheel_Ratio6_Obj).Value; } private set { } }
        /// <summary>手轮倍率7,x1000</summary>
        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Ratio7_Obj { get; private set; }
        /// <summary>手轮倍率7,x1000</summary>
        public bool Handwheel_Ratio7 { get { return ((BitPort)Handwheel_Ratio7_Obj).Value; } private set { } }
        /// <summary>轴选0,X</summary>
        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Axis0_Obj { get; private set; }
        /// <summary>轴选0,X</summary>
        public bool Handwheel_Axis0 { get { return ((BitPort)Handwheel_Axis0_Obj).Value; } private set { } }
        /// <summary>轴选1,Y</summary>
        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Axis1_Obj { get; private set; }
        /// <summary>轴选1,Y</summary>
        public bool Handwheel_Axis1 { get { return ((BitPort)Handwheel_Axis1_Obj).Value; } private set { } }
        /// <summary>轴选2,Z</summary>
        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Axis2_Obj { get; private set; }
        /// <summary>轴选2,Z</summary>
        public bool Handwheel_Axis2 { get { return ((BitPort)Handwheel_Axis2_Obj).Value; } private set { } }
        /// <summary>轴选3,A</summary>
        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Axis3_Obj { get; private set; }
        /// <summary>轴选3,A</summary>
        public bool Handwheel_Axis3 { get { return ((BitPort)Handwheel_Axis3_Obj).Value; } private set { } }
        /// <summary>轴选4,B</summary>
        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Axis4_Obj { get; private set; }
        /// <summary>轴选4,B</summary>
        public bool Handwheel_Axis4 { get { return ((BitPort)Handwheel_Axis4_Obj).Value; } private set { } }
        /// <summary>轴选5,C</summary>
        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Axis5_Obj { get; private set; }
        /// <summary>轴选5,C</summary>
        public bool Handwheel_Axis5 { get { return ((BitPort)Handwheel_Axis5_Obj).Value; } private set { } }
        /// <summary>轴选6,D</summary>
        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Axis6_Obj { get; private set; }
        /// <summary>轴选6,D</summary>
        public bool Handwheel_Axis6 { get { return ((BitPort)Handwheel_Axis6_Obj).Value; } private set { } }
        /// <summary>轴选7,E</summary>
        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Axis7_Obj { get; private set; }
        /// <summary>轴选7,E</summary>
        public bool Handwheel_Axis7 { get { return ((BitPort)Handwheel_Axis7_Obj).Value; } private set { } }
        #endregion
        #endregion

        #region 其他输出IO
        /// <summary>轴0 保持信号</summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis0_HoldState_Obj { get; private set; }
        /// <summary>轴0 保持信号</summary>
        public bool Axis0_HoldState { get { return ((BitPort)Axis0_HoldState_Obj).Value; } private set { } }
        /// <summary>轴1 保持信号</summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis1_HoldState_Obj { get; private set; }
        /// <summary>轴1 保持信号</summary>
        public bool Axis1_HoldState { get { return ((BitPort)Axis1_HoldState_Obj).Value; } private set { } }
        /// <summary>轴2 保持信号</summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis2_HoldState_Obj { get; private set; }
        /// <summary>轴2 保持信号</summary>
        public bool Axis2_HoldState { get { return ((BitPort)Axis2_HoldState_Obj).Value; } private set { } }
        /// <summary>轴3 保持信号</summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis3_HoldState_Obj { get; private set; }
        /// <summary>轴3 保持信号</summary>
        public bool Axis3_HoldState { get { return ((BitPort)Axis3_HoldState_Obj).Value; } private set { } }
        /// <summary>轴4 保持信号</summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis4_HoldState_Obj { get; private set; }
        /// <summary>轴4 保持信号</summary>
        public bool Axis4_HoldState { get { return ((BitPort)Axis4_HoldState_Obj).Value; } private set { } }
        /// <summary>轴5 保持信号</summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis5_HoldState_Obj { get; private set; }
        /// <summary>轴5 保持信号</summary>
        public bool Axis5_HoldState { get { return ((BitPort)Axis5_HoldState_Obj).Value; } private set { } }
        /// <summary>轴6 保持信号</summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis6_HoldState_Obj { get; private set; }
        /// <summary>轴6 保持信号</summary>
        public bool Axis6_HoldState { get { return ((BitPort)Axis6_HoldState_Obj).Value; } private set { } }
        /// <summary>轴7 保持信号</summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis7_HoldState_Obj { get; private set; }
        /// <summary>轴7 保持信号</summary>
        public bool Axis7_HoldState { get { return ((BitPort)Axis7_HoldState_Obj).Value; } private set { } }
        /// <summary>轴8 保持信号</summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis8_HoldState_Obj { get; private set; }
        /// <summary>轴8 保持信号</summary>
        public bool Axis8_HoldState { get { return ((BitPort)Axis8_HoldState_Obj).Value; } private set { } }
        /// <summary>轴9 保持信号</summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis9_HoldState_Obj { get; private set; }
        /// <summary>轴9 保持信号</summary>
        public bool Axis9_HoldState { get { return ((BitPort)Axis9_HoldState_Obj).Value; } private set { } }
        /// <summary>轴10 保持信号</summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis10_HoldState_Obj { get; private set; }
        /// <summary>轴10 保持信号</summary>
        public bool Axis10_HoldState { get { return ((BitPort)Axis10_HoldState_Obj).Value; } private set { } }
        /// <summary>轴11 保持信号</summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis11_HoldState_Obj { get; private set; }
        /// <summary>轴11 保持信号</summary>
        public bool Axis11_HoldState { get { return ((BitPort)Axis11_HoldState_Obj).Value; } private set { } }
        /// <summary>轴12 保持信号</summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis12_HoldState_Obj { get; private set; }
        /// <summary>轴12 保持信号</summary>
        public bool Axis12_HoldState { get { return ((BitPort)Axis12_HoldState_Obj).Value; } private set { } }
        /// <summary>轴13 保持信号</summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis13_HoldState_Obj { get; private set; }
        /// <summary>轴13 保持信号</summary>
        public bool Axis13_HoldState { get { return ((BitPort)Axis13_HoldState_Obj).Value; } private set { } }
        /// <summary>轴14 保持信号</summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis14_HoldState_Obj { get; private set; }
        /// <summary>轴14 保持信号</summary>
        public bool Axis14_HoldState { get { return ((BitPort)Axis14_HoldState_Obj).Value; } private set { } }
        /// <summary>轴15 保持信号</summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis15_HoldState_Obj { get; private set; }
        /// <summary>轴15 保持信号</summary>
        public bool Axis15_HoldState { get { return ((BitPort)Axis15_HoldState_Obj).Value; } private set { } }
        /// <summary>轴16 保持信号</summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis16_HoldState_Obj { get; private set; }
        /// <summary>轴16 保持信号</summary>
        public bool Axis16_HoldState { get { return ((BitPort)Axis16_HoldState_Obj).Value; } private set { } }
        /// <summary>轴17 保持信号</summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis17_HoldState_Obj { get; private set; }
        /// <summary>轴17 保持信号</summary>
        public bool Axis17_HoldState { get { return ((BitPort)Axis17_HoldState_Obj).Value; } private set { } }
        /// <summary>轴18 保持信号</summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis18_HoldState_Obj { get; private set; }
        /// <summary>轴18 保持信号</summary>
        public bool Axis18_HoldState { get { return ((BitPort)Axis18_HoldState_Obj).Value; } private set { } }
        /// <summary>轴19 保持信号</summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis19_HoldState_Obj { get; private set; }
        /// <summary>轴19 保持信号</summary>
        public bool Axis19_HoldState { get { return ((BitPort)Axis19_HoldState_Obj).Value; } private set { } }
        /// <summary>轴20 保持信号</summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis20_HoldState_Obj { get; private set; }
        /// <summary>轴20 保持信号</summary>
        public bool Axis20_HoldState { get { return ((BitPort)Axis20_HoldState_Obj).Value; } private set { } }
        /// <summary>轴21 保持信号</summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis21_HoldState_Obj { get; private set; }
        /// <summary>轴21 保持信号</summary>
        public bool Axis21_HoldState { get { return ((BitPort)Axis21_HoldState_Obj).Value; } private set { } }
        /// <summary>轴22 保持信号</summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis22_HoldState_Obj { get; private set; }
        /// <summary>轴22 保持信号</summary>
        public bool Axis22_HoldState { get { return ((BitPort)Axis22_HoldState_Obj).Value; } private set { } }
        /// <summary>轴23 保持信号</summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis23_HoldState_Obj { get; private set; }
        /// <summary>轴23 保持信号</summary>
        public bool Axis23_HoldState { get { return ((BitPort)Axis23_HoldState_Obj).Value; } private set { } }
        /// <summary>轴24 保持信号</summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis24_HoldState_Obj { get; private set; }
        /// <summary>轴24 保持信号</summary>
        public bool Axis24_HoldState { get { return ((BitPort)Axis24_HoldState_Obj).Value; } private set { } }
        /// <summary>轴25 保持信号</summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis25_HoldState_Obj { get; private set; }
        /// <summary>轴25 保持信号</summary>
        public bool Axis25_HoldState { get { return ((BitPort)Axis25_HoldState_Obj).Value; } private set { } }
        /// <summary>轴26 保持信号</summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis26_HoldState_Obj { get; private set; }
        /// <summary>轴26 保持信号</summary>
        public bool Axis26_HoldState { get { return ((BitPort)Axis26_HoldState_Obj).Value; } private set { } }
        /// <summary>轴27 保持信号</summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis27_HoldState_Obj { get; private set; }
        /// <summary>轴27 保持信号</summary>
        public bool Axis27_HoldState { get { return ((BitPort)Axis27_HoldState_Obj).Value; } private set { } }
        /// <summary>轴28 保持信号</summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis28_HoldState_Obj { get; private set; }
        /// <summary>轴28 保持信号</summary>
        public bool Axis28_HoldState { get { return ((BitPort)Axis28_HoldState_Obj).Value; } private set { } }
        /// <summary>轴29 保持信号</summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis29_HoldState_Obj { get; private set; }
        /// <summary>轴29 保持信号</summary>
        public bool Axis29_HoldState { get { return ((BitPort)Axis29_HoldState_Obj).Value; } private set { } }
        /// <summary>轴30 保持信号</summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis30_HoldState_Obj { get; private set; }
        /// <summary>轴30 保持信号</summary>
        public bool Axis30_HoldState { get { return ((BitPort)Axis30_HoldState_Obj).Value; } private set { } }
        /// <summary>轴31 保持信号</summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis31_HoldState_Obj { get; private set; }
        /// <summary>轴31 保持信号</summary>
        public bool Axis31_HoldState { get { return ((BitPort)Axis31_HoldState_Obj).Value; } private set { } }
        /// <summary>信号地址-0</summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn0_Obj { get; private set; }
        /// <summary>信号状态-0</summary>
        public bool FIn0 { get { return ((BitPort)FIn0_Obj).Value; } private set { } }
        /// <summary>信号地址-1</summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn1_Obj { get; private set; }
        /// <summary>信号状态-1</summary>
        public bool FIn1 { get { return ((BitPort)FIn1_Obj).Value; } private set { } }
        /// <summary>信号地址-2</summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn2_Obj { get; private set; }
        /// <summary>信号状态-2</summary>
        public bool FIn2 { get { return ((BitPort)FIn2_Obj).Value; } private set { } }
        /// <summary>信号地址-3</summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn3_Obj { get; private set; }
        /// <summary>信号状态-3</summary>
        public bool FIn3 { get { return ((BitPort)FIn3_Obj).Value; } private set { } }
        /// <summary>信号地址-4</summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn4_Obj { get; private set; }
        /// <summary>信号状态-4</summary>
        public bool FIn4 { get { return ((BitPort)FIn4_Obj).Value; } private set { } }
        /// <summary>信号地址-5</summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn5_Obj { get; private set; }
        /// <summary>信号状态-5</summary>
        public bool FIn5 { get { return ((BitPort)FIn5_Obj).Value; } private set { } }
        /// <summary>信号地址-6</summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn6_Obj { get; private set; }
        /// <summary>信号状态-6</summary>
        public bool FIn6 { get { return ((BitPort)FIn6_Obj).Value; } private set { } }
        /// <summary>信号地址-7</summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn7_Obj { get; private set; }
        /// <summary>信号状态-7</summary>
        public bool FIn7 { get { return ((BitPort)FIn7_Obj).Value; } private set { } }
        /// <summary>信号地址-8</summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn8_Obj { get; private set; }
        /// <summary>信号状态-8</summary>
        public bool FIn8 { get { return ((BitPort)FIn8_Obj).Value; } private set { } }
        /// <summary>信号地址-9</summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn9_Obj { get; private set; }
        /// <summary>信号状态-9</summary>
        public bool FIn9 { get { return ((BitPort)FIn9_Obj).Value; } private set { } }
        /// <summary>信号地址-10</summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn10_Obj { get; private set; }
        /// <summary>信号状态-10</summary>
        public bool FIn10 { get { return ((BitPort)FIn10_Obj).Value; } private set { } }
        /// <summary>信号地址-11</summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn11_Obj { get; private set; }
        /// <summary>信号状态-11</summary>
        public bool FIn11 { get { return ((BitPort)FIn11_Obj).Value; } private set { } }
        /// <summary>信号地址-12</summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn12_Obj { get; private set; }
        /// <summary>信号状态-12</summary>
        public bool FIn12 { get { return ((BitPort)FIn12_Obj).Value; } private set { } }
        /// <summary>信号地址-13</summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn13_Obj { get; private set; }
        /// <summary>信号状态-13</summary>
        public bool FIn13 { get { return ((BitPort)FIn13_Obj).Value; } private set { } }
        /// <summary>信号地址-14</summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn14_Obj { get; private set; }
        /// <summary>信号状态-14</summary>
        public bool FIn14 { get { return ((BitPort)FIn14_Obj).Value; } private set { } }
        /// <summary>信号地址-15</summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn15_Obj { get; private set; }
        /// <summary>信号状态-15</summary>
        public bool FIn15 { get { return ((BitPort)FIn15_Obj).Value; } private set { } }
        /// <summary>信号地址-16</summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn16_Obj { get; private set; }
        /// <summary>信号状态-16</summary>
        public bool FIn16 { get { return ((BitPort)FIn16_Obj).Value; } private set { } }
        /// <summary>信号地址-17</summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn17_Obj { get; private set; }
        /// <summary>信号状态-17</summary>
        public bool FIn17 { get { return ((BitPort)FIn17_Obj).Value; } private set { } }
        /// <summary>信号地址-18</summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn18_Obj { get; private set; }
        /// <summary>信号状态-18</summary>
        public bool FIn18 { get { return ((BitPort)FIn18_Obj).Value; } private set { } }
        /// <summary>信号地址-19</summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn19_Obj { get; private set; }
        /// <summary>信号状态-19</summary>
        public bool FIn19 { get { return ((BitPort)FIn19_Obj).Value; } private set { } }
        /// <summary>信号地址-20</summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn20_Obj { get; private set; }
        /// <summary>信号状态-20</summary>
        public bool FIn20 { get { return ((BitPort)FIn20_Obj).Value; } private set { } }
        /// <summary>信号地址-21</summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn21_Obj { get; private set; }
        /// <summary>信号状态-21</summary>
        public bool FIn21 { get { return ((BitPort)FIn21_Obj).Value; } private set { } }
        /// <summary>信号地址-22</summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn22_Obj { get; private set; }
        /// <summary>信号状态-22</summary>
        public bool FIn22 { get { return ((BitPort)FIn22_Obj).Value; } private set { } }
        /// <summary>信号地址-23</summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn23_Obj { get; private set; }
        /// <summary>信号状态-23</summary>
        public bool FIn23 { get { return ((BitPort)FIn23_Obj).Value; } private set { } }
        /// <summary>信号地址-24</summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn24_Obj { get; private set; }
        /// <summary>信号状态-24</summary>
        public bool FIn24 { get { return ((BitPort)FIn24_Obj).Value; } private set { } }
        /// <summary>信号地址-25</summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn25_Obj { get; private set; }
        /// <summary>信号状态-25</summary>
        public bool FIn25 { get { return ((BitPort)FIn25_Obj).Value; } private set { } }
        /// <summary>信号地址-26</summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn26_Obj { get; private set; }
        /// <summary>信号状态-26</summary>
        public bool FIn26 { get { return ((BitPort)FIn26_Obj).Value; } private set { } }
        /// <summary>信号地址-27</summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn27_Obj { get; private set; }
        /// <summary>信号状态-27</summary>
        public bool FIn27 { get { return ((BitPort)FIn27_Obj).Value; } private set { } }
        /// <summary>信号地址-28</summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn28_Obj { get; private set; }
        /// <summary>信号状态-28</summary>
        public bool FIn28 { get { return ((BitPort)FIn28_Obj).Value; } private set { } }
        /// <summary>信号地址-29</summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn29_Obj { get; private set; }
        /// <summary>信号状态-29</summary>
        public bool FIn29 { get { return ((BitPort)FIn29_Obj).Value; } private set { } }
        /// <summary>信号地址-30</summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn30_Obj { get; private set; }
        /// <summary>信号状态-30</summary>
        public bool FIn30 { get { return ((BitPort)FIn30_Obj).Value; } private set { } }
        /// <summary>信号地址-31</summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn31_Obj { get; private set; }
        /// <summary>信号状态-31</summary>
        public bool FIn31 { get { return ((BitPort)FIn31_Obj).Value; } private set { } }
        /// <summary>信号地址-32</summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn32_Obj { get; private set; }
        /// <summary>信号状态-32</summary>
        public bool FIn32 { get { return ((BitPort)FIn32_Obj).Value; } private set { } }
        /// <summary>信号地址-33</summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn33_Obj { get; private set; }
        /// <summary>信号状态-33</summary>
        public bool FIn33 { get { return ((BitPort)FIn33_Obj).Value; } private set { } }
        /// <summary>信号地址-34</summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn34_Obj { get; private set; }
        /// <summary>信号状态-34</summary>
        public bool FIn34 { get { return ((BitPort)FIn34_Obj).Value; } private set { } }
        /// <summary>信号地址-35</summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn35_Obj { get; private set; }
        /// <summary>信号状态-35</summary>
        public bool FIn35 { get { return ((BitPort)FIn35_Obj).Value; } private set { } }
        /// <summary>信号地址-36</summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn36_Obj { get; private set; }
        /// <summary>信号状态-36</summary>
        public bool FIn36 { get { return ((BitPort)FIn36_Obj).Value; } private set { } }
        /// <summary>信号地址-37</summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn37_Obj { get; private set; }
        /// <summary>信号状态-37</summary>
        public bool FIn37 { get { return ((BitPort)FIn37_Obj).Value; } private set { } }
        /// <summary>信号地址-38</summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn38_Obj { get; private set; }
        /// <summary>信号状态-38</summary>
        public bool FIn38 { get { return ((BitPort)FIn38_Obj).Value; } private set { } }
        /// <summary>信号地址-39</summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn39_Obj { get; private set; }
        /// <summary>信号状态-39</summary>
        public bool FIn39 { get { return ((BitPort)FIn39_Obj).Value; } private set { } }
        /// <summary>信号地址-40</summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn40_Obj { get; private set; }
        /// <summary>信号状态-40</summary>
        public bool FIn40 { get { return ((BitPort)FIn40_Obj).Value; } private set { } }
        /// <summary>信号地址-41</summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn41_Obj { get; private set; }
        /// <summary>信号状态-41</summary>
        public bool FIn41 { get { return ((BitPort)FIn41_Obj).Value; } private set { } }
        /// <summary>信号地址-42</summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn42_Obj { get; private set; }
        /// <summary>信号状态-42</summary>
        public bool FIn42 { get { return ((BitPort)FIn42_Obj).Value; } private set { } }
        /// <summary>信号地址-43</summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn43_Obj { get; private set; }
        /// <summary>信号状态-43</summary>
        public bool FIn43 { get { return ((BitPort)FIn43_Obj).Value; } private set { } }
        /// <summary>信号地址-44</summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn44_Obj { get; private set; }
        /// <summary>信号状态-44</summary>
        public bool FIn44 { get { return ((BitPort)FIn44_Obj).Value; } private set { } }
        /// <summary>信号地址-45</summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn45_Obj { get; private set; }
        /// <summary>信号状态-45</summary>
        public bool FIn45 { get { return ((BitPort)FIn45_Obj).Value; } private set { } }
        /// <summary>信号地址-46</summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn46_Obj { get; private set; }
        /// <summary>信号状态-46</summary>
        public bool FIn46 { get { return ((BitPort)FIn46_Obj).Value; } private set { } }
        /// <summary>信号地址-47</summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn47_Obj { get; private set; }
        /// <summary>信号状态-47</summary>
        public bool FIn47 { get { return ((BitPort)FIn47_Obj).Value; } private set { } }
        /// <summary>信号地址-48</summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn48_Obj { get; private set; }
        /// <summary>信号状态-48</summary>
        public bool FIn48 { get { return ((BitPort)FIn48_Obj).Value; } private set { } }
        /// <summary>信号地址-49</summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn49_Obj { get; private set; }
        /// <summary>信号状态-49</summary>
        public bool FIn49 { get { return ((BitPort)FIn49_Obj).Value; } private set { } }
        /// <summary>信号地址-50</summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn50_Obj { get; private set; }
        /// <summary>信号状态-50</summary>
        public bool FIn50 { get { return ((BitPort)FIn50_Obj).Value; } private set { } }
        /// <summary>信号地址-51</summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn51_Obj { get; private set; }
        /// <summary>信号状态-51</summary>
        public bool FIn51 { get { return ((BitPort)FIn51_Obj).Value; } private set { } }
        /// <summary>信号地址-52</summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn52_Obj { get; private set; }
        /// <summary>信号状态-52</summary>
        public bool FIn52 { get { return ((BitPort)FIn52_Obj).Value; } private set { } }
        /// <summary>信号地址-53</summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn53_Obj { get; private set; }
        /// <summary>信号状态-53</summary>
        public bool FIn53 { get { return ((BitPort)FIn53_Obj).Value; } private set { } }
        /// <summary>信号地址-54</summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn54_Obj { get; private set; }
        /// <summary>信号状态-54</summary>
        public bool FIn54 { get { return ((BitPort)FIn54_Obj).Value; } private set { } }
        /// <summary>信号地址-55</summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn55_Obj { get; private set; }
        /// <summary>信号状态-55</summary>
        public bool FIn55 { get { return ((BitPort)FIn55_Obj).Value; } private set { } }
        /// <summary>信号地址-56</summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn56_Obj { get; private set; }
        /// <summary>信号状态-56</summary>
        public bool FIn56 { get { return ((BitPort)FIn56_Obj).Value; } private set { } }
        /// <summary>信号地址-57</summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn57_Obj { get; private set; }
        /// <summary>信号状态-57</summary>
        public bool FIn57 { get { return ((BitPort)FIn57_Obj).Value; } private set { } }
        /// <summary>信号地址-58</summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn58_Obj { get; private set; }
        /// <summary>信号状态-58</summary>
        public bool FIn58 { get { return ((BitPort)FIn58_Obj).Value; } private set { } }
        /// <summary>信号地址-59</summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn59_Obj { get; private set; }
        /// <summary>信号状态-59</summary>
        public bool FIn59 { get { return ((BitPort)FIn59_Obj).Value; } private set { } }
        /// <summary>信号地址-60</summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn60_Obj { get; private set; }
        /// <summary>信号状态-60</summary>
        public bool FIn60 { get { return ((BitPort)FIn60_Obj).Value; } private set { } }
        /// <summary>信号地址-61</summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn61_Obj { get; private set; }
        /// <summary>信号状态-61</summary>
        public bool FIn61 { get { return ((BitPort)FIn61_Obj).Value; } private set { } }
        #endregion
    }
}
