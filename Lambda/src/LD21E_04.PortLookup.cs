/*
 * Resolves this controller's IO ports by name through reflection and declares the ports themselves
 * as pairs of properties. Each port is an InBitPort property whose name ends in "_Obj", plus a
 * bool property with the bare name whose getter reads that object's Value. GetPortOffset first
 * checks that the bare name is a property of the runtime type, then, for names starting with X or
 * Y, looks up name + "_Obj" in the PortOffset table. GetBitPort adds the "_Obj" suffix and returns
 * that object, while SetPortEmulate expects the full "_Obj" name and writes the object's Emulate
 * value. All three resolve names by exact, case-sensitive matching, and an unknown name gives -1
 * or an exception.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
namespace Bravevia.MotionControl
{
    public partial class LD21E_04 : Controller
    {
        /// <summary>
        /// 获取IO在控制器上的起始偏移量
        /// </summary>
        /// <param name="portName">IO名称</param>
        /// <returns>IO在控制器上的起始偏移量</returns>
        public override int GetPortOffset(string portName)
        {
            // Type.GetProperty matches public properties by exact, case-sensitive name, so "x00"
            // or any name not declared returns -1 here. A null portName is not caught, and
            // GetProperty throws ArgumentNullException. GetType() returns the runtime type, so
            // properties declared on a derived class also pass this check.
            if (GetType().GetProperty(portName) == null)
            {
                return -1;
            }
            // Only names beginning with an uppercase X or Y reach the table lookup. The SX ports
            // exist as properties but begin with S, and the AxisN_Alarm and AxisN_Zero ports begin
            // with A, so they all fall through to -1 even though the reflection check passed.
            // StartsWith(string) with no comparison argument uses the current culture's rules.
            if (portName.StartsWith("X") || portName.StartsWith("Y"))
            {
                // The table is keyed by the object property's name, not the bare bool name: for
                // "X05" the key looked up is "X05_Obj". Passing "X05_Obj" as portName would also
                // pass the reflection check, but the key looked up would then be "X05_Obj_Obj".
                string portGroup = portName + "_Obj";
                // ContainsKey before the indexer avoids a KeyNotFoundException. An X or Y port
                // with no entry in the table returns -1 just like an unknown name, so the result
                // alone cannot tell these two cases apart.
                if (PortOffset.ContainsKey(portGroup))
                {
                    return PortOffset[portGroup];
                }
            }

            // -1 is the one result for every failure path, so callers must test for it before
            // using the value as an offset.
            return -1;
        }

        /// <summary>
        /// Backing field for PortPrefixBases. It stays null until the getter first runs, and being
        /// static it is shared by every LD21E_04 instance.
        /// </summary>
        static Dictionary<string, int> portPrefixBases;
        /// <summary>
        /// The getter builds the map on first access and returns that same instance on every later
        /// call, so any change a caller makes to the dictionary is seen by all later callers.
        /// </summary>
        private static Dictionary<string, int> PortPrefixBases
        {
            get
            {
                if (portPrefixBases == null)
                {
                    portPrefixBases = new Dictionary<string, int>();
                    // Both prefixes map to the same number, 16. A prefix with no entry, such as
                    // "SX", throws KeyNotFoundException through the indexer. Dictionary.Add throws
                    // on a duplicate key, so these two adds run only inside the null check.
                    portPrefixBases.Add("X", 16);
                    portPrefixBases.Add("Y", 16);
                }
                return portPrefixBases;
            }
        }

        /// <summary>
        /// 设置IO仿真
        /// </summary>
        /// <param name="port">IO名称</param>
        /// <param name="emulate">仿真的IO状态</param>
        public override void SetPortEmulate(string port, EMULATE_STATE emulate)
        {
            try
            {
                // port must name a property whose value is a BitPort, such as "X05_Obj". The bare
                // name "X05" resolves to the bool property, and casting its boxed bool to BitPort
                // throws InvalidCastException. An unknown name makes GetProperty return null, so
                // GetValue throws NullReferenceException. An _Obj property not yet assigned casts
                // to null and fails at the Emulate write. All three failures reach the catch
                // below.
                BitPort p = (BitPort)GetType().GetProperty(port).GetValue(this, null);
                // NONE is the only state that clears emulation. Every other state sets a
                // forced value.
                if (EMULATE_STATE.NONE == emulate)
                {
                    // Emulate accepts both null and a bool, so NONE (null) and OFF (false) are two
                    // separate results of this method, not the same one.
                    p.Emulate = null;
                }
                else
                {
                    // Only ON gives true. OFF, and any other value besides
                    // NONE, gives false.
                    p.Emulate = (EMULATE_STATE.ON == emulate);
                }
            }
            catch (Exception ex)
            {
                // Any failure, whatever its type, comes out as a plain Exception whose message is
                // the port name followed by the original message. It is created without an inner
                // exception, so callers cannot catch by the original exception type.
                throw new Exception("设置" + port + "失败，" + ex.Message);
            }
        }

        /// <summary>
        /// Takes the bare port name and adds "_Obj" itself, unlike SetPortEmulate, which expects
        /// the suffix to be present already. For "Axis3_Alarm" it reads Axis3_Alarm_Obj and returns
        /// that InBitPort cast to BitPort.
        /// </summary>
        public override BitPort GetBitPort(string port)
        {
            try
            {
                // An unknown name makes GetProperty return null and GetValue throw
                // NullReferenceException. A port whose _Obj property has not been assigned returns
                // null without throwing, because casting null to a reference type succeeds.
                return (BitPort)GetType().GetProperty(port+"_Obj").GetValue(this, null);
            }
            catch (Exception ex)
            {
                // Same wrapping as in SetPortEmulate. The message text is also the same, so a
                // caller reading it cannot tell which of the two methods failed.
                throw new Exception("设置" + port + "失败，" + ex.Message);
            }
        }
        #region 控制器端口定义
        #region SX
        /// <summary>
        /// 系统信号
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility  = false)]
        public InBitPort SX00_Obj { get; private set; }
        /// <summary>
        /// Each bool port property reads its _Obj's Value on every get, so it returns whatever that
        /// object holds at the moment of the call. The empty private setter discards any
        /// assignment. Reading SX00 before SX00_Obj is assigned throws NullReferenceException.
        /// </summary>
        public bool SX00 { get { return SX00_Obj.Value; } private set { } }
        /// <summary>
        /// 系统信号
        /// </summary>
        [BitPortAttr(true, true, false,IsVisibility  = false)]
        public InBitPort SX01_Obj { get; private set; }
        /// <summary>
        /// The SX ports carry IsVisibility = false, unlike the X ports, while the three positional
        /// BitPortAttr arguments (true, true, false) are the same for both groups.
        /// </summary>
        public bool SX01 { get { return SX01_Obj.Value; } private set { } }
        /// <summary>
        /// 系统信号
        /// </summary>
        [BitPortAttr(true, true, false,IsVisibility  = false)]
        public InBitPort SX02_Obj { get; private set; }
        /// <summary>
        /// GetPortOffset("SX02") returns -1: the property exists, but the name starts with S, not X
        /// or Y.
        /// </summary>
        public bool SX02 { get { return SX02_Obj.Value; } private set { } }
        /// <summary>
        /// 系统信号
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility  = false)]
        public InBitPort SX03_Obj { get; private set; }
        /// <summary>
        /// GetBitPort("SX03") still resolves to SX03_Obj, so SX ports can be fetched by name even
        /// though GetPortOffset gives them no offset.
        /// </summary>
        public bool SX03 { get { return SX03_Obj.Value; } private set { } }
        /// <summary>
        /// 系统信号
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility  = false)]
        public InBitPort SX04_Obj { get; private set; }
        /// <summary>
        /// To emulate this port, SetPortEmulate needs "SX04_Obj". Passing "SX04" reaches this bool
        /// property instead and fails the BitPort cast.
        /// </summary>
        public bool SX04 { get { return SX04_Obj.Value; } private set { } }
        /// <summary>
        /// 系统信号
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility  = false)]
        public InBitPort SX05_Obj { get; private set; }
        /// <summary>
        /// The SX numbers are zero-padded to two digits and matched as whole strings, so "SX5"
        /// finds no property and only "SX05" works.
        /// </summary>
        public bool SX05 { get { return SX05_Obj.Value; } private set { } }
        /// <summary>
        /// 系统信号
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility  = false)]
        public InBitPort SX06_Obj { get; private set; }
        public bool SX06 { get { return SX06_Obj.Value; } private set { } }
        /// <summary>
        /// 系统信号
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility  = false)]
        public InBitPort SX07_Obj { get; private set; }
        public bool SX07 { get { return SX07_Obj.Value; } private set { } }
        /// <summary>
        /// 系统信号
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility  = false)]
        public InBitPort SX08_Obj { get; private set; }
        /// <summary>
        /// SX08 follows the same pattern as SX00: a bool read through SX08_Obj with no usable
        /// setter.
        /// </summary>
        public bool SX08 { get { return SX08_Obj.Value; } private set { } }
        /// <summary>
        /// 系统信号
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility  = false)]
        public InBitPort SX09_Obj { get; private set; }
        public bool SX09 { get { return SX09_Obj.Value; } private set { } }
        /// <summary>
        /// 系统信号
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility  = false)]
        public InBitPort SX10_Obj { get; private set; }
        /// <summary>
        /// SX10 and SX01 are separate properties. Exact matching keeps them apart, and "SX1"
        /// matches neither.
        /// </summary>
        public bool SX10 { get { return SX10_Obj.Value; } private set { } }
        /// <summary>
        /// 系统信号
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility  = false)]
        public InBitPort SX11_Obj { get; private set; }
        public bool SX11 { get { return SX11_Obj.Value; } private set { } }
        /// <summary>
        /// 系统信号
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility  = false)]
        public InBitPort SX12_Obj { get; private set; }
        public bool SX12 { get { return SX12_Obj.Value; } private set { } }
        /// <summary>
        /// 系统信号
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility  = false)]
        public InBitPort SX13_Obj { get; private set; }
        public bool SX13 { get { return SX13_Obj.Value; } private set { } }
        /// <summary>
        /// 系统信号
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility  = false)]
        public InBitPort SX14_Obj { get; private set; }
        public bool SX14 { get { return SX14_Obj.Value; } private set { } }
        /// <summary>
        /// 系统信号
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility  = false)]
        public InBitPort SX15_Obj { get; private set; }
        /// <summary>
        /// SX15 closes the group of sixteen SX ports, SX00 to SX15, declared here.
        /// </summary>
        public bool SX15 { get { return SX15_Obj.Value; } private set { } }
        #endregion
        #region X端口

        /// <summary>
        /// 输入IO
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility  = true)]
        public InBitPort X00_Obj { get; private set; }
        /// <summary>
        /// Trace: GetPortOffset("X00") finds property X00, sees the prefix X, and returns
        /// PortOffset["X00_Obj"] if that key exists, otherwise -1.
        /// </summary>
        public bool X00 { get { return X00_Obj.Value; } private set { } }
        /// <summary>
        /// 输入IO
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility  = true)]
        public InBitPort X01_Obj { get; private set; }
        /// <summary>
        /// The bool getter reads through X01_Obj, so SetPortEmulate("X01_Obj", ...) acts on the
        /// same object this getter reads from.
        /// </summary>
        public bool X01 { get { return X01_Obj.Value; } private set { } }
        /// <summary>
        /// 输入IO
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility  = true)]
        public InBitPort X02_Obj { get; private set; }
        /// <summary>
        /// Port numbers are zero-padded. GetPortOffset("X2") fails the reflection check and returns
        /// -1 rather than matching X02.
        /// </summary>
        public bool X02 { get { return X02_Obj.Value; } private set { } }
        /// <summary>
        /// 输入IO
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility  = true)]
        public InBitPort X03_Obj { get; private set; }
        public bool X03 { get { return X03_Obj.Value; } private set { } }
        /// <summary>
        /// 输入IO
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility  = true)]
        public InBitPort X04_Obj { get; private set; }
        public bool X04 { get { return X04_Obj.Value; } private set { } }
        /// <summary>
        /// 输入IO
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility  = true)]
        public InBitPort X05_Obj { get; private set; }
        /// <summary>
        /// GetBitPort("X05") returns X05_Obj. GetBitPort("X05_Obj") would look for "X05_Obj_Obj"
        /// and throw a wrapped exception.
        /// </summary>
        public bool X05 { get { return X05_Obj.Value; } private set { } }
        /// <summary>
        /// 输入IO
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility  = true)]
        public InBitPort X06_Obj { get; private set; }
        public bool X06 { get { return X06_Obj.Value; } private set { } }
        /// <summary>
        /// 输入IO
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility  = true)]
        public InBitPort X07_Obj { get; private set; }
        public bool X07 { get { return X07_Obj.Value; } private set { } }
        /// <summary>
        /// 输入IO
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility  = true)]
        public InBitPort X08_Obj { get; private set; }
        /// <summary>
        /// SetPortEmulate("X08_Obj", EMULATE_STATE.NONE) sets X08_Obj.Emulate to null. Any other
        /// state sets it to true or false.
        /// </summary>
        public bool X08 { get { return X08_Obj.Value; } private set { } }
        /// <summary>
        /// 输入IO
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility  = true)]
        public InBitPort X09_Obj { get; private set; }
        public bool X09 { get { return X09_Obj.Value; } private set { } }
        /// <summary>
        /// 输入IO
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility  = true)]
        public InBitPort X10_Obj { get; private set; }
        /// <summary>
        /// X10 is a separate property from X01, and "X1" matches no property, because names are
        /// compared as whole strings.
        /// </summary>
        public bool X10 { get { return X10_Obj.Value; } private set { } }
        /// <summary>
        /// 输入IO
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility  = true)]
        public InBitPort X11_Obj { get; private set; }
        public bool X11 { get { return X11_Obj.Value; } private set { } }
        /// <summary>
        /// 输入IO
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility  = true)]
        public InBitPort X12_Obj { get; private set; }
        public bool X12 { get { return X12_Obj.Value; } private set { } }
        /// <summary>
        /// 输入IO
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility  = true)]
        public InBitPort X13_Obj { get; private set; }
        public bool X13 { get { return X13_Obj.Value; } private set { } }
        /// <summary>
        /// 输入IO
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility  = true)]
        public InBitPort X14_Obj { get; private set; }
        public bool X14 { get { return X14_Obj.Value; } private set { } }
        /// <summary>
        /// 输入IO
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility  = true)]
        public InBitPort X15_Obj { get; private set; }
        public bool X15 { get { return X15_Obj.Value; } private set { } }
        /// <summary>
        /// 输入IO
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility  = true)]
        public InBitPort X16_Obj { get; private set; }
        /// <summary>
        /// From X16 on, the X ports follow the same two-property pattern. Each X name passes both
        /// the reflection check and the prefix check in GetPortOffset.
        /// </summary>
        public bool X16 { get { return X16_Obj.Value; } private set { } }
        /// <summary>
        /// 输入IO
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility  = true)]
        public InBitPort X17_Obj { get; private set; }
        public bool X17 { get { return X17_Obj.Value; } private set { } }
        /// <summary>
        /// 输入IO
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility  = true)]
        public InBitPort X18_Obj { get; private set; }
        public bool X18 { get { return X18_Obj.Value; } private set { } }
        /// <summary>
        /// 输入IO
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility  = true)]
        public InBitPort X19_Obj { get; private set; }
        public bool X19 { get { return X19_Obj.Value; } private set { } }
        /// <summary>
        /// 输入IO
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility  = true)]
        public InBitPort X20_Obj { get; private set; }
        /// <summary>
        /// GetPortOffset("X20") looks up the key "X20_Obj". If the table has no such key, the
        /// result is -1 even though the port exists.
        /// </summary>
        public bool X20 { get { return X20_Obj.Value; } private set { } }
        /// <summary>
        /// 输入IO
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility  = true)]
        public InBitPort X21_Obj { get; private set; }
        public bool X21 { get { return X21_Obj.Value; } private set { } }
        /// <summary>
        /// 输入IO
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility  = true)]
        public InBitPort X22_Obj { get; private set; }
        public bool X22 { get { return X22_Obj.Value; } private set { } }
        /// <summary>
        /// 输入IO
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility  = true)]
        public InBitPort X23_Obj { get; private set; }
        public bool X23 { get { return X23_Obj.Value; } private set { } }
        /// <summary>
        /// 输入IO
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility  = true)]
        public InBitPort X24_Obj { get; private set; }
        /// <summary>
        /// X24, like every X port, is marked IsVisibility = true, unlike the SX ports.
        /// </summary>
        public bool X24 { get { return X24_Obj.Value; } private set { } }
        /// <summary>
        /// 输入IO
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility  = true)]
        public InBitPort X25_Obj { get; private set; }
        public bool X25 { get { return X25_Obj.Value; } private set { } }
        /// <summary>
        /// 输入IO
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility  = true)]
        public InBitPort X26_Obj { get; private set; }
        public bool X26 { get { return X26_Obj.Value; } private set { } }
        /// <summary>
        /// 输入IO
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility  = true)]
        public InBitPort X27_Obj { get; private set; }
        public bool X27 { get { return X27_Obj.Value; } private set { } }
        /// <summary>
        /// 输入IO
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility  = true)]
        public InBitPort X28_Obj { get; private set; }
        /// <summary>
        /// Reading X28 before X28_Obj is assigned throws NullReferenceException, because the getter
        /// dereferences the object with no null check.
        /// </summary>
        public bool X28 { get { return X28_Obj.Value; } private set { } }
        /// <summary>
        /// 输入IO
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility  = true)]
        public InBitPort X29_Obj { get; private set; }
        public bool X29 { get { return X29_Obj.Value; } private set { } }
        /// <summary>
        /// 输入IO
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility  = true)]
        public InBitPort X30_Obj { get; private set; }
        public bool X30 { get { return X30_Obj.Value; } private set { } }
        /// <summary>
        /// 输入IO
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility  = true)]
        public InBitPort X31_Obj { get; private set; }
        public bool X31 { get { return X31_Obj.Value; } private set { } }
        /// <summary>
        /// 输入IO
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility  = true)]
        public InBitPort X32_Obj { get; private set; }
        /// <summary>
        /// SetPortEmulate("X32", ...) fails: X32 is the bool property, so the cast to BitPort
        /// throws, and the call must use "X32_Obj".
        /// </summary>
        public bool X32 { get { return X32_Obj.Value; } private set { } }
        /// <summary>
        /// 输入IO
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility  = true)]
        public InBitPort X33_Obj { get; private set; }
        public bool X33 { get { return X33_Obj.Value; } private set { } }
        /// <summary>
        /// 输入IO
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility  = true)]
        public InBitPort X34_Obj { get; private set; }
        public bool X34 { get { return X34_Obj.Value; } private set { } }
        /// <summary>
        /// 输入IO
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility  = true)]
        public InBitPort X35_Obj { get; private set; }
        public bool X35 { get { return X35_Obj.Value; } private set { } }
        /// <summary>
        /// 输入IO
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility  = true)]
        public InBitPort X36_Obj { get; private set; }
        public bool X36 { get { return X36_Obj.Value; } private set { } }
        /// <summary>
        /// 输入IO
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility  = true)]
        public InBitPort X37_Obj { get; private set; }
        /// <summary>
        /// X37 is the last X port declared, giving thirty-eight X ports, X00 to X37.
        /// GetPortOffset("X38") returns -1 at the reflection check.
        /// </summary>
        public bool X37 { get { return X37_Obj.Value; } private set { } }
        /// <summary>
        /// 轴0报警信号
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility  = true)]
        public InBitPort Axis0_Alarm_Obj { get; private set; }
        /// <summary>
        /// Axis alarm ports use BitPortAttr(false, false, false) instead of the (true, true, false)
        /// of the SX and X ports. GetPortOffset("Axis0_Alarm") returns -1 because the name starts
        /// with A.
        /// </summary>
        public bool Axis0_Alarm { get { return Axis0_Alarm_Obj.Value; } private set { } }
        /// <summary>
        /// 轴1报警信号
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility  = true)]
        public InBitPort Axis1_Alarm_Obj { get; private set; }
        /// <summary>
        /// Axis numbers are not zero-padded: the name is "Axis1_Alarm", and "Axis01_Alarm" matches
        /// no property.
        /// </summary>
        public bool Axis1_Alarm { get { return Axis1_Alarm_Obj.Value; } private set { } }
        /// <summary>
        /// 轴2报警信号
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility  = true)]
        public InBitPort Axis2_Alarm_Obj { get; private set; }
        public bool Axis2_Alarm { get { return Axis2_Alarm_Obj.Value; } private set { } }
        /// <summary>
        /// 轴3报警信号
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility  = true)]
        public InBitPort Axis3_Alarm_Obj { get; private set; }
        public bool Axis3_Alarm { get { return Axis3_Alarm_Obj.Value; } private set { } }
        /// <summary>
        /// 轴4报警信号
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility  = true)]
        public InBitPort Axis4_Alarm_Obj { get; private set; }
        public bool Axis4_Alarm { get { return Axis4_Alarm_Obj.Value; } private set { } }
        /// <summary>
        /// 轴5报警信号
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility  = true)]
        public InBitPort Axis5_Alarm_Obj { get; private set; }
        /// <summary>
        /// GetBitPort("Axis5_Alarm") returns Axis5_Alarm_Obj, which is the usual way to reach an
        /// alarm port's object by name.
        /// </summary>
        public bool Axis5_Alarm { get { return Axis5_Alarm_Obj.Value; } private set { } }
        /// <summary>
        /// 轴6报警信号
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility  = true)]
        public InBitPort Axis6_Alarm_Obj { get; private set; }
        public bool Axis6_Alarm { get { return Axis6_Alarm_Obj.Value; } private set { } }
        /// <summary>
        /// 轴7报警信号
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility  = true)]
        public InBitPort Axis7_Alarm_Obj { get; private set; }
        public bool Axis7_Alarm { get { return Axis7_Alarm_Obj.Value; } private set { } }
        /// <summary>
        /// 轴8报警信号
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility  = true)]
        public InBitPort Axis8_Alarm_Obj { get; private set; }
        public bool Axis8_Alarm { get { return Axis8_Alarm_Obj.Value; } private set { } }
        /// <summary>
        /// 轴9报警信号
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility  = true)]
        public InBitPort Axis9_Alarm_Obj { get; private set; }
        public bool Axis9_Alarm { get { return Axis9_Alarm_Obj.Value; } private set { } }
        /// <summary>
        /// 轴10报警信号
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility  = true)]
        public InBitPort Axis10_Alarm_Obj { get; private set; }
        /// <summary>
        /// Axis10_Alarm and Axis1_Alarm are distinct names, and exact matching in GetProperty keeps
        /// them apart.
        /// </summary>
        public bool Axis10_Alarm { get { return Axis10_Alarm_Obj.Value; } private set { } }
        /// <summary>
        /// 轴11报警信号
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility  = true)]
        public InBitPort Axis11_Alarm_Obj { get; private set; }
        public bool Axis11_Alarm { get { return Axis11_Alarm_Obj.Value; } private set { } }
        /// <summary>
        /// 轴12报警信号
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility  = true)]
        public InBitPort Axis12_Alarm_Obj { get; private set; }
        public bool Axis12_Alarm { get { return Axis12_Alarm_Obj.Value; } private set { } }
        /// <summary>
        /// 轴13报警信号
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility  = true)]
        public InBitPort Axis13_Alarm_Obj { get; private set; }
        public bool Axis13_Alarm { get { return Axis13_Alarm_Obj.Value; } private set { } }
        /// <summary>
        /// 轴14报警信号
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility  = true)]
        public InBitPort Axis14_Alarm_Obj { get; private set; }
        public bool Axis14_Alarm { get { return Axis14_Alarm_Obj.Value; } private set { } }
        /// <summary>
        /// 轴15报警信号
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility  = true)]
        public InBitPort Axis15_Alarm_Obj { get; private set; }
        /// <summary>
        /// SetPortEmulate("Axis15_Alarm_Obj", EMULATE_STATE.ON) sets that object's Emulate to true.
        /// Any state other than ON or NONE sets it to false.
        /// </summary>
        public bool Axis15_Alarm { get { return Axis15_Alarm_Obj.Value; } private set { } }
        /// <summary>
        /// 轴16报警信号
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility  = true)]
        public InBitPort Axis16_Alarm_Obj { get; private set; }
        public bool Axis16_Alarm { get { return Axis16_Alarm_Obj.Value; } private set { } }
        /// <summary>
        /// 轴17报警信号
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility  = true)]
        public InBitPort Axis17_Alarm_Obj { get; private set; }
        public bool Axis17_Alarm { get { return Axis17_Alarm_Obj.Value; } private set { } }
        /// <summary>
        /// 轴18报警信号
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility  = true)]
        public InBitPort Axis18_Alarm_Obj { get; private set; }
        public bool Axis18_Alarm { get { return Axis18_Alarm_Obj.Value; } private set { } }
        /// <summary>
        /// 轴19报警信号
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility  = true)]
        public InBitPort Axis19_Alarm_Obj { get; private set; }
        public bool Axis19_Alarm { get { return Axis19_Alarm_Obj.Value; } private set { } }
        /// <summary>
        /// 轴20报警信号
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility  = true)]
        public InBitPort Axis20_Alarm_Obj { get; private set; }
        public bool Axis20_Alarm { get { return Axis20_Alarm_Obj.Value; } private set { } }
        /// <summary>
        /// 轴21报警信号
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility  = true)]
        public InBitPort Axis21_Alarm_Obj { get; private set; }
        public bool Axis21_Alarm { get { return Axis21_Alarm_Obj.Value; } private set { } }
        /// <summary>
        /// 轴22报警信号
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility  = true)]
        public InBitPort Axis22_Alarm_Obj { get; private set; }
        /// <summary>
        /// Like the other bool wrappers, Axis22_Alarm has an empty setter, so the port's value can
        /// only change through Axis22_Alarm_Obj.
        /// </summary>
        public bool Axis22_Alarm { get { return Axis22_Alarm_Obj.Value; } private set { } }
        /// <summary>
        /// 轴23报警信号
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility  = true)]
        public InBitPort Axis23_Alarm_Obj { get; private set; }
        public bool Axis23_Alarm { get { return Axis23_Alarm_Obj.Value; } private set { } }
        /// <summary>
        /// 轴24报警信号
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility  = true)]
        public InBitPort Axis24_Alarm_Obj { get; private set; }
        public bool Axis24_Alarm { get { return Axis24_Alarm_Obj.Value; } private set { } }
        /// <summary>
        /// 轴25报警信号
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility  = true)]
        public InBitPort Axis25_Alarm_Obj { get; private set; }
        public bool Axis25_Alarm { get { return Axis25_Alarm_Obj.Value; } private set { } }
        /// <summary>
        /// 轴26报警信号
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility  = true)]
        public InBitPort Axis26_Alarm_Obj { get; private set; }
        public bool Axis26_Alarm { get { return Axis26_Alarm_Obj.Value; } private set { } }
        /// <summary>
        /// 轴27报警信号
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility  = true)]
        public InBitPort Axis27_Alarm_Obj { get; private set; }
        public bool Axis27_Alarm { get { return Axis27_Alarm_Obj.Value; } private set { } }
        /// <summary>
        /// 轴28报警信号
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility  = true)]
        public InBitPort Axis28_Alarm_Obj { get; private set; }
        public bool Axis28_Alarm { get { return Axis28_Alarm_Obj.Value; } private set { } }
        /// <summary>
        /// 轴29报警信号
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility  = true)]
        public InBitPort Axis29_Alarm_Obj { get; private set; }
        /// <summary>
        /// Reading Axis29_Alarm calls Axis29_Alarm_Obj.Value each time, so the value is not cached
        /// in this class.
        /// </summary>
        public bool Axis29_Alarm { get { return Axis29_Alarm_Obj.Value; } private set { } }
        /// <summary>
        /// Axis30 and Axis31 alarm ports carry the same attribute values as the other alarm ports,
        /// taking the alarm ports up to thirty-two, Axis0 to Axis31.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility  = true)]
        public InBitPort Axis30_Alarm_Obj { get; private set; }
        public bool Axis30_Alarm { get { return Axis30_Alarm_Obj.Value; } private set { } }
        [BitPortAttr(false, false, false, IsVisibility  = true)]
        public InBitPort Axis31_Alarm_Obj { get; private set; }
        /// <summary>
        /// Axis31_Alarm is the last alarm port. GetPortOffset returns -1 for all of them because of
        /// the A prefix.
        /// </summary>
        public bool Axis31_Alarm { get { return Axis31_Alarm_Obj.Value; } private set { } }
        /// <summary>
        /// 轴0原点信号
        /// </summary>
        [BitPortAttr(false, false, false , IsVisibility  = true)]
        public InBitPort Axis0_Zero_Obj { get; private set; }
        /// <summary>
        /// Zero ports use the same (false, false, false) attribute as the alarm ports.
        /// GetBitPort("Axis0_Zero") returns Axis0_Zero_Obj.
        /// </summary>
        public bool Axis0_Zero { get { return Axis0_Zero_Obj.Value; } private set { } }
        /// <summary>
        /// 轴1原点信号
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility  = true)]
        public InBitPort Axis1_Zero_Obj { get; private set; }
        public bool Axis1_Zero { get { return Axis1_Zero_Obj.Value; } private set { } }
        /// <summary>
        /// 轴2原点信号
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility  = true)]
        public InBitPort Axis2_Zero_Obj { get; private set; }
        public bool Axis2_Zero { get { return Axis2_Zero_Obj.Value; } private set { } }
        /// <summary>
        /// 轴3原点信号
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility  = true)]
        public InBitPort Axis3_Zero_Obj { get; private set; }
        public bool Axis3_Zero { get { return Axis3_Zero_Obj.Value; } private set { } }
        /// <summary>
        /// 轴4原点信号
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility  = true)]
        public InBitPort Axis4_Zero_Obj { get; private set; }
        /// <summary>
        /// SetPortEmulate("Axis4_Zero_Obj", EMULATE_STATE.OFF) sets Emulate to false, which is
        /// distinct from clearing it with NONE.
        /// </summary>
        public bool Axis4_Zero { get { return Axis4_Zero_Obj.Value; } private set { } }
        /// <summary>
        /// 轴5原点信号
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility  = true)]
        public InBitPort Axis5_Zero_Obj { get; private set; }
        public bool Axis5_Zero { get { return Axis5_Zero_Obj.Value; } private set { } }
        /// <summary>
        /// 轴6原点信号
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility  = true)]
        public InBitPort Axis6_Zero_Obj { get; private set; }
        public bool Axis6_Zero { get { return Axis6_Zero_Obj.Value; } private set { } }
        /// <summary>
        /// 轴7原点信号
        /// </summary>
        [BitPortAttr(false, false, false,IsVisibility  = true)]
        public InBitPort Axis7_Zero_Obj { get; private set; }
        public bool Axis7_Zero { get { return Axis7_Zero_Obj.Value; } private set { } }
        /// <summary>
        /// 轴8原点信号
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility  = true)]
        public InBitPort Axis8_Zero_Obj { get; private set; }
        public bool Axis8_Zero { get { return Axis8_Zero_Obj.Value; } private set { } }
        /// <summary>
        /// 轴9原点信号
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility  = true)]
        public InBitPort Axis9_Zero_Obj { get; private set; }
        public bool Axis9_Zero { get { return Axis9_Zero_Obj.Value; } private set { } }
        /// <summary>
        /// 轴10原点信号
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility  = true)]
        public InBitPort Axis10_Zero_Obj { get; private set; }
        /// <summary>
        /// Axis10_Zero and Axis1_Zero, like the alarm ports, are kept apart only by exact string
        /// matching on the full name.
        /// </summary>
        public bool Axis10_Zero { get { return Axis10_Zero_Obj.Value; } private set { } }
        /// <summary>
        /// 轴11原点信号
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility  = true)]
        public InBitPort Axis11_Zero_Obj { get; private set; }
        public bool Axis11_Zero { get { return Axis11_Zero_Obj.Value; } private set { } }
        /// <summary>
        /// 轴12原点信号
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility  = true)]
        public InBitPort Axis12_Zero_Obj { get; private set; }
        public bool Axis12_Zero { get { return Axis12_Zero_Obj.Value; } private set { } }
        /// <summary>
        /// 轴13原点信号
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility  = true)]
        public InBitPort Axis13_Zero_Obj { get; private set; }
        public bool Axis13_Zero { get { return Axis13_Zero_Obj.Value; } private set { } }
        /// <summary>
        /// 轴14原点信号
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility  = true)]
        public InBitPort Axis14_Zero_Obj { get; private set; }
        public bool Axis14_Zero { get { return Axis14_Zero_Obj.Value; } private set { } }
        /// <summary>
        /// 轴15原点信号
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility  = true)]
        public InBitPort Axis15_Zero_Obj { get; private set; }
        public bool Axis15_Zero { get { return Axis15_Zero_Obj.Value; } private set { } }
        /// <summary>
        /// 轴16原点信号
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility  = true)]
        public InBitPort Axis16_Zero_Obj { get; private set; }
        /// <summary>
        /// GetPortOffset("Axis16_Zero") passes the reflection check but returns -1 at the prefix
        /// test, as for every Axis port.
        /// </summary>
        public bool Axis16_Zero { get { return Axis16_Zero_Obj.Value; } private set { } }
        /// <summary>
        /// 轴17原点信号
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility  = true)]
        public InBitPort Axis17_Zero_Obj { get; private set; }
        public bool Axis17_Zero { get { return Axis17_Zero_Obj.Value; } private set { } }
        /// <summary>
        /// 轴18原点信号
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility  = true)]
        public InBitPort Axis18_Zero_Obj { get; private set; }
        public bool Axis18_Zero { get { return Axis18_Zero_Obj.Value; } private set { } }
        /// <summary>
        /// 轴19原点信号
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility  = true)]
        public InBitPort Axis19_Zero_Obj { get; private set; }
        public bool Axis19_Zero { get { return Axis19_Zero_Obj.Value; } private set { } }
        /// <summary>
        /// 轴20原点信号
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility  = true)]
        public InBitPort Axis20_Zero_Obj { get; private set; }
        public bool Axis20_Zero { get { return Axis20_Zero_Obj.Value; } private set { } }
        /// <summary>
        /// 轴21原点信号
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility  = true)]
        public InBitPort Axis21_Zero_Obj { get; private set; }
        public bool Axis21_Zero { get { return Axis21_Zero_Obj.Value; } private set { } }
        /// <summary>
        /// 轴22原点信号
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility  = true)]
        public InBitPort Axis22_Zero_Obj { get; private set; }
        public bool Axis22_Zero { get { return Axis22_Zero_Obj.Value; } private set { } }
        /// <summary>
        /// 轴23原点信号
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility  = true)]
        public InBitPort Axis23_Zero_Obj { get; private set; }
        /// <summary>
        /// Reading Axis23_Zero throws NullReferenceException if Axis23_Zero_Obj has not been
        /// assigned.
        /// </summary>
        public bool Axis23_Zero { get { return Axis23_Zero_Obj.Value; } private set { } }
        /// <summary>
        /// 轴24原点信号
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility  = true)]
        public InBitPort Axis24_Zero_Obj { get; private set; }
        public bool Axis24_Zero { get { return Axis24_Zero_Obj.Value; } private set { } }
        /// <summary>
        /// 轴25原点信号
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility  = true)]
        public InBitPort Axis25_Zero_Obj { get; private set; }
        /// <summary>
        /// GetBitPort("Axis25_Zero") reads Axis25_Zero_Obj. GetBitPort needs only the _Obj property
        /// to exist, not the bool one.
        /// </summary>
        public bool Axis25_Zero { get { return Axis25_Zero_Obj.Value; } private set { } }
        /// <summary>
        /// 轴26原点信号
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility  = true)]
        public InBitPort Axis26_Zero_Obj { get; private set; }
        #endregion
        #endregion
    }
}
