/*
 * Exposes a controller on a PhoenixBus as fourteen 4-byte input channels and six 4-byte output
 * channels, each backed by an analog port object built in the constructor. Typed properties turn
 * each port's Int64Value into a uint or int: inputs are read-only, outputs can be read and
 * written. Output getters return 0 while the controller is not Online, whereas input getters read
 * the port whatever the Online state. The ports exist once construction ends, so every property
 * can be used straight away.
 */
namespace Bravevia.MotionControl
{
    public class TordaVia : Controller
    {
        /// <summary>
        /// Channel n gets index n-1 and byte offset 4*(n-1): In14 is index 13 at offset 52, so the
        /// inputs cover bytes 0 to 55 and the outputs bytes 0 to 23.
        /// </summary>
        public TordaVia(PhoenixBus bus, string name, int CtrlNum) : base(bus, name, CtrlNum, false)
        {

            In01_Obj = new InAnalogPort(this, "In01_Obj", 0, 0, 4, false, 0, 0xFFFFFFFF, 0, 0xFFFFFFFF);
            In02_Obj = new InAnalogPort(this, "In02_Obj", 1, 4, 4, false, 0, 0xFFFFFFFF, 0, 0xFFFFFFFF);
            In03_Obj = new InAnalogPort(this, "In03_Obj", 2, 8, 4, false, 0, 0xFFFFFFFF, 0, 0xFFFFFFFF);
            In04_Obj = new InAnalogPort(this, "In04_Obj", 3, 12, 4, false, 0, 0xFFFFFFFF, 0, 0xFFFFFFFF);
            // In05 and In06 are the only signed inputs, spanning the full 32-bit signed range;
            // every other input is unsigned, from 0 to 0xFFFFFFFF.
            In05_Obj = new InAnalogPort(this, "In05_Obj", 4, 16, 4, true, -2147483648, 2147483647, 0, 0);
            In06_Obj = new InAnalogPort(this, "In06_Obj", 5, 20, 4, true, -2147483648, 2147483647, 0, 0);
            In07_Obj = new InAnalogPort(this, "In07_Obj", 6, 24, 4, false, 0, 0xFFFFFFFF, 0, 0xFFFFFFFF);
            In08_Obj = new InAnalogPort(this, "In08_Obj", 7, 28, 4, false, 0, 0xFFFFFFFF, 0, 0xFFFFFFFF);
            In09_Obj = new InAnalogPort(this, "In09_Obj", 8, 32, 4, false, 0, 0xFFFFFFFF, 0, 0xFFFFFFFF);
            In10_Obj = new InAnalogPort(this, "In10_Obj", 9, 36, 4, false, 0, 0xFFFFFFFF, 0, 0xFFFFFFFF);
            In11_Obj = new InAnalogPort(this, "In11_Obj", 10, 40, 4, false, 0, 0xFFFFFFFF, 0, 0xFFFFFFFF);
            In12_Obj = new InAnalogPort(this, "In12_Obj", 11, 44, 4, false, 0, 0xFFFFFFFF, 0, 0xFFFFFFFF);
            In13_Obj = new InAnalogPort(this, "In13_Obj", 12, 48, 4, false, 0, 0xFFFFFFFF, 0, 0xFFFFFFFF);
            In14_Obj = new InAnalogPort(this, "In14_Obj", 13, 52, 4, false, 0, 0xFFFFFFFF, 0, 0xFFFFFFFF);
            Out01_Obj = new OutAnalogPort(this, "Out01_Obj", 0, 0, 4, false, 0, 0xFFFFFFFF, 0, 0xFFFFFFFF);
            Out02_Obj = new OutAnalogPort(this, "Out02_Obj", 1, 4, 4, false, 0, 0xFFFFFFFF, 0, 0xFFFFFFFF);
            Out03_Obj = new OutAnalogPort(this, "Out03_Obj", 2, 8, 4, false, 0, 0xFFFFFFFF, 0, 0xFFFFFFFF);
            Out04_Obj = new OutAnalogPort(this, "Out04_Obj", 3, 12, 4, false, 0, 0xFFFFFFFF, 0, 0xFFFFFFFF);
            // Out05 is the only signed output; Out06 is unsigned even though In06, at the same
            // index and offset, is signed.
            Out05_Obj = new OutAnalogPort(this, "Out05_Obj", 4, 16, 4, true, -2147483648, 2147483647, 0, 0);
            Out06_Obj = new OutAnalogPort(this, "Out06_Obj", 5, 20, 4, false, 0, 0xFFFFFFFF, 0, 0xFFFFFFFF);
        }

        public uint In01
        {
            get
            {
                // The unsigned port range 0 to 0xFFFFFFFF fits a uint exactly, so the cast returns
                // the stored value unchanged.
                return (uint)In01_Obj.Int64Value;
            }
        }

        public uint In02
        {
            get
            {
                return (uint)In02_Obj.Int64Value;
            }
        }

        public uint In03
        {
            get
            {
                return (uint)In03_Obj.Int64Value;
            }
        }

        public uint In04
        {
            get
            {
                return (uint)In04_Obj.Int64Value;
            }
        }

        public int In05
        {
            get
            {
                // A signed port value such as -5 is held as the Int64 -5 and comes back as -5
                // through this cast.
                return (int)In05_Obj.Int64Value;
            }
        }

        public int In06
        {
            get
            {
                return (int)In06_Obj.Int64Value;
            }
        }

        public uint In07
        {
            get
            {
                return (uint)In07_Obj.Int64Value;
            }
        }

        public uint In08
        {
            get
            {
                return (uint)In08_Obj.Int64Value;
            }
        }

        public uint In09
        {
            get
            {
                return (uint)In09_Obj.Int64Value;
            }
        }

        public uint In10
        {
            get
            {
                return (uint)In10_Obj.Int64Value;
            }
        }

        public uint In11
        {
            get
            {
                return (uint)In11_Obj.Int64Value;
            }
        }

        public uint In12
        {
            get
            {
                return (uint)In12_Obj.Int64Value;
            }
        }

        public uint In13
        {
            get
            {
                return (uint)In13_Obj.Int64Value;
            }
        }

        public uint In14
        {
            get
            {
                return (uint)In14_Obj.Int64Value;
            }
        }

        public uint Out01
        {
            get
            {
                // A 0 here can mean either offline or a real 0, so callers that need the
                // difference must check Online themselves.
                if (!Online) return 0;
                return (uint)Out01_Obj.Int64Value;
            }
            set
            {
                // The uint widens to a non-negative long, and there is no Online check: a value
                // written while offline is stored, but reads return 0 until the controller is
                // Online.
                Out01_Obj.Int64Value = value;
            }
        }

        public uint Out02
        {
            get
            {
                if (!Online) return 0;
                return (uint)Out02_Obj.Int64Value;
            }
            set
            {
                Out02_Obj.Int64Value = value;
            }
        }

        public uint Out03
        {
            get
            {
                if (!Online) return 0;
                return (uint)Out03_Obj.Int64Value;
            }
            set
            {
                Out03_Obj.Int64Value = value;
            }
        }

        public uint Out04
        {
            get
            {
                if (!Online) return 0;
                return (uint)Out04_Obj.Int64Value;
            }
            set
            {
                Out04_Obj.Int64Value = value;
            }
        }

        public int Out05
        {
            get
            {
                if (!Online) return 0;
                return (int)Out05_Obj.Int64Value;
            }
            set
            { 
                // The int widens with its sign kept, so writing -1 stores the Int64 -1, not
                // 0xFFFFFFFF, matching the signed range set in the constructor.
                Out05_Obj.Int64Value = value;
            }
        }

        public uint Out06
        {
            get
            {
                if (!Online) return 0;
                // Reads back through a uint cast, matching the unsigned 0 to 0xFFFFFFFF range
                // given to this port.
                return (uint)Out06_Obj.Int64Value;
            }
            set
            {
                Out06_Obj.Int64Value = value;
            }
        }

    }
}
