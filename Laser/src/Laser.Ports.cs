namespace Bravevia.MotionControl
{
	/// <summary>
	/// The other half of Laser: its port objects, made in the constructor.
	/// </summary>
	public partial class Laser
	{
		/// <summary>
		/// Input ports. The private setters mean only Laser itself can assign them, so callers
		/// always read the instances the class created.
		/// </summary>
		public InAnalogPort Status_Obj { get; private set; }
		public InAnalogPort Status1_Obj { get; private set; }
		public InAnalogPort Status2_Obj { get; private set; }
		public InAnalogPort Status3_Obj { get; private set; }
		public InAnalogPort Status4_Obj { get; private set; }
		public InAnalogPort Status5_Obj { get; private set; }
		public InAnalogPort Power_In_Obj { get; private set; }
		public InAnalogPort OpticalChannelIn_Obj { get; private set; }
		public InAnalogPort ProgramNumberIn_Obj { get; private set; }
		public InAnalogPort LaserNumberIn_Obj { get; private set; }

		/// <summary>
		/// Output ports. There are five Control ports against six Status inputs, and RampingTimeOut
		/// has no input counterpart.
		/// </summary>
		public OutAnalogPort Control_Obj { get; private set; }
		public OutAnalogPort Control1_Obj { get; private set; }
		public OutAnalogPort Control2_Obj { get; private set; }
		public OutAnalogPort Control3_Obj { get; private set; }
		public OutAnalogPort Control4_Obj { get; private set; }
		public OutAnalogPort PowerOut_Obj { get; private set; }
		public OutAnalogPort OpticalChannelOut_Obj { get; private set; }
		public OutAnalogPort ProgramNumberOut_Obj { get; private set; }
		public OutAnalogPort RampingTimeOut_Obj { get; private set; }
		public OutAnalogPort LaserNumberOut_Obj { get; private set; }
	}
}
