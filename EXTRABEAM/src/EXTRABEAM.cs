#region 使用命名空间

using Bravevia.MotionControl;

#endregion 使用命名空间

namespace Bravevia.MotionControl {
	/// <summary>
	/// 表示型号为 EXTRABEAM 的控制器的类
	/// </summary>
	public class EXTRABEAM : Controller {

		#region 构造函数

		/// <summary>
		/// 构造一个名称为 <paramref name="name"/> 且控制器编号为 <paramref name="CtrlNum"/>
		/// 的控制器之 <see cref="EXTRABEAM"/> 型号的对象，该对象使用已打开的总线
		/// <see cref="MotionControl.PhoenixBus"/> 对象 <paramref name="bus"/> 进行通信
		/// </summary>
		public EXTRABEAM (PhoenixBus bus, string name, int CtrlNum) : base(bus, name, CtrlNum, false) {
			// 初始化 In00 端口
			In00_Obj = new InAnalogPort(this, "In00_Obj", 0, 0, 2, true, -30000, 15000, 0, 0);

			// 初始化 In01 端口
			In01_Obj = new InAnalogPort(this, "In01_Obj", 1, 2, 2, true, -32768, 32767, 0, 0);

			// 初始化 In02 端口
			In02_Obj = new InAnalogPort(this, "In02_Obj", 2, 4, 2, false, 0, 65535, 0, 65535);

			// 初始化 In03 端口
			In03_Obj = new InAnalogPort(this, "In03_Obj", 3, 6, 2, false, 0, 65535, 0, 65535);

			// 初始化 In04 端口
			In04_Obj = new InAnalogPort(this, "In04_Obj", 4, 8, 2, true, -5000, 15000, 0, 0);

			// 初始化 In05 端口
			In05_Obj = new InAnalogPort(this, "In05_Obj", 5, 10, 2, true, -32768, 32767, 0, 0);

			// 初始化 In06 端口
			In06_Obj = new InAnalogPort(this, "In06_Obj", 6, 12, 2, false, 0, 32766, 0, 32766);

			// 初始化 In07 端口
			In07_Obj = new InAnalogPort(this, "In07_Obj", 7, 14, 2, false, 0, 65535, 0, 65535);

			// 初始化 In08 端口
			In08_Obj = new InAnalogPort(this, "In08_Obj", 8, 16, 2, false, 0, 65535, 0, 65535);

			// 初始化 In09 端口
			In09_Obj = new InAnalogPort(this, "In09_Obj", 9, 18, 2, false, 0, 65535, 0, 65535);

			// 初始化 In10 端口
			In10_Obj = new InAnalogPort(this, "In10_Obj", 10, 20, 2, true, 0, 30000, 0, 0);

			// 初始化 In11 端口
			In11_Obj = new InAnalogPort(this, "In11_Obj", 11, 22, 2, true, 0, 30000, 0, 0);

			// 初始化 In12 端口
			In12_Obj = new InAnalogPort(this, "In12_Obj", 12, 24, 2, true, 0, 1000, 0, 0);

			// 初始化 In13 端口
			In13_Obj = new InAnalogPort(this, "In13_Obj", 13, 26, 2, true, 0, 5000, 0, 0);

			// 初始化 In14 端口
			In14_Obj = new InAnalogPort(this, "In14_Obj", 14, 28, 2, true, 0, 1000, 0, 0);

			// 初始化 In15 端口
			In15_Obj = new InAnalogPort(this, "In15_Obj", 15, 30, 2, true, -32768, 32767, 0, 0);

			// 初始化 In16 端口
			In16_Obj = new InAnalogPort(this, "In16_Obj", 16, 32, 2, true, -1000, 5000, 0, 0);

			// 初始化 In17 端口
			In17_Obj = new InAnalogPort(this, "In17_Obj", 17, 34, 2, true, -32768, 32767, 0, 0);

			// 初始化 In18 端口
			In18_Obj = new InAnalogPort(this, "In18_Obj", 18, 36, 2, true, -1000, 5000, 0, 0);

			// 初始化 In19 端口
			In19_Obj = new InAnalogPort(this, "In19_Obj", 19, 38, 2, true, -32768, 32767, 0, 0);

			// 初始化 In20 端口
			In20_Obj = new InAnalogPort(this, "In20_Obj", 20, 40, 2, true, -1000, 5000, 0, 0);

			// 初始化 In21 端口
			In21_Obj = new InAnalogPort(this, "In21_Obj", 21, 42, 2, true, -32768, 32767, 0, 0);

			// 初始化 In22 端口
			In22_Obj = new InAnalogPort(this, "In22_Obj", 22, 44, 2, true, -32768, 32767, 0, 0);

			// 初始化 In23 端口
			In23_Obj = new InAnalogPort(this, "In23_Obj", 23, 46, 2, true, -1000, 5000, 0, 0);

			// 初始化 In24 端口
			In24_Obj = new InAnalogPort(this, "In24_Obj", 24, 48, 2, true, -32768, 32767, 0, 0);

			// 初始化 In25 端口
			In25_Obj = new InAnalogPort(this, "In25_Obj", 25, 50, 2, true, -1000, 5000, 0, 0);

			// 初始化 In26 端口
			In26_Obj = new InAnalogPort(this, "In26_Obj", 26, 52, 2, true, -32768, 32767, 0, 0);

			// 初始化 In27 端口
			In27_Obj = new InAnalogPort(this, "In27_Obj", 27, 54, 2, true, -32768, 32767, 0, 0);

			// 初始化 In28 端口
			In28_Obj = new InAnalogPort(this, "In28_Obj", 28, 56, 2, true, -32768, 32767, 0, 0);

			// 初始化 In29 端口
			In29_Obj = new InAnalogPort(this, "In29_Obj", 29, 58, 2, true, -32768, 32767, 0, 0);

			// 初始化 In30 端口
			In30_Obj = new InAnalogPort(this, "In30_Obj", 30, 60, 2, true, -1200, 1200, 0, 0);

			// 初始化 In31 端口
			In31_Obj = new InAnalogPort(this, "In31_Obj", 31, 62, 2, true, -1200, 1200, 0, 0);

			// 初始化 In32 端口
			In32_Obj = new InAnalogPort(this, "In32_Obj", 32, 64, 2, true, -1200, 1200, 0, 0);

			// 初始化 In33 端口
			In33_Obj = new InAnalogPort(this, "In33_Obj", 33, 66, 2, true, -32768, 32767, 0, 0);

			// 初始化 In34 端口
			In34_Obj = new InAnalogPort(this, "In34_Obj", 34, 68, 2, true, -32768, 32767, 0, 0);

			// 初始化 In35 端口
			In35_Obj = new InAnalogPort(this, "In35_Obj", 35, 70, 2, true, -32768, 32767, 0, 0);

			// 初始化 In36 端口
			In36_Obj = new InAnalogPort(this, "In36_Obj", 36, 72, 2, true, -32768, 32767, 0, 0);

			// 初始化 In37 端口
			In37_Obj = new InAnalogPort(this, "In37_Obj", 37, 74, 2, true, -32768, 32767, 0, 0);

			// 初始化 In38 端口
			In38_Obj = new InAnalogPort(this, "In38_Obj", 38, 76, 2, true, -32768, 32767, 0, 0);

			// 初始化 Out00 端口
			Out00_Obj = new OutAnalogPort(this, "Out00_Obj", 0, 0, 2, true, -30000, 15000, 0, 0);

			// 初始化 Out01 端口
			Out01_Obj = new OutAnalogPort(this, "Out01_Obj", 1, 2, 2, true, -32768, 32767, 0, 0);

			// 初始化 Out02 端口
			Out02_Obj = new OutAnalogPort(this, "Out02_Obj", 2, 4, 2, false, 0, 65535, 0, 65535);

			// 初始化 Out03 端口
			Out03_Obj = new OutAnalogPort(this, "Out03_Obj", 3, 6, 2, false, 0, 65535, 0, 65535);

			// 初始化 Out04 端口
			Out04_Obj = new OutAnalogPort(this, "Out04_Obj", 4, 8, 2, true, -32000, 32767, 0, 0);

			// 初始化 Out05 端口
			Out05_Obj = new OutAnalogPort(this, "Out05_Obj", 5, 10, 2, true, -32768, 32767, 0, 0);

			// 初始化 Out06 端口
			Out06_Obj = new OutAnalogPort(this, "Out06_Obj", 6, 12, 2, true, -32768, 32767, 0, 0);

			// 初始化 Out07 端口
			Out07_Obj = new OutAnalogPort(this, "Out07_Obj", 7, 14, 2, true, -32768, 32767, 0, 0);

			// 初始化 Out08 端口
			Out08_Obj = new OutAnalogPort(this, "Out08_Obj", 8, 16, 2, true, -32768, 32767, 0, 0);

			// 初始化 Out09 端口
			Out09_Obj = new OutAnalogPort(this, "Out09_Obj", 9, 18, 2, true, -32768, 32767, 0, 0);

			// 初始化 Out10 端口
			Out10_Obj = new OutAnalogPort(this, "Out10_Obj", 10, 20, 2, true, -32768, 32767, 0, 0);

			// 初始化 Out11 端口
			Out11_Obj = new OutAnalogPort(this, "Out11_Obj", 11, 22, 2, true, -32768, 32767, 0, 0);

			// 初始化 Out12 端口
			Out12_Obj = new OutAnalogPort(this, "Out12_Obj", 12, 24, 2, true, -32768, 32767, 0, 0);

			// 初始化 Out13 端口
			Out13_Obj = new OutAnalogPort(this, "Out13_Obj", 13, 26, 2, true, -32768, 32767, 0, 0);

			// 初始化 Out14 端口
			Out14_Obj = new OutAnalogPort(this, "Out14_Obj", 14, 28, 2, true, -32768, 32767, 0, 0);

			// 初始化 Out15 端口
			Out15_Obj = new OutAnalogPort(this, "Out15_Obj", 15, 30, 2, true, -32768, 32767, 0, 0);

			// 初始化 Out16 端口
			Out16_Obj = new OutAnalogPort(this, "Out16_Obj", 16, 32, 2, true, -32768, 32767, 0, 0);

			// 初始化 Out17 端口
			Out17_Obj = new OutAnalogPort(this, "Out17_Obj", 17, 34, 2, true, -32768, 32767, 0, 0);

			// 初始化 Out18 端口
			Out18_Obj = new OutAnalogPort(this, "Out18_Obj", 18, 36, 2, true, -32768, 32767, 0, 0);

			// 初始化 Out19 端口
			Out19_Obj = new OutAnalogPort(this, "Out19_Obj", 19, 38, 2, true, -32768, 32767, 0, 0);

			// 初始化 Out20 端口
			Out20_Obj = new OutAnalogPort(this, "Out20_Obj", 20, 40, 2, true, -32768, 32767, 0, 0);

			// 初始化 Out21 端口
			Out21_Obj = new OutAnalogPort(this, "Out21_Obj", 21, 42, 2, true, -32768, 32767, 0, 0);

			// 初始化 Out22 端口
			Out22_Obj = new OutAnalogPort(this, "Out22_Obj", 22, 44, 2, true, -32768, 32767, 0, 0);

			// 初始化 Out23 端口
			Out23_Obj = new OutAnalogPort(this, "Out23_Obj", 23, 46, 2, true, -32768, 32767, 0, 0);

			// 初始化 Out24 端口
			Out24_Obj = new OutAnalogPort(this, "Out24_Obj", 24, 48, 2, true, -32768, 32767, 0, 0);

			// 初始化 Out25 端口
			Out25_Obj = new OutAnalogPort(this, "Out25_Obj", 25, 50, 2, true, -32768, 32767, 0, 0);

			// 初始化 Out26 端口
			Out26_Obj = new OutAnalogPort(this, "Out26_Obj", 26, 52, 2, true, -32768, 32767, 0, 0);

			// 初始化 Out27 端口
			Out27_Obj = new OutAnalogPort(this, "Out27_Obj", 27, 54, 2, true, -32768, 32767, 0, 0);

			// 初始化 Out28 端口
			Out28_Obj = new OutAnalogPort(this, "Out28_Obj", 28, 56, 2, true, -32768, 32767, 0, 0);

			// 初始化 Out29 端口
			Out29_Obj = new OutAnalogPort(this, "Out29_Obj", 29, 58, 2, true, -32768, 32767, 0, 0);

			// 初始化 Out30 端口
			Out30_Obj = new OutAnalogPort(this, "Out30_Obj", 30, 60, 2, true, -32768, 32767, 0, 0);

			// 初始化 Out31 端口
			Out31_Obj = new OutAnalogPort(this, "Out31_Obj", 31, 62, 2, true, -32768, 32767, 0, 0);

			// 初始化 Out32 端口
			Out32_Obj = new OutAnalogPort(this, "Out32_Obj", 32, 64, 2, true, -32768, 32767, 0, 0);

			// 初始化 Out33 端口
			Out33_Obj = new OutAnalogPort(this, "Out33_Obj", 33, 66, 2, true, -32768, 32767, 0, 0);

			// 初始化 Out34 端口
			Out34_Obj = new OutAnalogPort(this, "Out34_Obj", 34, 68, 2, true, -32768, 32767, 0, 0);

			// 初始化 Out35 端口
			Out35_Obj = new OutAnalogPort(this, "Out35_Obj", 35, 70, 2, true, -32768, 32767, 0, 0);

			// 初始化 Out36 端口
			Out36_Obj = new OutAnalogPort(this, "Out36_Obj", 36, 72, 2, true, -32768, 32767, 0, 0);

			// 初始化 Out37 端口
			Out37_Obj = new OutAnalogPort(this, "Out37_Obj", 37, 74, 2, true, -32768, 32767, 0, 0);

			// 初始化 Out38 端口
			Out38_Obj = new OutAnalogPort(this, "Out38_Obj", 38, 76, 2, true, -32768, 32767, 0, 0);
		}
		#endregion 构造函数

		#region 输入端口属性

		#region In00 属性

		/// <summary>
		/// 获取 In00 输入端口的 16 位有符号整型值
		/// </summary>
		/// <remarks>振镜轴指令位置</remarks>
		public int In00 {
			// The cast from Int64Value to int keeps only the low 32 bits in an unchecked context;
			// a 16-bit signed reading such as -30000 passes through unchanged.
			get {
				// Input getters do not check Online, unlike the output getters, so this returns
				// whatever the port object holds even when the board is offline.
				return (int)In00_Obj.Int64Value;
			}
		}

		#endregion In00 属性

		#region In01 属性

		/// <summary>
		/// 获取 In01 输入端口的 16 位有符号整型值
		/// </summary>
		/// <remarks>振镜轴实际位置(编码器位置 )</remarks>
		public int In01 {
			get {
				return (int)In01_Obj.Int64Value;
			}
		}

		#endregion In01 属性

		#region In02 属性

		/// <summary>
		/// 获取 In02 输入端口的 16 位无符号整型值
		/// </summary>
		/// <remarks>激光管温度</remarks>
		public uint In02 {
			get {
				// The cast to uint keeps the low 32 bits; an unsigned 16-bit reading stays in 0 to
				// 65535, but a negative Int64Value would wrap to a large number, for example -1
				// becoming 4294967295.
				return (uint)In02_Obj.Int64Value;
			}
		}

		#endregion In02 属性

		#region In03 属性

		/// <summary>
		/// 获取 In03 输入端口的 16 位无符号整型值
		/// </summary>
		/// <remarks>驱动板温度</remarks>
		public uint In03 {
			get {
				return (uint)In03_Obj.Int64Value;
			}
		}

		#endregion In03 属性

		#region In04 属性

		/// <summary>
		/// 获取 In04 输入端口的 16 位有符号整型值
		/// </summary>
		/// <remarks>Z 轴实际位置</remarks>
		public int In04 {
			get {
				return (int)In04_Obj.Int64Value;
			}
		}

		#endregion In04 属性

		#region In05 属性

		/// <summary>
		/// 获取 In05 输入端口的 16 位有符号整型值
		/// </summary>
		/// <remarks>Z轴编码器位置 （高度半径）</remarks>
		public int In05 {
			get {
				return (int)In05_Obj.Int64Value;
			}
		}

		#endregion In05 属性

		#region In06 属性

		/// <summary>
		/// 获取 In06 输入端口的 16 位无符号整型值
		/// </summary>
		/// <remarks>气压测量</remarks>
		public uint In06 {
			get {
				// In06 is exposed as uint, as are In02, In03 and In07 to In09; the others in this
				// block are int, so callers must match the type per port.
				return (uint)In06_Obj.Int64Value;
			}
		}

		#endregion In06 属性

		#region In07 属性

		/// <summary>
		/// 获取 In07 输入端口的 16 位无符号整型值
		/// </summary>
		/// <remarks>电源 1 电压</remarks>
		public uint In07 {
			get {
				return (uint)In07_Obj.Int64Value;
			}
		}

		#endregion In07 属性

		#region In08 属性

		/// <summary>
		/// 获取 In08 输入端口的 16 位无符号整型值
		/// </summary>
		/// <remarks>电源 2 电压</remarks>
		public uint In08 {
			get {
				return (uint)In08_Obj.Int64Value;
			}
		}

		#endregion In08 属性

		#region In09 属性

		/// <summary>
		/// 获取 In09 输入端口的 16 位无符号整型值
		/// </summary>
		/// <remarks>占位AI - 未使用</remarks>
		public uint In09 {
			get {
				return (uint)In09_Obj.Int64Value;
			}
		}

		#endregion In09 属性

		#region In10 属性

		/// <summary>
		/// 获取 In10 输入端口的 16 位有符号整型值
		/// </summary>
		/// <remarks>未使用</remarks>
		public int In10 {
			// In10 is exposed as a signed int although the remark marks it unused; its getter
			// behaves like every other signed input.
			get {
				return (int)In10_Obj.Int64Value;
			}
		}

		#endregion In10 属性

		#region In11 属性

		/// <summary>
		/// 获取 In11 输入端口的 16 位有符号整型值
		/// </summary>
		/// <remarks>未使用</remarks>
		public int In11 {
			get {
				return (int)In11_Obj.Int64Value;
			}
		}

		#endregion In11 属性

		#region In12 属性

		/// <summary>
		/// 获取 In12 输入端口的 16 位有符号整型值
		/// </summary>
		/// <remarks>未使用</remarks>
		public int In12 {
			get {
				return (int)In12_Obj.Int64Value;
			}
		}

		#endregion In12 属性

		#region In13 属性

		/// <summary>
		/// 获取 In13 输入端口的 16 位有符号整型值
		/// </summary>
		/// <remarks>未使用</remarks>
		public int In13 {
			get {
				return (int)In13_Obj.Int64Value;
			}
		}

		#endregion In13 属性

		#region In14 属性

		/// <summary>
		/// 获取 In14 输入端口的 16 位有符号整型值
		/// </summary>
		/// <remarks>未使用</remarks>
		public int In14 {
			get {
				return (int)In14_Obj.Int64Value;
			}
		}

		#endregion In14 属性

		#region In15 属性

		/// <summary>
		/// 获取 In15 输入端口的 16 位有符号整型值
		/// </summary>
		/// <remarks>未使用</remarks>
		public int In15 {
			get {
				return (int)In15_Obj.Int64Value;
			}
		}

		#endregion In15 属性

		#region In16 属性

		/// <summary>
		/// 获取 In16 输入端口的 16 位有符号整型值
		/// </summary>
		/// <remarks>未使用</remarks>
		public int In16 {
			get {
				return (int)In16_Obj.Int64Value;
			}
		}

		#endregion In16 属性

		#region In17 属性

		/// <summary>
		/// 获取 In17 输入端口的 16 位有符号整型值
		/// </summary>
		/// <remarks>未使用</remarks>
		public int In17 {
			get {
				return (int)In17_Obj.Int64Value;
			}
		}

		#endregion In17 属性

		#region In18 属性

		/// <summary>
		/// 获取 In18 输入端口的 16 位有符号整型值
		/// </summary>
		/// <remarks>未使用</remarks>
		public int In18 {
			get {
				return (int)In18_Obj.Int64Value;
			}
		}

		#endregion In18 属性

		#region In19 属性

		/// <summary>
		/// 获取 In19 输入端口的 16 位有符号整型值
		/// </summary>
		/// <remarks>未使用</remarks>
		public int In19 {
			get {
				return (int)In19_Obj.Int64Value;
			}
		}

		#endregion In19 属性

		#region In20 属性

		/// <summary>
		/// 获取 In20 输入端口的 16 位有符号整型值
		/// </summary>
		/// <remarks>未使用</remarks>
		public int In20 {
			get {
				return (int)In20_Obj.Int64Value;
			}
		}

		#endregion In20 属性

		#region In21 属性

		/// <summary>
		/// 获取 In21 输入端口的 16 位有符号整型值
		/// </summary>
		/// <remarks>未使用</remarks>
		public int In21 {
			get {
				return (int)In21_Obj.Int64Value;
			}
		}

		#endregion In21 属性

		#region In22 属性

		/// <summary>
		/// 获取 In22 输入端口的 16 位有符号整型值
		/// </summary>
		/// <remarks>未使用</remarks>
		public int In22 {
			get {
				return (int)In22_Obj.Int64Value;
			}
		}

		#endregion In22 属性

		#region In23 属性

		/// <summary>
		/// 获取 In23 输入端口的 16 位有符号整型值
		/// </summary>
		/// <remarks>占位AI - 未使用</remarks>
		public int In23 {
			get {
				return (int)In23_Obj.Int64Value;
			}
		}

		#endregion In23 属性

		#region In24 属性

		/// <summary>
		/// 获取 In24 输入端口的 16 位有符号整型值
		/// </summary>
		/// <remarks>未使用</remarks>
		public int In24 {
			get {
				return (int)In24_Obj.Int64Value;
			}
		}

		#endregion In24 属性

		#region In25 属性

		/// <summary>
		/// 获取 In25 输入端口的 16 位有符号整型值
		/// </summary>
		/// <remarks>未使用</remarks>
		public int In25 {
			get {
				return (int)In25_Obj.Int64Value;
			}
		}

		#endregion In25 属性

		#region In26 属性

		/// <summary>
		/// 获取 In26 输入端口的 16 位有符号整型值
		/// </summary>
		/// <remarks>未使用</remarks>
		public int In26 {
			get {
				return (int)In26_Obj.Int64Value;
			}
		}

		#endregion In26 属性

		#region In27 属性

		/// <summary>
		/// 获取 In27 输入端口的 16 位有符号整型值
		/// </summary>
		/// <remarks>未使用</remarks>
		public int In27 {
			get {
				return (int)In27_Obj.Int64Value;
			}
		}

		#endregion In27 属性

		#region In28 属性

		/// <summary>
		/// 获取 In28 输入端口的 16 位有符号整型值
		/// </summary>
		/// <remarks>未使用</remarks>
		public int In28 {
			get {
				return (int)In28_Obj.Int64Value;
			}
		}

		#endregion In28 属性

		#region In29 属性

		/// <summary>
		/// 获取 In29 输入端口的 16 位有符号整型值
		/// </summary>
		/// <remarks>未使用</remarks>
		public int In29 {
			get {
				return (int)In29_Obj.Int64Value;
			}
		}

		#endregion In29 属性

		#region In30 属性

		/// <summary>
		/// 获取 In30 输入端口的 16 位有符号整型值
		/// </summary>
		/// <remarks>未使用</remarks>
		public int In30 {
			get {
				return (int)In30_Obj.Int64Value;
			}
		}

		#endregion In30 属性

		#region In31 属性

		/// <summary>
		/// 获取 In31 输入端口的 16 位有符号整型值
		/// </summary>
		/// <remarks>未使用</remarks>
		public int In31 {
			get {
				return (int)In31_Obj.Int64Value;
			}
		}

		#endregion In31 属性

		#region In32 属性

		/// <summary>
		/// 获取 In32 输入端口的 16 位有符号整型值
		/// </summary>
		/// <remarks>未使用</remarks>
		public int In32 {
			get {
				return (int)In32_Obj.Int64Value;
			}
		}

		#endregion In32 属性

		#region In33 属性

		/// <summary>
		/// 获取 In33 输入端口的 16 位有符号整型值
		/// </summary>
		/// <remarks>未使用</remarks>
		public int In33 {
			get {
				return (int)In33_Obj.Int64Value;
			}
		}

		#endregion In33 属性

		#region In34 属性

		/// <summary>
		/// 获取 In34 输入端口的 16 位有符号整型值
		/// </summary>
		/// <remarks>未使用</remarks>
		public int In34 {
			get {
				return (int)In34_Obj.Int64Value;
			}
		}

		#endregion In34 属性

		#region In35 属性

		/// <summary>
		/// 获取 In35 输入端口的 16 位有符号整型值
		/// </summary>
		/// <remarks>未使用</remarks>
		public int In35 {
			get {
				return (int)In35_Obj.Int64Value;
			}
		}

		#endregion In35 属性

		#region In36 属性

		/// <summary>
		/// 获取 In36 输入端口的 16 位有符号整型值
		/// </summary>
		/// <remarks>未使用</remarks>
		public int In36 {
			get {
				return (int)In36_Obj.Int64Value;
			}
		}

		#endregion In36 属性

		#region In37 属性

		/// <summary>
		/// 获取 In37 输入端口的 16 位有符号整型值
		/// </summary>
		/// <remarks>未使用</remarks>
		public int In37 {
			get {
				return (int)In37_Obj.Int64Value;
			}
		}

		#endregion In37 属性

		#region In38 属性

		/// <summary>
		/// 获取 In38 输入端口的 16 位有符号整型值
		/// </summary>
		/// <remarks>未使用</remarks>
		public int In38 {
			get {
				// The last input follows the same rule as the rest: no Online check, and
				// Int64Value is cast to int.
				return (int)In38_Obj.Int64Value;
			}
		}

		#endregion In38 属性

		#endregion 输入端口属性

		#region 输出端口属性

		#region Out00 属性

		/// <summary>
		/// 获取或设置 Out00 输出端口的 16 位有符号整型值
		/// </summary>
		/// <remarks>振镜轴指令位置</remarks>
		public int Out00 {
			get {
				// Offline reads return 0 without touching the port object, so a 0 here cannot be
				// told apart from a real zero on the board; check Online first if that matters.
				if (!Online) return 0;
				return (int)Out00_Obj.Int64Value;
			}
			set {
				// The setter has no Online check, unlike the getter, so a value can be assigned
				// while offline, and reading it back before going online still gives 0.
				Out00_Obj.Int64Value = value;
			}
		}

		#endregion Out00 属性

		#region Out01 属性

		/// <summary>
		/// 获取或设置 Out01 输出端口的 16 位有符号整型值
		/// </summary>
		/// <remarks>振镜轴实际位置(编码器位置 )</remarks>
		public int Out01 {
			get {
				if (!Online) return 0;
				return (int)Out01_Obj.Int64Value;
			}
			set {
				// The int value widens to long implicitly; no range check happens in this setter,
				// so any limits are up to the port object.
				Out01_Obj.Int64Value = value;
			}
		}

		#endregion Out01 属性

		#region Out02 属性

		/// <summary>
		/// 获取或设置 Out02 输出端口的 16 位无符号整型值
		/// </summary>
		/// <remarks>激光管温度</remarks>
		public uint Out02 {
			get {
				if (!Online) return 0;
				// Offline this returns 0 before the cast runs; online, the cast to uint wraps any
				// negative Int64Value into a large positive number.
				return (uint)Out02_Obj.Int64Value;
			}
			set {
				// A uint value widens to long implicitly, so the value stored here is never
				// negative; writes above 65535 are not limited by this setter.
				Out02_Obj.Int64Value = value;
			}
		}

		#endregion Out02 属性

		#region Out03 属性

		/// <summary>
		/// 获取或设置 Out03 输出端口的 16 位无符号整型值
		/// </summary>
		/// <remarks>驱动板温度</remarks>
		public uint Out03 {
			get {
				if (!Online) return 0;
				// Same offline rule as the other outputs: 0 is returned while offline, and the
				// unsigned cast applies only when online.
				return (uint)Out03_Obj.Int64Value;
			}
			set {
				Out03_Obj.Int64Value = value;
			}
		}

		#endregion Out03 属性

		#region Out04 属性

		/// <summary>
		/// 获取或设置 Out04 输出端口的 16 位有符号整型值
		/// </summary>
		/// <remarks>Z 轴运动指令</remarks>
		public int Out04 {
			get {
				if (!Online) return 0;
				// Out04 is read back as a signed int; offline it reads 0 even if a value was
				// written earlier.
				return (int)Out04_Obj.Int64Value;
			}
			set {
				// Writes go straight to the port object with no Online check and no clamping in
				// this class.
				Out04_Obj.Int64Value = value;
			}
		}

		#endregion Out04 属性

		#region Out05 属性

		/// <summary>
		/// 获取或设置 Out05 输出端口的 16 位有符号整型值
		/// </summary>
		/// <remarks>Z 轴伺服位置</remarks>
		public int Out05 {
			get {
				if (!Online) return 0;
				// Offline reads give 0; online reads truncate Int64Value to int.
				return (int)Out05_Obj.Int64Value;
			}
			set {
				Out05_Obj.Int64Value = value;
			}
		}

		#endregion Out05 属性

		#region Out06 属性

		/// <summary>
		/// 获取或设置 Out06 输出端口的 16 位有符号整型值
		/// </summary>
		/// <remarks>未使用</remarks>
		public int Out06 {
			get {
				if (!Online) return 0;
				return (int)Out06_Obj.Int64Value;
			}
			set {
				Out06_Obj.Int64Value = value;
			}
		}

		#endregion Out06 属性

		#region Out07 属性

		/// <summary>
		/// 获取或设置 Out07 输出端口的 16 位有符号整型值
		/// </summary>
		/// <remarks>未使用</remarks>
		public int Out07 {
			get {
				if (!Online) return 0;
				return (int)Out07_Obj.Int64Value;
			}
			set {
				Out07_Obj.Int64Value = value;
			}
		}

		#endregion Out07 属性

		#region Out08 属性

		/// <summary>
		/// 获取或设置 Out08 输出端口的 16 位有符号整型值
		/// </summary>
		/// <remarks>未使用</remarks>
		public int Out08 {
			get {
				if (!Online) return 0;
				return (int)Out08_Obj.Int64Value;
			}
			set {
				Out08_Obj.Int64Value = value;
			}
		}

		#endregion Out08 属性

		#region Out09 属性

		/// <summary>
		/// 获取或设置 Out09 输出端口的 16 位有符号整型值
		/// </summary>
		/// <remarks>未使用</remarks>
		public int Out09 {
			get {
				if (!Online) return 0;
				return (int)Out09_Obj.Int64Value;
			}
			set {
				Out09_Obj.Int64Value = value;
			}
		}

		#endregion Out09 属性

		#region Out10 属性

		/// <summary>
		/// 获取或设置 Out10 输出端口的 16 位有符号整型值
		/// </summary>
		/// <remarks>未使用</remarks>
		public int Out10 {
			get {
				if (!Online) return 0;
				return (int)Out10_Obj.Int64Value;
			}
			set {
				// Out06 to Out38 share the same shape: 0 when offline on read, and an
				// unconditional write on set.
				Out10_Obj.Int64Value = value;
			}
		}

		#endregion Out10 属性

		#region Out11 属性

		/// <summary>
		/// 获取或设置 Out11 输出端口的 16 位有符号整型值
		/// </summary>
		/// <remarks>未使用</remarks>
		public int Out11 {
			get {
				if (!Online) return 0;
				return (int)Out11_Obj.Int64Value;
			}
			set {
				Out11_Obj.Int64Value = value;
			}
		}

		#endregion Out11 属性

		#region Out12 属性

		/// <summary>
		/// 获取或设置 Out12 输出端口的 16 位有符号整型值
		/// </summary>
		/// <remarks>未使用</remarks>
		public int Out12 {
			get {
				if (!Online) return 0;
				return (int)Out12_Obj.Int64Value;
			}
			set {
				Out12_Obj.Int64Value = value;
			}
		}

		#endregion Out12 属性

		#region Out13 属性

		/// <summary>
		/// 获取或设置 Out13 输出端口的 16 位有符号整型值
		/// </summary>
		/// <remarks>未使用</remarks>
		public int Out13 {
			get {
				if (!Online) return 0;
				return (int)Out13_Obj.Int64Value;
			}
			set {
				Out13_Obj.Int64Value = value;
			}
		}

		#endregion Out13 属性

		#region Out14 属性

		/// <summary>
		/// 获取或设置 Out14 输出端口的 16 位有符号整型值
		/// </summary>
		/// <remarks>未使用</remarks>
		public int Out14 {
			get {
				if (!Online) return 0;
				return (int)Out14_Obj.Int64Value;
			}
			set {
				Out14_Obj.Int64Value = value;
			}
		}

		#endregion Out14 属性

		#region Out15 属性

		/// <summary>
		/// 获取或设置 Out15 输出端口的 16 位有符号整型值
		/// </summary>
		/// <remarks>未使用</remarks>
		public int Out15 {
			get {
				if (!Online) return 0;
				return (int)Out15_Obj.Int64Value;
			}
			set {
				Out15_Obj.Int64Value = value;
			}
		}

		#endregion Out15 属性

		#region Out16 属性

		/// <summary>
		/// 获取或设置 Out16 输出端口的 16 位有符号整型值
		/// </summary>
		/// <remarks>未使用</remarks>
		public int Out16 {
			get {
				if (!Online) return 0;
				return (int)Out16_Obj.Int64Value;
			}
			set {
				Out16_Obj.Int64Value = value;
			}
		}

		#endregion Out16 属性

		#region Out17 属性

		/// <summary>
		/// 获取或设置 Out17 输出端口的 16 位有符号整型值
		/// </summary>
		/// <remarks>未使用</remarks>
		public int Out17 {
			get {
				if (!Online) return 0;
				return (int)Out17_Obj.Int64Value;
			}
			set {
				Out17_Obj.Int64Value = value;
			}
		}

		#endregion Out17 属性

		#region Out18 属性

		/// <summary>
		/// 获取或设置 Out18 输出端口的 16 位有符号整型值
		/// </summary>
		/// <remarks>未使用</remarks>
		public int Out18 {
			get {
				if (!Online) return 0;
				return (int)Out18_Obj.Int64Value;
			}
			set {
				Out18_Obj.Int64Value = value;
			}
		}

		#endregion Out18 属性

		#region Out19 属性

		/// <summary>
		/// 获取或设置 Out19 输出端口的 16 位有符号整型值
		/// </summary>
		/// <remarks>未使用</remarks>
		public int Out19 {
			get {
				if (!Online) return 0;
				return (int)Out19_Obj.Int64Value;
			}
			set {
				Out19_Obj.Int64Value = value;
			}
		}

		#endregion Out19 属性

		#region Out20 属性

		/// <summary>
		/// 获取或设置 Out20 输出端口的 16 位有符号整型值
		/// </summary>
		/// <remarks>未使用</remarks>
		public int Out20 {
			get {
				if (!Online) return 0;
				return (int)Out20_Obj.Int64Value;
			}
			set {
				Out20_Obj.Int64Value = value;
			}
		}

		#endregion Out20 属性

		#region Out21 属性

		/// <summary>
		/// 获取或设置 Out21 输出端口的 16 位有符号整型值
		/// </summary>
		/// <remarks>未使用</remarks>
		public int Out21 {
			get {
				if (!Online) return 0;
				return (int)Out21_Obj.Int64Value;
			}
			set {
				Out21_Obj.Int64Value = value;
			}
		}

		#endregion Out21 属性

		#region Out22 属性

		/// <summary>
		/// 获取或设置 Out22 输出端口的 16 位有符号整型值
		/// </summary>
		/// <remarks>未使用</remarks>
		public int Out22 {
			get {
				if (!Online) return 0;
				return (int)Out22_Obj.Int64Value;
			}
			set {
				Out22_Obj.Int64Value = value;
			}
		}

		#endregion Out22 属性

		#region Out23 属性

		/// <summary>
		/// 获取或设置 Out23 输出端口的 16 位有符号整型值
		/// </summary>
		/// <remarks>未使用</remarks>
		public int Out23 {
			get {
				if (!Online) return 0;
				return (int)Out23_Obj.Int64Value;
			}
			set {
				Out23_Obj.Int64Value = value;
			}
		}

		#endregion Out23 属性

		#region Out24 属性

		/// <summary>
		/// 获取或设置 Out24 输出端口的 16 位有符号整型值
		/// </summary>
		/// <remarks>未使用</remarks>
		public int Out24 {
			get {
				if (!Online) return 0;
				return (int)Out24_Obj.Int64Value;
			}
			set {
				Out24_Obj.Int64Value = value;
			}
		}

		#endregion Out24 属性

		#region Out25 属性

		/// <summary>
		/// 获取或设置 Out25 输出端口的 16 位有符号整型值
		/// </summary>
		/// <remarks>未使用</remarks>
		public int Out25 {
			get {
				if (!Online) return 0;
				return (int)Out25_Obj.Int64Value;
			}
			set {
				Out25_Obj.Int64Value = value;
			}
		}

		#endregion Out25 属性

		#region Out26 属性

		/// <summary>
		/// 获取或设置 Out26 输出端口的 16 位有符号整型值
		/// </summary>
		/// <remarks>未使用</remarks>
		public int Out26 {
			get {
				if (!Online) return 0;
				return (int)Out26_Obj.Int64Value;
			}
			set {
				Out26_Obj.Int64Value = value;
			}
		}

		#endregion Out26 属性

		#region Out27 属性

		/// <summary>
		/// 获取或设置 Out27 输出端口的 16 位有符号整型值
		/// </summary>
		/// <remarks>未使用</remarks>
		public int Out27 {
			get {
				if (!Online) return 0;
				return (int)Out27_Obj.Int64Value;
			}
			set {
				Out27_Obj.Int64Value = value;
			}
		}

		#endregion Out27 属性

		#region Out28 属性

		/// <summary>
		/// 获取或设置 Out28 输出端口的 16 位有符号整型值
		/// </summary>
		/// <remarks>未使用</remarks>
		public int Out28 {
			get {
				if (!Online) return 0;
				return (int)Out28_Obj.Int64Value;
			}
			set {
				Out28_Obj.Int64Value = value;
			}
		}

		#endregion Out28 属性

		#region Out29 属性

		/// <summary>
		/// 获取或设置 Out29 输出端口的 16 位有符号整型值
		/// </summary>
		/// <remarks>未使用</remarks>
		public int Out29 {
			get {
				if (!Online) return 0;
				return (int)Out29_Obj.Int64Value;
			}
			set {
				Out29_Obj.Int64Value = value;
			}
		}

		#endregion Out29 属性

		#region Out30 属性

		/// <summary>
		/// 获取或设置 Out30 输出端口的 16 位有符号整型值
		/// </summary>
		/// <remarks>未使用</remarks>
		public int Out30 {
			get {
				if (!Online) return 0;
				return (int)Out30_Obj.Int64Value;
			}
			set {
				Out30_Obj.Int64Value = value;
			}
		}

		#endregion Out30 属性

		#region Out31 属性

		/// <summary>
		/// 获取或设置 Out31 输出端口的 16 位有符号整型值
		/// </summary>
		/// <remarks>未使用</remarks>
		public int Out31 {
			get {
				if (!Online) return 0;
				return (int)Out31_Obj.Int64Value;
			}
			set {
				Out31_Obj.Int64Value = value;
			}
		}

		#endregion Out31 属性

		#region Out32 属性

		/// <summary>
		/// 获取或设置 Out32 输出端口的 16 位有符号整型值
		/// </summary>
		/// <remarks>未使用</remarks>
		public int Out32 {
			get {
				if (!Online) return 0;
				return (int)Out32_Obj.Int64Value;
			}
			set {
				Out32_Obj.Int64Value = value;
			}
		}

		#endregion Out32 属性

		#region Out33 属性

		/// <summary>
		/// 获取或设置 Out33 输出端口的 16 位有符号整型值
		/// </summary>
		/// <remarks>未使用</remarks>
		public int Out33 {
			get {
				if (!Online) return 0;
				return (int)Out33_Obj.Int64Value;
			}
			set {
				Out33_Obj.Int64Value = value;
			}
		}

		#endregion Out33 属性

		#region Out34 属性

		/// <summary>
		/// 获取或设置 Out34 输出端口的 16 位有符号整型值
		/// </summary>
		/// <remarks>未使用</remarks>
		public int Out34 {
			get {
				if (!Online) return 0;
				return (int)Out34_Obj.Int64Value;
			}
			set {
				Out34_Obj.Int64Value = value;
			}
		}

		#endregion Out34 属性

		#region Out35 属性

		/// <summary>
		/// 获取或设置 Out35 输出端口的 16 位有符号整型值
		/// </summary>
		/// <remarks>未使用</remarks>
		public int Out35 {
			get {
				if (!Online) return 0;
				return (int)Out35_Obj.Int64Value;
			}
			set {
				Out35_Obj.Int64Value = value;
			}
		}

		#endregion Out35 属性

		#region Out36 属性

		/// <summary>
		/// 获取或设置 Out36 输出端口的 16 位有符号整型值
		/// </summary>
		/// <remarks>未使用</remarks>
		public int Out36 {
			get {
				if (!Online) return 0;
				return (int)Out36_Obj.Int64Value;
			}
			set {
				Out36_Obj.Int64Value = value;
			}
		}

		#endregion Out36 属性

		#region Out37 属性

		/// <summary>
		/// 获取或设置 Out37 输出端口的 16 位有符号整型值
		/// </summary>
		/// <remarks>未使用</remarks>
		public int Out37 {
			get {
				if (!Online) return 0;
				return (int)Out37_Obj.Int64Value;
			}
			set {
				Out37_Obj.Int64Value = value;
			}
		}

		#endregion Out37 属性

		#region Out38 属性

		/// <summary>
		/// 获取或设置 Out38 输出端口的 16 位有符号整型值
		/// </summary>
		/// <remarks>未使用</remarks>
		public int Out38 {
			get {
				if (!Online) return 0;
				// The last output follows the same rule as the rest: reads give 0 while offline,
				// and online reads cast Int64Value to int.
				return (int)Out38_Obj.Int64Value;
			}
			set {
				// The value is stored whether or not the board is online, matching every other
				// output setter in this class.
				Out38_Obj.Int64Value = value;
			}
		}

		#endregion Out38 属性

		#endregion 输出端口属性
	}
}
