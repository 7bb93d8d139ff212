/*
 * Exposes a laser unit on a PhoenixBus as a Controller with ten 4-wide input ports and ten 4-wide
 * output ports, each wrapped by a uint property. The constructor creates every port, and each
 * property dereferences its port object. Input properties read the port value directly. Output
 * properties read back zero while the controller is not Online, but they always forward writes to
 * the port.
 */
using Bravevia.MotionControl;

namespace Bravevia.MotionControl
{
    public partial class Laser : Controller
    {
        public Laser(PhoenixBus bus, string name, int CtrlNum) : base(bus, name, CtrlNum, false)
        {
			// Input ports are numbered 0 through 9, and the fourth argument grows by 4 with each
			// one, matching the width of 4. So Status_Obj starts at 0 and LaserNumberIn_Obj at 9 ×
			// 4 = 36. The raw and scaled ranges both run from 0 to 4294967295, the largest uint
			// value.
			Status_Obj = new InAnalogPort((Controller)this, "Status_Obj", 0, 0, 4, false, 0L, 4294967295L, 0d, 4294967295d);
			Status1_Obj = new InAnalogPort((Controller)this, "Status1_Obj", 1, 4, 4, false, 0L, 4294967295L, 0d, 4294967295d);
			Status2_Obj = new InAnalogPort((Controller)this, "Status2_Obj", 2, 8, 4, false, 0L, 4294967295L, 0d, 4294967295d);
			Status3_Obj = new InAnalogPort((Controller)this, "Status3_Obj", 3, 12, 4, false, 0L, 4294967295L, 0d, 4294967295d);
			Status4_Obj = new InAnalogPort((Controller)this, "Status4_Obj", 4, 16, 4, false, 0L, 4294967295L, 0d, 4294967295d);
			Status5_Obj = new InAnalogPort((Controller)this, "Status5_Obj", 5, 20, 4, false, 0L, 4294967295L, 0d, 4294967295d);
			Power_In_Obj = new InAnalogPort((Controller)this, "Power_In_Obj", 6, 24, 4, false, 0L, 4294967295L, 0d, 4294967295d);
			OpticalChannelIn_Obj = new InAnalogPort((Controller)this, "OpticalChannelIn_Obj", 7, 28, 4, false, 0L, 4294967295L, 0d, 4294967295d);
			ProgramNumberIn_Obj = new InAnalogPort((Controller)this, "ProgramNumberIn_Obj", 8, 32, 4, false, 0L, 4294967295L, 0d, 4294967295d);
			LaserNumberIn_Obj = new InAnalogPort((Controller)this, "LaserNumberIn_Obj", 9, 36, 4, false, 0L, 4294967295L, 0d, 4294967295d);
			// Output ports restart their numbering at 0 and repeat the 0, 4, …, 36 layout.
			// Matching names need not share positions: PowerOut_Obj is at 5 and offset 20, while
			// Power_In_Obj is at 6 and offset 24.
			Control_Obj = new OutAnalogPort((Controller)this, "Control_Obj", 0, 0, 4, false, 0L, 4294967295L, 0d, 4294967295d);
			Control1_Obj = new OutAnalogPort((Controller)this, "Control1_Obj", 1, 4, 4, false, 0L, 4294967295L, 0d, 4294967295d);
			Control2_Obj = new OutAnalogPort((Controller)this, "Control2_Obj", 2, 8, 4, false, 0L, 4294967295L, 0d, 4294967295d);
			Control3_Obj = new OutAnalogPort((Controller)this, "Control3_Obj", 3, 12, 4, false, 0L, 4294967295L, 0d, 4294967295d);
			Control4_Obj = new OutAnalogPort((Controller)this, "Control4_Obj", 4, 16, 4, false, 0L, 4294967295L, 0d, 4294967295d);
			PowerOut_Obj = new OutAnalogPort((Controller)this, "PowerOut_Obj", 5, 20, 4, false, 0L, 4294967295L, 0d, 4294967295d);
			OpticalChannelOut_Obj = new OutAnalogPort((Controller)this, "OpticalChannelOut_Obj", 6, 24, 4, false, 0L, 4294967295L, 0d, 4294967295d);
			ProgramNumberOut_Obj = new OutAnalogPort((Controller)this, "ProgramNumberOut_Obj", 7, 28, 4, false, 0L, 4294967295L, 0d, 4294967295d);
			RampingTimeOut_Obj = new OutAnalogPort((Controller)this, "RampingTimeOut_Obj", 8, 32, 4, false, 0L, 4294967295L, 0d, 4294967295d);
			LaserNumberOut_Obj = new OutAnalogPort((Controller)this, "LaserNumberOut_Obj", 9, 36, 4, false, 0L, 4294967295L, 0d, 4294967295d);

        }

		/// <summary>
		/// Narrowing Int64Value to uint keeps the whole value when it lies in the port's 0 to
		/// 4294967295 range. These inputs are read whether or not the controller is Online.
		/// </summary>
		public uint Status => (uint)Status_Obj.Int64Value;
		public uint Status1 => (uint)Status1_Obj.Int64Value;
		public uint Status2 => (uint)Status2_Obj.Int64Value;
		public uint Status3 => (uint)Status3_Obj.Int64Value;
		public uint Status4 => (uint)Status4_Obj.Int64Value;
		public uint Status5 => (uint)Status5_Obj.Int64Value;
		public uint Power_In => (uint)Power_In_Obj.Int64Value;
		public uint OpticalChannelIn => (uint)OpticalChannelIn_Obj.Int64Value;
		public uint ProgramNumberIn => (uint)ProgramNumberIn_Obj.Int64Value;
		public uint LaserNumberIn => (uint)LaserNumberIn_Obj.Int64Value;
		/// <summary>
		/// While Online is false the getter returns 0, but the setter still writes, so a value set
		/// offline reads back as 0 until Online turns true. The uint widens to long without loss.
		/// </summary>
		public uint Control { get => !Online ? 0 : (uint)Control_Obj.Int64Value; set => Control_Obj.Int64Value = value; }
		public uint Control1 { get => !Online ? 0 : (uint)Control1_Obj.Int64Value; set => Control1_Obj.Int64Value = value; }
		public uint Control2 { get => !Online ? 0 : (uint)Control2_Obj.Int64Value; set => Control2_Obj.Int64Value = value; }
		public uint Control3 { get => !Online ? 0 : (uint)Control3_Obj.Int64Value; set => Control3_Obj.Int64Value = value; }
		public uint Control4 { get => !Online ? 0 : (uint)Control4_Obj.Int64Value; set => Control4_Obj.Int64Value = value; }
		public uint PowerOut { get => !Online ? 0 : (uint)PowerOut_Obj.Int64Value; set => PowerOut_Obj.Int64Value = value; }
		public uint OpticalChannelOut { get => !Online ? 0 : (uint)OpticalChannelOut_Obj.Int64Value; set => OpticalChannelOut_Obj.Int64Value = value; }
		public uint ProgramNumberOut { get => !Online ? 0 : (uint)ProgramNumberOut_Obj.Int64Value; set => ProgramNumberOut_Obj.Int64Value = value; }
		public uint RampingTimeOut { get => !Online ? 0 : (uint)RampingTimeOut_Obj.Int64Value; set => RampingTimeOut_Obj.Int64Value = value; }
		public uint LaserNumberOut { get => !Online ? 0 : (uint)LaserNumberOut_Obj.Int64Value; set => LaserNumberOut_Obj.Int64Value = value; }

	}
}
