/*
 * Exposes a controller's digital output bits as pairs of members: an OutBitPort auto-property that
 * holds a port object, and a bool property that reads and writes that port's Value. The groups run
 * in index order: On bits for axes 23 to 31, then AlarmReset and HoldEnable for axes 0 to 31, then
 * FOut ports 0 to 15. The bool properties keep no state of their own, so every read and write goes
 * straight to whichever port object is assigned at that moment. A port object must be assigned
 * before its bool property is used, because each accessor dereferences its port without a null
 * check.
 */
namespace Bravevia.MotionControl
{
	using System.Runtime.CompilerServices;

	public partial class LD22E_04 : Controller
	{
		/// <summary>
		/// Reads and writes go to Axis23_On_Obj, so this property stores no value of its own.
		/// Assigning true here and reading it back returns whatever that port's Value getter yields
		/// at the time of the read.
		/// </summary>
		public bool Axis23_On
		{
			// If Axis23_On_Obj is still null, which is the default for a reference-type property
			// nobody has assigned, this access throws NullReferenceException instead of returning
			// false.
			get
			{
				return this.Axis23_On_Obj.Value;
			}
			// The incoming bool goes to the port unchanged. Nothing here skips a write when the
			// new value equals the current one, so assigning the same value twice reaches the
			// port's setter twice.
			set
			{
				this.Axis23_On_Obj.Value = value;
			}
		}

		/// <summary>
		/// Every OutBitPort property in this partial class carries the same BitPortAttr arguments:
		/// three false positional values plus IsVisibility set to true. A port added to any of
		/// these groups can copy this attribute as written to match the others.
		/// </summary>
		[BitPortAttr(false, false, false, IsVisibility = true)]
		public OutBitPort Axis24_On_Obj
		{
			// The getter returns the stored reference as it is. Nothing creates a port on first
			// access, so the property stays null until some code assigns it.
			get;
			// The setter is public, so any caller can swap in a different port object. After a
			// swap, Axis24_On reads and writes the new port, and the previous port is no longer
			// reached through these members.
			set;
		}

		/// <summary>
		/// Example: setting Axis24_On = true runs Axis24_On_Obj.Value = true. A later read of
		/// Axis24_On calls that same port's Value getter, so the two stay in step because they
		/// share one place of storage, the port.
		/// </summary>
		public bool Axis24_On
		{
			get
			{
				return this.Axis24_On_Obj.Value;
			}
			set
			{
				this.Axis24_On_Obj.Value = value;
			}
		}

		/// <summary>
		/// None of these members assigns Axis25_On_Obj. It has to be set through its public setter
		/// or an initializer before the bool property below is used.
		/// </summary>
		[BitPortAttr(false, false, false, IsVisibility = true)]
		public OutBitPort Axis25_On_Obj
		{
			get;
			set;
		}

		/// <summary>
		/// The bool property offers the port's bit as a plain value. Code that needs the port
		/// object itself, for instance to hand it to another method, uses the _Obj member instead.
		/// </summary>
		public bool Axis25_On
		{
			get
			{
				return this.Axis25_On_Obj.Value;
			}
			set
			{
				this.Axis25_On_Obj.Value = value;
			}
		}

		[BitPortAttr(false, false, false, IsVisibility = true)]
		public OutBitPort Axis26_On_Obj
		{
			get;
			set;
		}

		/// <summary>
		/// Each bool property's name is its port's name without the _Obj suffix, and the axis
		/// number in both must agree. If a copied accessor kept another axis's port name, this
		/// property would drive that other axis's port.
		/// </summary>
		public bool Axis26_On
		{
			get
			{
				return this.Axis26_On_Obj.Value;
			}
			set
			{
				this.Axis26_On_Obj.Value = value;
			}
		}

		[BitPortAttr(false, false, false, IsVisibility = true)]
		public OutBitPort Axis27_On_Obj
		{
			get;
			set;
		}

		public bool Axis27_On
		{
			get
			{
				return this.Axis27_On_Obj.Value;
			}
			set
			{
				this.Axis27_On_Obj.Value = value;
			}
		}

		[BitPortAttr(false, false, false, IsVisibility = true)]
		public OutBitPort Axis28_On_Obj
		{
			get;
			set;
		}

		/// <summary>
		/// The getter and setter bodies are identical across the axis groups except for the port
		/// they reference. Changing how one bit is read or written means changing every pair the
		/// same way, or the properties stop behaving alike.
		/// </summary>
		public bool Axis28_On
		{
			get
			{
				return this.Axis28_On_Obj.Value;
			}
			set
			{
				this.Axis28_On_Obj.Value = value;
			}
		}

		[BitPortAttr(false, false, false, IsVisibility = true)]
		public OutBitPort Axis29_On_Obj
		{
			get;
			set;
		}

		/// <summary>
		/// Both accessors are single expressions with no branching, so the only ways this property
		/// can fail are a null port reference or an exception raised by the port's own Value
		/// accessors.
		/// </summary>
		public bool Axis29_On
		{
			get
			{
				return this.Axis29_On_Obj.Value;
			}
			set
			{
				this.Axis29_On_Obj.Value = value;
			}
		}

		[BitPortAttr(false, false, false, IsVisibility = true)]
		public OutBitPort Axis30_On_Obj
		{
			get;
			set;
		}

		/// <summary>
		/// No range check or conversion sits between the bool and the port. Whatever type Value
		/// has, it is returned from a bool getter and assigned from a bool, so it must convert to
		/// and from bool.
		/// </summary>
		public bool Axis30_On
		{
			get
			{
				return this.Axis30_On_Obj.Value;
			}
			set
			{
				this.Axis30_On_Obj.Value = value;
			}
		}

		[BitPortAttr(false, false, false, IsVisibility = true)]
		public OutBitPort Axis31_On_Obj
		{
			get;
			set;
		}

		/// <summary>
		/// Axis 31 is the highest axis index in every group here, so the On bool properties in this
		/// file span axes 23 to 31, nine properties in all.
		/// </summary>
		public bool Axis31_On
		{
			get
			{
				return this.Axis31_On_Obj.Value;
			}
			set
			{
				this.Axis31_On_Obj.Value = value;
			}
		}

		/// <summary>
		/// AlarmReset ports start here and run from axis 0 through 31 in index order, thirty-two
		/// port and bool pairs, ahead of the HoldEnable group that covers the same range.
		/// </summary>
		[BitPortAttr(false, false, false, IsVisibility = true)]
		public OutBitPort Axis0_AlarmReset_Obj
		{
			get;
			set;
		}

		/// <summary>
		/// Setting Axis0_AlarmReset writes only the AlarmReset port of axis 0. It does not touch
		/// that axis's HoldEnable port, which is a separate OutBitPort with its own Value.
		/// </summary>
		public bool Axis0_AlarmReset
		{
			get
			{
				// The read makes exactly one call to the port's Value getter and performs no
				// assignment of its own.
				return this.Axis0_AlarmReset_Obj.Value;
			}
			set
			{
				// Writing false and then true in two statements makes two separate setter calls on
				// the port, in that order. This property neither merges nor reorders them.
				this.Axis0_AlarmReset_Obj.Value = value;
			}
		}

		[BitPortAttr(false, false, false, IsVisibility = true)]
		public OutBitPort Axis1_AlarmReset_Obj
		{
			get;
			set;
		}

		public bool Axis1_AlarmReset
		{
			get
			{
				return this.Axis1_AlarmReset_Obj.Value;
			}
			set
			{
				this.Axis1_AlarmReset_Obj.Value = value;
			}
		}

		[BitPortAttr(false, false, false, IsVisibility = true)]
		public OutBitPort Axis2_AlarmReset_Obj
		{
			get;
			set;
		}

		public bool Axis2_AlarmReset
		{
			get
			{
				return this.Axis2_AlarmReset_Obj.Value;
			}
			set
			{
				this.Axis2_AlarmReset_Obj.Value = value;
			}
		}

		[BitPortAttr(false, false, false, IsVisibility = true)]
		public OutBitPort Axis3_AlarmReset_Obj
		{
			get;
			set;
		}

		public bool Axis3_AlarmReset
		{
			get
			{
				return this.Axis3_AlarmReset_Obj.Value;
			}
			set
			{
				this.Axis3_AlarmReset_Obj.Value = value;
			}
		}

		[BitPortAttr(false, false, false, IsVisibility = true)]
		public OutBitPort Axis4_AlarmReset_Obj
		{
			get;
			set;
		}

		public bool Axis4_AlarmReset
		{
			get
			{
				return this.Axis4_AlarmReset_Obj.Value;
			}
			set
			{
				this.Axis4_AlarmReset_Obj.Value = value;
			}
		}

		[BitPortAttr(false, false, false, IsVisibility = true)]
		public OutBitPort Axis5_AlarmReset_Obj
		{
			get;
			set;
		}

		public bool Axis5_AlarmReset
		{
			get
			{
				return this.Axis5_AlarmReset_Obj.Value;
			}
			set
			{
				this.Axis5_AlarmReset_Obj.Value = value;
			}
		}

		[BitPortAttr(false, false, false, IsVisibility = true)]
		public OutBitPort Axis6_AlarmReset_Obj
		{
			get;
			set;
		}

		public bool Axis6_AlarmReset
		{
			get
			{
				return this.Axis6_AlarmReset_Obj.Value;
			}
			set
			{
				this.Axis6_AlarmReset_Obj.Value = value;
			}
		}

		[BitPortAttr(false, false, false, IsVisibility = true)]
		public OutBitPort Axis7_AlarmReset_Obj
		{
			get;
			set;
		}

		public bool Axis7_AlarmReset
		{
			get
			{
				return this.Axis7_AlarmReset_Obj.Value;
			}
			set
			{
				this.Axis7_AlarmReset_Obj.Value = value;
			}
		}

		[BitPortAttr(false, false, false, IsVisibility = true)]
		public OutBitPort Axis8_AlarmReset_Obj
		{
			get;
			set;
		}

		public bool Axis8_AlarmReset
		{
			get
			{
				return this.Axis8_AlarmReset_Obj.Value;
			}
			set
			{
				this.Axis8_AlarmReset_Obj.Value = value;
			}
		}

		[BitPortAttr(false, false, false, IsVisibility = true)]
		public OutBitPort Axis9_AlarmReset_Obj
		{
			get;
			set;
		}

		public bool Axis9_AlarmReset
		{
			get
			{
				return this.Axis9_AlarmReset_Obj.Value;
			}
			set
			{
				this.Axis9_AlarmReset_Obj.Value = value;
			}
		}

		/// <summary>
		/// Axis numbers appear without leading zeros, so index 10 maps to Axis10_AlarmReset_Obj. A
		/// name built from an index by plain concatenation, such as "Axis" + 10 +
		/// "_AlarmReset_Obj", matches these declarations.
		/// </summary>
		[BitPortAttr(false, false, false, IsVisibility = true)]
		public OutBitPort Axis10_AlarmReset_Obj
		{
			get;
			set;
		}

		public bool Axis10_AlarmReset
		{
			get
			{
				return this.Axis10_AlarmReset_Obj.Value;
			}
			set
			{
				this.Axis10_AlarmReset_Obj.Value = value;
			}
		}

		[BitPortAttr(false, false, false, IsVisibility = true)]
		public OutBitPort Axis11_AlarmReset_Obj
		{
			get;
			set;
		}

		public bool Axis11_AlarmReset
		{
			get
			{
				return this.Axis11_AlarmReset_Obj.Value;
			}
			set
			{
				this.Axis11_AlarmReset_Obj.Value = value;
			}
		}

		[BitPortAttr(false, false, false, IsVisibility = true)]
		public OutBitPort Axis12_AlarmReset_Obj
		{
			get;
			set;
		}

		public bool Axis12_AlarmReset
		{
			get
			{
				return this.Axis12_AlarmReset_Obj.Value;
			}
			set
			{
				this.Axis12_AlarmReset_Obj.Value = value;
			}
		}

		[BitPortAttr(false, false, false, IsVisibility = true)]
		public OutBitPort Axis13_AlarmReset_Obj
		{
			get;
			set;
		}

		public bool Axis13_AlarmReset
		{
			get
			{
				return this.Axis13_AlarmReset_Obj.Value;
			}
			set
			{
				this.Axis13_AlarmReset_Obj.Value = value;
			}
		}

		[BitPortAttr(false, false, false, IsVisibility = true)]
		public OutBitPort Axis14_AlarmReset_Obj
		{
			get;
			set;
		}

		public bool Axis14_AlarmReset
		{
			get
			{
				return this.Axis14_AlarmReset_Obj.Value;
			}
			set
			{
				this.Axis14_AlarmReset_Obj.Value = value;
			}
		}

		[BitPortAttr(false, false, false, IsVisibility = true)]
		public OutBitPort Axis15_AlarmReset_Obj
		{
			get;
			set;
		}

		/// <summary>
		/// Axis 15 closes the first half of the AlarmReset range. Axes 16 to 31 follow with the
		/// same accessor bodies, differing only in the port they reference.
		/// </summary>
		public bool Axis15_AlarmReset
		{
			get
			{
				return this.Axis15_AlarmReset_Obj.Value;
			}
			set
			{
				this.Axis15_AlarmReset_Obj.Value = value;
			}
		}

		[BitPortAttr(false, false, false, IsVisibility = true)]
		public OutBitPort Axis16_AlarmReset_Obj
		{
			get;
			set;
		}

		public bool Axis16_AlarmReset
		{
			get
			{
				return this.Axis16_AlarmReset_Obj.Value;
			}
			set
			{
				this.Axis16_AlarmReset_Obj.Value = value;
			}
		}

		[BitPortAttr(false, false, false, IsVisibility = true)]
		public OutBitPort Axis17_AlarmReset_Obj
		{
			get;
			set;
		}

		public bool Axis17_AlarmReset
		{
			get
			{
				return this.Axis17_AlarmReset_Obj.Value;
			}
			set
			{
				this.Axis17_AlarmReset_Obj.Value = value;
			}
		}

		[BitPortAttr(false, false, false, IsVisibility = true)]
		public OutBitPort Axis18_AlarmReset_Obj
		{
			get;
			set;
		}

		public bool Axis18_AlarmReset
		{
			get
			{
				return this.Axis18_AlarmReset_Obj.Value;
			}
			set
			{
				this.Axis18_AlarmReset_Obj.Value = value;
			}
		}

		[BitPortAttr(false, false, false, IsVisibility = true)]
		public OutBitPort Axis19_AlarmReset_Obj
		{
			get;
			set;
		}

		public bool Axis19_AlarmReset
		{
			get
			{
				return this.Axis19_AlarmReset_Obj.Value;
			}
			set
			{
				this.Axis19_AlarmReset_Obj.Value = value;
			}
		}

		[BitPortAttr(false, false, false, IsVisibility = true)]
		public OutBitPort Axis20_AlarmReset_Obj
		{
			get;
			set;
		}

		public bool Axis20_AlarmReset
		{
			get
			{
				return this.Axis20_AlarmReset_Obj.Value;
			}
			set
			{
				this.Axis20_AlarmReset_Obj.Value = value;
			}
		}

		[BitPortAttr(false, false, false, IsVisibility = true)]
		public OutBitPort Axis21_AlarmReset_Obj
		{
			get;
			set;
		}

		public bool Axis21_AlarmReset
		{
			get
			{
				return this.Axis21_AlarmReset_Obj.Value;
			}
			set
			{
				this.Axis21_AlarmReset_Obj.Value = value;
			}
		}

		[BitPortAttr(false, false, false, IsVisibility = true)]
		public OutBitPort Axis22_AlarmReset_Obj
		{
			get;
			set;
		}

		public bool Axis22_AlarmReset
		{
			get
			{
				return this.Axis22_AlarmReset_Obj.Value;
			}
			set
			{
				this.Axis22_AlarmReset_Obj.Value = value;
			}
		}

		[BitPortAttr(false, false, false, IsVisibility = true)]
		public OutBitPort Axis23_AlarmReset_Obj
		{
			get;
			set;
		}

		/// <summary>
		/// Axis 23 is the first axis with a bool property in all three groups of this file: On,
		/// this AlarmReset, and HoldEnable.
		/// </summary>
		public bool Axis23_AlarmReset
		{
			get
			{
				return this.Axis23_AlarmReset_Obj.Value;
			}
			set
			{
				this.Axis23_AlarmReset_Obj.Value = value;
			}
		}

		[BitPortAttr(false, false, false, IsVisibility = true)]
		public OutBitPort Axis24_AlarmReset_Obj
		{
			get;
			set;
		}

		public bool Axis24_AlarmReset
		{
			get
			{
				return this.Axis24_AlarmReset_Obj.Value;
			}
			set
			{
				this.Axis24_AlarmReset_Obj.Value = value;
			}
		}

		[BitPortAttr(false, false, false, IsVisibility = true)]
		public OutBitPort Axis25_AlarmReset_Obj
		{
			get;
			set;
		}

		public bool Axis25_AlarmReset
		{
			get
			{
				return this.Axis25_AlarmReset_Obj.Value;
			}
			set
			{
				this.Axis25_AlarmReset_Obj.Value = value;
			}
		}

		[BitPortAttr(false, false, false, IsVisibility = true)]
		public OutBitPort Axis26_AlarmReset_Obj
		{
			get;
			set;
		}

		public bool Axis26_AlarmReset
		{
			get
			{
				return this.Axis26_AlarmReset_Obj.Value;
			}
			set
			{
				this.Axis26_AlarmReset_Obj.Value = value;
			}
		}

		[BitPortAttr(false, false, false, IsVisibility = true)]
		public OutBitPort Axis27_AlarmReset_Obj
		{
			get;
			set;
		}

		public bool Axis27_AlarmReset
		{
			get
			{
				return this.Axis27_AlarmReset_Obj.Value;
			}
			set
			{
				this.Axis27_AlarmReset_Obj.Value = value;
			}
		}

		[BitPortAttr(false, false, false, IsVisibility = true)]
		public OutBitPort Axis28_AlarmReset_Obj
		{
			get;
			set;
		}

		public bool Axis28_AlarmReset
		{
			get
			{
				return this.Axis28_AlarmReset_Obj.Value;
			}
			set
			{
				this.Axis28_AlarmReset_Obj.Value = value;
			}
		}

		[BitPortAttr(false, false, false, IsVisibility = true)]
		public OutBitPort Axis29_AlarmReset_Obj
		{
			get;
			set;
		}

		public bool Axis29_AlarmReset
		{
			get
			{
				return this.Axis29_AlarmReset_Obj.Value;
			}
			set
			{
				this.Axis29_AlarmReset_Obj.Value = value;
			}
		}

		[BitPortAttr(false, false, false, IsVisibility = true)]
		public OutBitPort Axis30_AlarmReset_Obj
		{
			get;
			set;
		}

		public bool Axis30_AlarmReset
		{
			get
			{
				return this.Axis30_AlarmReset_Obj.Value;
			}
			set
			{
				this.Axis30_AlarmReset_Obj.Value = value;
			}
		}

		[BitPortAttr(false, false, false, IsVisibility = true)]
		public OutBitPort Axis31_AlarmReset_Obj
		{
			get;
			set;
		}

		/// <summary>
		/// This is the last AlarmReset member. The range ends at 31 with no AlarmReset property for
		/// a higher index, so a loop over these names must stop at 31.
		/// </summary>
		public bool Axis31_AlarmReset
		{
			get
			{
				return this.Axis31_AlarmReset_Obj.Value;
			}
			set
			{
				this.Axis31_AlarmReset_Obj.Value = value;
			}
		}

		/// <summary>
		/// HoldEnable ports repeat the AlarmReset layout for axes 0 through 31, with the same
		/// attribute arguments and the same pass-through bool properties.
		/// </summary>
		[BitPortAttr(false, false, false, IsVisibility = true)]
		public OutBitPort Axis0_HoldEnable_Obj
		{
			get;
			set;
		}

		/// <summary>
		/// Assigning Axis0_HoldEnable changes only Axis0_HoldEnable_Obj.Value. To change several
		/// axes, a caller sets each property in turn, and the writes happen one after another with
		/// nothing grouping them.
		/// </summary>
		public bool Axis0_HoldEnable
		{
			get
			{
				// Polling this getter only calls the port's Value getter, so reading in a loop
				// adds no writes of its own to the port.
				return this.Axis0_HoldEnable_Obj.Value;
			}
			set
			{
				this.Axis0_HoldEnable_Obj.Value = value;
			}
		}

		[BitPortAttr(false, false, false, IsVisibility = true)]
		public OutBitPort Axis1_HoldEnable_Obj
		{
			get;
			set;
		}

		public bool Axis1_HoldEnable
		{
			get
			{
				return this.Axis1_HoldEnable_Obj.Value;
			}
			set
			{
				this.Axis1_HoldEnable_Obj.Value = value;
			}
		}

		[BitPortAttr(false, false, false, IsVisibility = true)]
		public OutBitPort Axis2_HoldEnable_Obj
		{
			get;
			set;
		}

		public bool Axis2_HoldEnable
		{
			get
			{
				return this.Axis2_HoldEnable_Obj.Value;
			}
			set
			{
				this.Axis2_HoldEnable_Obj.Value = value;
			}
		}

		[BitPortAttr(false, false, false, IsVisibility = true)]
		public OutBitPort Axis3_HoldEnable_Obj
		{
			get;
			set;
		}

		public bool Axis3_HoldEnable
		{
			get
			{
				return this.Axis3_HoldEnable_Obj.Value;
			}
			set
			{
				this.Axis3_HoldEnable_Obj.Value = value;
			}
		}

		[BitPortAttr(false, false, false, IsVisibility = true)]
		public OutBitPort Axis4_HoldEnable_Obj
		{
			get;
			set;
		}

		public bool Axis4_HoldEnable
		{
			get
			{
				return this.Axis4_HoldEnable_Obj.Value;
			}
			set
			{
				this.Axis4_HoldEnable_Obj.Value = value;
			}
		}

		[BitPortAttr(false, false, false, IsVisibility = true)]
		public OutBitPort Axis5_HoldEnable_Obj
		{
			get;
			set;
		}

		public bool Axis5_HoldEnable
		{
			get
			{
				return this.Axis5_HoldEnable_Obj.Value;
			}
			set
			{
				this.Axis5_HoldEnable_Obj.Value = value;
			}
		}

		[BitPortAttr(false, false, false, IsVisibility = true)]
		public OutBitPort Axis6_HoldEnable_Obj
		{
			get;
			set;
		}

		public bool Axis6_HoldEnable
		{
			get
			{
				return this.Axis6_HoldEnable_Obj.Value;
			}
			set
			{
				this.Axis6_HoldEnable_Obj.Value = value;
			}
		}

		[BitPortAttr(false, false, false, IsVisibility = true)]
		public OutBitPort Axis7_HoldEnable_Obj
		{
			get;
			set;
		}

		public bool Axis7_HoldEnable
		{
			get
			{
				return this.Axis7_HoldEnable_Obj.Value;
			}
			set
			{
				this.Axis7_HoldEnable_Obj.Value = value;
			}
		}

		[BitPortAttr(false, false, false, IsVisibility = true)]
		public OutBitPort Axis8_HoldEnable_Obj
		{
			get;
			set;
		}

		public bool Axis8_HoldEnable
		{
			get
			{
				return this.Axis8_HoldEnable_Obj.Value;
			}
			set
			{
				this.Axis8_HoldEnable_Obj.Value = value;
			}
		}

		[BitPortAttr(false, false, false, IsVisibility = true)]
		public OutBitPort Axis9_HoldEnable_Obj
		{
			get;
			set;
		}

		public bool Axis9_HoldEnable
		{
			get
			{
				return this.Axis9_HoldEnable_Obj.Value;
			}
			set
			{
				this.Axis9_HoldEnable_Obj.Value = value;
			}
		}

		[BitPortAttr(false, false, false, IsVisibility = true)]
		public OutBitPort Axis10_HoldEnable_Obj
		{
			get;
			set;
		}

		public bool Axis10_HoldEnable
		{
			get
			{
				return this.Axis10_HoldEnable_Obj.Value;
			}
			set
			{
				this.Axis10_HoldEnable_Obj.Value = value;
			}
		}

		[BitPortAttr(false, false, false, IsVisibility = true)]
		public OutBitPort Axis11_HoldEnable_Obj
		{
			get;
			set;
		}

		public bool Axis11_HoldEnable
		{
			get
			{
				return this.Axis11_HoldEnable_Obj.Value;
			}
			set
			{
				this.Axis11_HoldEnable_Obj.Value = value;
			}
		}

		[BitPortAttr(false, false, false, IsVisibility = true)]
		public OutBitPort Axis12_HoldEnable_Obj
		{
			get;
			set;
		}

		public bool Axis12_HoldEnable
		{
			get
			{
				return this.Axis12_HoldEnable_Obj.Value;
			}
			set
			{
				this.Axis12_HoldEnable_Obj.Value = value;
			}
		}

		[BitPortAttr(false, false, false, IsVisibility = true)]
		public OutBitPort Axis13_HoldEnable_Obj
		{
			get;
			set;
		}

		public bool Axis13_HoldEnable
		{
			get
			{
				return this.Axis13_HoldEnable_Obj.Value;
			}
			set
			{
				this.Axis13_HoldEnable_Obj.Value = value;
			}
		}

		/// <summary>
		/// Axis 14 sits in the middle of the HoldEnable range. Its port and bool property are
		/// indexed the same way as axis 14 in the AlarmReset group, so the same axis number selects
		/// the matching bit in both groups.
		/// </summary>
		[BitPortAttr(false, false, false, IsVisibility = true)]
		public OutBitPort Axis14_HoldEnable_Obj
		{
			get;
			set;
		}

		public bool Axis14_HoldEnable
		{
			get
			{
				return this.Axis14_HoldEnable_Obj.Value;
			}
			set
			{
				this.Axis14_HoldEnable_Obj.Value = value;
			}
		}

		[BitPortAttr(false, false, false, IsVisibility = true)]
		public OutBitPort Axis15_HoldEnable_Obj
		{
			get;
			set;
		}

		public bool Axis15_HoldEnable
		{
			get
			{
				return this.Axis15_HoldEnable_Obj.Value;
			}
			set
			{
				this.Axis15_HoldEnable_Obj.Value = value;
			}
		}

		[BitPortAttr(false, false, false, IsVisibility = true)]
		public OutBitPort Axis16_HoldEnable_Obj
		{
			get;
			set;
		}

		public bool Axis16_HoldEnable
		{
			get
			{
				return this.Axis16_HoldEnable_Obj.Value;
			}
			set
			{
				this.Axis16_HoldEnable_Obj.Value = value;
			}
		}

		[BitPortAttr(false, false, false, IsVisibility = true)]
		public OutBitPort Axis17_HoldEnable_Obj
		{
			get;
			set;
		}

		public bool Axis17_HoldEnable
		{
			get
			{
				return this.Axis17_HoldEnable_Obj.Value;
			}
			set
			{
				this.Axis17_HoldEnable_Obj.Value = value;
			}
		}

		[BitPortAttr(false, false, false, IsVisibility = true)]
		public OutBitPort Axis18_HoldEnable_Obj
		{
			get;
			set;
		}

		public bool Axis18_HoldEnable
		{
			get
			{
				return this.Axis18_HoldEnable_Obj.Value;
			}
			set
			{
				this.Axis18_HoldEnable_Obj.Value = value;
			}
		}

		[BitPortAttr(false, false, false, IsVisibility = true)]
		public OutBitPort Axis19_HoldEnable_Obj
		{
			get;
			set;
		}

		public bool Axis19_HoldEnable
		{
			get
			{
				return this.Axis19_HoldEnable_Obj.Value;
			}
			set
			{
				this.Axis19_HoldEnable_Obj.Value = value;
			}
		}

		/// <summary>
		/// Because the _Obj setters are public, two property names could be given the same
		/// OutBitPort instance. Then writing either bool property changes the Value that both of
		/// them read.
		/// </summary>
		[BitPortAttr(false, false, false, IsVisibility = true)]
		public OutBitPort Axis20_HoldEnable_Obj
		{
			get;
			set;
		}

		public bool Axis20_HoldEnable
		{
			get
			{
				return this.Axis20_HoldEnable_Obj.Value;
			}
			set
			{
				this.Axis20_HoldEnable_Obj.Value = value;
			}
		}

		[BitPortAttr(false, false, false, IsVisibility = true)]
		public OutBitPort Axis21_HoldEnable_Obj
		{
			get;
			set;
		}

		public bool Axis21_HoldEnable
		{
			get
			{
				return this.Axis21_HoldEnable_Obj.Value;
			}
			set
			{
				this.Axis21_HoldEnable_Obj.Value = value;
			}
		}

		[BitPortAttr(false, false, false, IsVisibility = true)]
		public OutBitPort Axis22_HoldEnable_Obj
		{
			get;
			set;
		}

		public bool Axis22_HoldEnable
		{
			get
			{
				return this.Axis22_HoldEnable_Obj.Value;
			}
			set
			{
				this.Axis22_HoldEnable_Obj.Value = value;
			}
		}

		[BitPortAttr(false, false, false, IsVisibility = true)]
		public OutBitPort Axis23_HoldEnable_Obj
		{
			get;
			set;
		}

		/// <summary>
		/// For axis 23, the On, AlarmReset and HoldEnable bool properties each go through a
		/// different port object. Setting one of them leaves the other two unchanged unless their
		/// ports were assigned the same instance.
		/// </summary>
		public bool Axis23_HoldEnable
		{
			get
			{
				return this.Axis23_HoldEnable_Obj.Value;
			}
			set
			{
				this.Axis23_HoldEnable_Obj.Value = value;
			}
		}

		[BitPortAttr(false, false, false, IsVisibility = true)]
		public OutBitPort Axis24_HoldEnable_Obj
		{
			get;
			set;
		}

		public bool Axis24_HoldEnable
		{
			get
			{
				return this.Axis24_HoldEnable_Obj.Value;
			}
			set
			{
				this.Axis24_HoldEnable_Obj.Value = value;
			}
		}

		[BitPortAttr(false, false, false, IsVisibility = true)]
		public OutBitPort Axis25_HoldEnable_Obj
		{
			get;
			set;
		}

		public bool Axis25_HoldEnable
		{
			get
			{
				return this.Axis25_HoldEnable_Obj.Value;
			}
			set
			{
				this.Axis25_HoldEnable_Obj.Value = value;
			}
		}

		[BitPortAttr(false, false, false, IsVisibility = true)]
		public OutBitPort Axis26_HoldEnable_Obj
		{
			get;
			set;
		}

		public bool Axis26_HoldEnable
		{
			get
			{
				return this.Axis26_HoldEnable_Obj.Value;
			}
			set
			{
				this.Axis26_HoldEnable_Obj.Value = value;
			}
		}

		[BitPortAttr(false, false, false, IsVisibility = true)]
		public OutBitPort Axis27_HoldEnable_Obj
		{
			get;
			set;
		}

		public bool Axis27_HoldEnable
		{
			get
			{
				return this.Axis27_HoldEnable_Obj.Value;
			}
			set
			{
				this.Axis27_HoldEnable_Obj.Value = value;
			}
		}

		[BitPortAttr(false, false, false, IsVisibility = true)]
		public OutBitPort Axis28_HoldEnable_Obj
		{
			get;
			set;
		}

		public bool Axis28_HoldEnable
		{
			get
			{
				return this.Axis28_HoldEnable_Obj.Value;
			}
			set
			{
				this.Axis28_HoldEnable_Obj.Value = value;
			}
		}

		[BitPortAttr(false, false, false, IsVisibility = true)]
		public OutBitPort Axis29_HoldEnable_Obj
		{
			get;
			set;
		}

		public bool Axis29_HoldEnable
		{
			get
			{
				return this.Axis29_HoldEnable_Obj.Value;
			}
			set
			{
				this.Axis29_HoldEnable_Obj.Value = value;
			}
		}

		[BitPortAttr(false, false, false, IsVisibility = true)]
		public OutBitPort Axis30_HoldEnable_Obj
		{
			get;
			set;
		}

		public bool Axis30_HoldEnable
		{
			get
			{
				return this.Axis30_HoldEnable_Obj.Value;
			}
			set
			{
				this.Axis30_HoldEnable_Obj.Value = value;
			}
		}

		[BitPortAttr(false, false, false, IsVisibility = true)]
		public OutBitPort Axis31_HoldEnable_Obj
		{
			get;
			set;
		}

		/// <summary>
		/// This closes the HoldEnable group at axis 31, the same upper bound as the AlarmReset
		/// group.
		/// </summary>
		public bool Axis31_HoldEnable
		{
			get
			{
				return this.Axis31_HoldEnable_Obj.Value;
			}
			set
			{
				this.Axis31_HoldEnable_Obj.Value = value;
			}
		}

		/// <summary>
		/// FOut ports are numbered 0 to 15 with no axis index. They use the same attribute and the
		/// same port-and-bool pairing as the axis groups.
		/// </summary>
		[BitPortAttr(false, false, false, IsVisibility = true)]
		public OutBitPort FOut0_Obj
		{
			get;
			set;
		}

		/// <summary>
		/// Example: FOut0 = true followed by FOut1 = false makes two independent writes, one to
		/// FOut0_Obj.Value and one to FOut1_Obj.Value, and neither write affects the other port.
		/// </summary>
		public bool FOut0
		{
			get
			{
				// The result is the port's Value at the moment of the call. A caller that needs a
				// consistent view of several FOut bits reads each one once and keeps the resulting
				// bools.
				return this.FOut0_Obj.Value;
			}
			set
			{
				this.FOut0_Obj.Value = value;
			}
		}

		[BitPortAttr(false, false, false, IsVisibility = true)]
		public OutBitPort FOut1_Obj
		{
			get;
			set;
		}

		public bool FOut1
		{
			get
			{
				return this.FOut1_Obj.Value;
			}
			set
			{
				this.FOut1_Obj.Value = value;
			}
		}

		[BitPortAttr(false, false, false, IsVisibility = true)]
		public OutBitPort FOut2_Obj
		{
			get;
			set;
		}

		public bool FOut2
		{
			get
			{
				return this.FOut2_Obj.Value;
			}
			set
			{
				this.FOut2_Obj.Value = value;
			}
		}

		[BitPortAttr(false, false, false, IsVisibility = true)]
		public OutBitPort FOut3_Obj
		{
			get;
			set;
		}

		public bool FOut3
		{
			get
			{
				return this.FOut3_Obj.Value;
			}
			set
			{
				this.FOut3_Obj.Value = value;
			}
		}

		[BitPortAttr(false, false, false, IsVisibility = true)]
		public OutBitPort FOut4_Obj
		{
			get;
			set;
		}

		public bool FOut4
		{
			get
			{
				return this.FOut4_Obj.Value;
			}
			set
			{
				this.FOut4_Obj.Value = value;
			}
		}

		[BitPortAttr(false, false, false, IsVisibility = true)]
		public OutBitPort FOut5_Obj
		{
			get;
			set;
		}

		public bool FOut5
		{
			get
			{
				return this.FOut5_Obj.Value;
			}
			set
			{
				this.FOut5_Obj.Value = value;
			}
		}

		[BitPortAttr(false, false, false, IsVisibility = true)]
		public OutBitPort FOut6_Obj
		{
			get;
			set;
		}

		public bool FOut6
		{
			get
			{
				return this.FOut6_Obj.Value;
			}
			set
			{
				this.FOut6_Obj.Value = value;
			}
		}

		[BitPortAttr(false, false, false, IsVisibility = true)]
		public OutBitPort FOut7_Obj
		{
			get;
			set;
		}

		public bool FOut7
		{
			get
			{
				return this.FOut7_Obj.Value;
			}
			set
			{
				this.FOut7_Obj.Value = value;
			}
		}

		/// <summary>
		/// FOut8 begins the upper half of the sixteen FOut ports. Indexes 8 to 15 follow the same
		/// pattern as 0 to 7.
		/// </summary>
		[BitPortAttr(false, false, false, IsVisibility = true)]
		public OutBitPort FOut8_Obj
		{
			get;
			set;
		}

		public bool FOut8
		{
			get
			{
				return this.FOut8_Obj.Value;
			}
			set
			{
				this.FOut8_Obj.Value = value;
			}
		}

		[BitPortAttr(false, false, false, IsVisibility = true)]
		public OutBitPort FOut9_Obj
		{
			get;
			set;
		}

		public bool FOut9
		{
			get
			{
				return this.FOut9_Obj.Value;
			}
			set
			{
				this.FOut9_Obj.Value = value;
			}
		}

		[BitPortAttr(false, false, false, IsVisibility = true)]
		public OutBitPort FOut10_Obj
		{
			get;
			set;
		}

		public bool FOut10
		{
			get
			{
				return this.FOut10_Obj.Value;
			}
			set
			{
				this.FOut10_Obj.Value = value;
			}
		}

		[BitPortAttr(false, false, false, IsVisibility = true)]
		public OutBitPort FOut11_Obj
		{
			get;
			set;
		}

		public bool FOut11
		{
			get
			{
				return this.FOut11_Obj.Value;
			}
			set
			{
				this.FOut11_Obj.Value = value;
			}
		}

		[BitPortAttr(false, false, false, IsVisibility = true)]
		public OutBitPort FOut12_Obj
		{
			get;
			set;
		}

		public bool FOut12
		{
			get
			{
				return this.FOut12_Obj.Value;
			}
			set
			{
				this.FOut12_Obj.Value = value;
			}
		}

		[BitPortAttr(false, false, false, IsVisibility = true)]
		public OutBitPort FOut13_Obj
		{
			get;
			set;
		}

		public bool FOut13
		{
			get
			{
				return this.FOut13_Obj.Value;
			}
			set
			{
				this.FOut13_Obj.Value = value;
			}
		}

		[BitPortAttr(false, false, false, IsVisibility = true)]
		public OutBitPort FOut14_Obj
		{
			get;
			set;
		}

		public bool FOut14
		{
			get
			{
				return this.FOut14_Obj.Value;
			}
			set
			{
				this.FOut14_Obj.Value = value;
			}
		}

		/// <summary>
		/// FOut15_Obj is the highest-numbered FOut port, and code reaches its bit through
		/// FOut15_Obj.Value.
		/// </summary>
		[BitPortAttr(false, false, false, IsVisibility = true)]
		public OutBitPort FOut15_Obj
		{
			get;
			set;
		}
	}
}
