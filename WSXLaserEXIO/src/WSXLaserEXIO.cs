/*
 * Exposes one EtherCAT slave controller as thirteen four-byte analog inputs and one four-byte
 * analog output, each wrapped in a port object built once in the constructor. Every input has a
 * read-only uint property that reads its port's Int64Value, and ControlData is the only value that
 * can be written. Port lookups by name go through reflection on this class's public properties, so
 * the property names act as the lookup keys.
 */
using System;

namespace Bravevia.MotionControl
{
    [ControllerSubClass("WSXLaserEXIO", "WSXLaserEXIO.dll", "Bravevia.MotionControl.WSXLaserEXIO", Device.ControllerType.EXIO, "EC从站设备", "EtherCat Slave Device", false)]
    public class WSXLaserEXIO : Controller
    {
      
        #region 类构造
        public WSXLaserEXIO(PhoenixBus bus, string name, int CtrlNum) : base(bus, name, CtrlNum, false)
        {
            // Inputs are numbered 0 to 12, each at byte offset index times 4 with a length of 4,
            // so Hal at index 12 sits at offset 48. The last argument is 1000 for the four Temp
            // ports, 100 for the four Rate ports, and 65535 for the rest.
            BETemp_Obj = new InAnalogPort(this, "BETemp_Obj", 0, 0, 4, false, 0L, 0L, 0d, 1000d);  //0
            FLTemp_Obj = new InAnalogPort(this, "FLTemp_Obj", 1, 4, 4, false, 0L, 0L, 0d, 1000d); //1
            UPLTemp_Obj = new InAnalogPort(this, "UPLTemp_Obj", 2, 8, 4, false, 0L, 0L, 0d, 1000d); //2
            BPLTemp_Obj = new InAnalogPort(this, "BPLTemp_Obj", 3, 12, 4, false, 0L, 0L, 0d, 1000d);  //3
            CAPa_Obj = new InAnalogPort(this, "CAPa_Obj", 4, 16, 4, false, 0L, 0L, 0d, 65535d);  //4
            BBPa_Obj = new InAnalogPort(this, "BBPa_Obj", 5, 20, 4, false, 0L, 0L, 0d, 65535d); //5
            CPa_Obj = new InAnalogPort(this, "CPa_Obj", 6, 24, 4, false, 0L, 0L, 0d, 65535d); //6
            Humidity_Obj = new InAnalogPort(this, "Humidity_Obj", 7, 28, 4, false, 0L, 0L, 0d, 65535d);  //7 
            BERate_Obj = new InAnalogPort(this, "BERate_Obj", 8, 32, 4, false, 0L, 0L, 0d, 100d); //8
            FLRate_Obj = new InAnalogPort(this, "FLRate_Obj", 9, 36, 4, false, 0L, 0L, 0d, 100d); //9
            UPLRate_Obj = new InAnalogPort(this, "UPLRate_Obj", 10, 40, 4, false, 0L, 0L, 0d, 100d); //10
            BPLRate_Obj = new InAnalogPort(this, "BPLRate_Obj", 11, 44, 4, false, 0L, 0L, 0d, 100d); //11
            Hal_Obj = new InAnalogPort(this, "Hal_Obj", 12, 48, 4, false, 0L, 0L, 0d, 65535d); //12

            // The output is numbered 0 at offset 0 and is built with 18L and 18d where every input
            // uses 0L and its own upper value.
            ControlData_Obj = new OutAnalogPort(this, "ControlData_Obj", 0, 0, 4, false, 0L, 18L, 0d, 18d);
        }
        #endregion
        #region 类方法

        public override int GetPortOffset(string portName)
        {
            // A missing property gives -1 before the prefix test. The property checked here is the
            // bare name, but the key looked up in PortOffset carries the _Obj suffix.
            if (this.GetType().GetProperty(portName) == null)
            {
                return -1;
            }
            // Only names that start with X or Y can produce an offset. For example, "X0" passes
            // only if an X0 property exists and PortOffset holds the key "X0_Obj". Every other
            // path returns -1.
            if (portName.StartsWith("X") || portName.StartsWith("Y"))
            {
                string temp = portName + "_Obj";
                if (PortOffset.ContainsKey(temp))
                {
                    return PortOffset[temp];
                }
                else
                {
                    return -1;
                }
            }
            else
            {
                return -1;
            }
        }


        public override void SetPortEmulate(string port, Controller.EMULATE_STATE emulate)
        {
            try
            {
                // Reflection uses the name as given, with no _Obj suffix. A missing property or a
                // port that is not a BitPort throws here, and the catch wraps that error.
                BitPort temp = (BitPort)this.GetType().GetProperty(port).GetValue(this, null);
                // Only NONE sets Emulate to null. Every other state sets a bool that is true just
                // for ON.
                if (EMULATE_STATE.NONE == emulate)
                {
                    temp.Emulate = null;
                }
                else
                {
                    // ON sets the emulated state to true, and every other non-disabled state
                    // sets it to false. DISABLE clears emulation entirely.
                    temp.Emulate = emulate == EMULATE_STATE.ON;
                }
            }
            catch (Exception ex)
            {
                // The wrapper keeps only the inner message text and the port name. The original
                // exception object and its stack trace are not passed on.
                throw new Exception("设置" + port + "失败，" + ex.Message);
            }
        }


        public override BitPort GetBitPort(string port)
        {
            try
            {
                // Unlike SetPortEmulate, this appends _Obj, so callers pass the bare signal name,
                // such as "Hal" for Hal_Obj. Any failure is rethrown with the same message form.
                return (BitPort)this.GetType().GetProperty(port + "_Obj").GetValue(this, null);
            }
            catch (Exception ex)
            {
                throw new Exception("设置" + port + "失败，" + ex.Message);
            }
        }

        #endregion
        #region 输入信号

        public InAnalogPort BETemp_Obj { get; private set; }

        public uint BETemp
        {
            get
            {
                // In the default unchecked context, the cast keeps only the low 32 bits of the
                // 64-bit value, so -1 would read as 4294967295. The same holds for every input
                // getter below.
                return (uint)this.BETemp_Obj.Int64Value;
            }
        }

        public InAnalogPort FLTemp_Obj { get; private set; }

        public uint FLTemp
        {
            get
            {
                return (uint)this.FLTemp_Obj.Int64Value;
            }
        }

        public InAnalogPort UPLTemp_Obj { get; private set; }

        public uint UPLTemp
        {
            get
            {
                return (uint)this.UPLTemp_Obj.Int64Value;
            }
        }

        public InAnalogPort BPLTemp_Obj { get; private set; }

        public uint BPLTemp
        {
            get
            {
                return (uint)this.BPLTemp_Obj.Int64Value;
            }
        }

        public InAnalogPort CAPa_Obj { get; private set; }

        public uint CAPa
        {
            get
            {
                return (uint)this.CAPa_Obj.Int64Value;
            }
        }

        public InAnalogPort BBPa_Obj { get; private set; }

        public uint BBPa
        {
            get
            {
                return (uint)this.BBPa_Obj.Int64Value;
            }
        }
        public InAnalogPort CPa_Obj { get; private set; }

        public uint CPa
        {
            get
            {
                return (uint)this.CPa_Obj.Int64Value;
            }
        }
        public InAnalogPort Humidity_Obj { get; private set; }

        public uint Humidity
        {
            get
            {
                return (uint)this.Humidity_Obj.Int64Value;
            }
        }

        public InAnalogPort BERate_Obj { get; private set; }

        public uint BERate
        {
            get
            {
                return (uint)this.BERate_Obj.Int64Value;
            }
        }

        public InAnalogPort FLRate_Obj { get; private set; }

        public uint FLRate
        {
            get
            {
                return (uint)this.FLRate_Obj.Int64Value;
            }
        }

        public InAnalogPort UPLRate_Obj { get; private set; }

        public uint UPLRate
        {
            get
            {
                return (uint)this.UPLRate_Obj.Int64Value;
            }
        }

        public InAnalogPort BPLRate_Obj { get; private set; }

        public uint BPLRate
        {
            get
            {
                return (uint)this.BPLRate_Obj.Int64Value;
            }
        }

        public InAnalogPort Hal_Obj { get; private set; }

        public uint Hal
        {
            get
            {
                return (uint)this.Hal_Obj.Int64Value;
            }
        }
        private const string INMAP_CIPHER =
"4###4###4###4###4###" //输入信号 
 + "4###4###4###4###4###"
 + "4###4###4###";
        #endregion

        #region 输出信号

        private const string OUTMAP_CIPHER =
          "4###"; //输出信号

        public uint ControlData
        {
            get
            {
                // The getter returns 0 while the controller is offline, so callers cannot tell
                // offline from a stored 0. The setter has no such check and writes whatever the
                // state.
                if (!this.Online) { return 0; }
                return (uint)this.ControlData_Obj.Int64Value;
            }
            set
            {
                // The uint widens to a long without loss, so any value up to 4294967295 is stored
                // as given.
                this.ControlData_Obj.Int64Value = value;
            }
        }

        public OutAnalogPort ControlData_Obj { get; set; }


        #endregion

    }
}
