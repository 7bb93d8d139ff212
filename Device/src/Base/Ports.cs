using System;

namespace Bravevia.MotionControl
{
    public interface IPort<T>
    {
        string Address { get; }
        T Value { get; set; }
    }

    /// <summary>
    /// One bit of a board's image. Emulate, when set, stands in for the port's level.
    /// </summary>
    public abstract class BitPort
    {
        protected BitPort(Controller owner, string name, int configNo, int pinNo, int index)
        {
            Owner = owner;
            Name = name;
            ConfigNo = configNo;
            PinNo = pinNo;
            Index = index;
            if (owner != null)
                owner.RegisterPort(name, index);
        }

        public Controller Owner { get; private set; }
        public string Name { get; private set; }
        /// <summary>Number of the port in the board's port configuration (-1: none).</summary>
        public int ConfigNo { get; private set; }
        /// <summary>Number of the port's terminal on the board (-1: none).</summary>
        public int PinNo { get; private set; }
        /// <summary>Bit index of the port in its image: byte Index / 8, bit Index % 8.</summary>
        public int Index { get; private set; }

        public bool? Emulate { get; set; }

        public virtual bool Value
        {
            get { return Emulate ?? RawValue; }
            set { }
        }

        protected abstract bool RawValue { get; }

        protected static unsafe bool ReadBit(byte* image, int index)
        {
            return (image[index >> 3] & (1 << (index & 7))) != 0;
        }

        protected static unsafe void WriteBit(byte* image, int index, bool value)
        {
            if (value)
                image[index >> 3] |= (byte)(1 << (index & 7));
            else
                image[index >> 3] &= (byte)~(1 << (index & 7));
        }
    }

    /// <summary>
    /// An input bit. Its attribute byte (PORT_ATTR_INVERT) makes it read inverted.
    /// </summary>
    public unsafe class InBitPort : BitPort
    {
        private readonly byte* attribute;

        public InBitPort(Controller owner, string name, int configNo, int pinNo, int index, byte* attribute)
            : base(owner, name, configNo, pinNo, index)
        {
            this.attribute = attribute;
        }

        protected override bool RawValue
        {
            get
            {
                bool level = ReadBit(Owner.InBits, Index);
                if (attribute != null && (*attribute & Controller.PORT_ATTR_INVERT) != 0)
                    level = !level;
                return level;
            }
        }
    }

    /// <summary>
    /// An output bit: the value written lands in the output image the driver sends to the board.
    /// </summary>
    public unsafe class OutBitPort : BitPort
    {
        public OutBitPort(Controller owner, string name, int configNo, int pinNo, int index, byte* attribute)
            : base(owner, name, configNo, pinNo, index)
        {
        }

        public OutBitPort(Controller owner, string name, int configNo, int pinNo, int index)
            : base(owner, name, configNo, pinNo, index)
        {
        }

        protected override bool RawValue
        {
            get { return ReadBit(Owner.OutBits, Index); }
        }

        public override bool Value
        {
            get { return base.Value; }
            set { WriteBit(Owner.OutBits, Index, value); }
        }
    }

    /// <summary>
    /// An internal relay bit (M) of the board's PLC; it is not in the I/O image.
    /// </summary>
    public unsafe class InterBitPort : BitPort
    {
        private bool value;

        public InterBitPort(Controller owner, string name, int configNo, int pinNo, int index, byte* attribute)
            : base(owner, name, configNo, pinNo, index)
        {
        }

        protected override bool RawValue { get { return value; } }

        public override bool Value
        {
            get { return base.Value; }
            set { this.value = value; }
        }
    }

    /// <summary>
    /// An internal data word (MI) of the board's PLC; as a bit it is set while the word is not 0.
    /// </summary>
    public unsafe class InterDMBitPort : BitPort
    {
        public InterDMBitPort(Controller owner, string name, int configNo, int pinNo, int index, byte* attribute)
            : base(owner, name, configNo, pinNo, index)
        {
        }

        public int InternalValue { get; set; }

        protected override bool RawValue { get { return InternalValue != 0; } }

        public override bool Value
        {
            get { return base.Value; }
            set { InternalValue = value ? 1 : 0; }
        }
    }

    /// <summary>
    /// A little-endian field of 1, 2, 4 or 8 bytes in the board's data image. min..max is the
    /// raw range (the field's full width when min is not below max); rmin..rmax, when rmin is
    /// below rmax, is the real range DoubleValue scales the raw range onto.
    /// </summary>
    public abstract unsafe class AnalogPort
    {
        protected AnalogPort(Controller owner, string name, int index, int offset, int size, bool signed,
            double min, double max, double rmin, double rmax)
        {
            if (size != 1 && size != 2 && size != 4 && size != 8)
                throw new ArgumentOutOfRangeException("size");
            Owner = owner;
            Name = name;
            Index = index;
            Offset = offset;
            Size = size;
            Signed = signed;
            double lo = signed ? -Math.Pow(2, size * 8 - 1) : 0;
            double hi = signed ? Math.Pow(2, size * 8 - 1) - 1 : Math.Pow(2, size * 8) - 1;
            Min = min < max ? min : lo;
            Max = min < max ? max : hi;
            RealMin = rmin;
            RealMax = rmax;
        }

        public Controller Owner { get; private set; }
        public string Name { get; private set; }
        public int Index { get; private set; }
        public int Offset { get; private set; }
        public int Size { get; private set; }
        public bool Signed { get; private set; }
        public double Min { get; private set; }
        public double Max { get; private set; }
        public double RealMin { get; private set; }
        public double RealMax { get; private set; }

        protected abstract byte* Image { get; }

        public virtual long Int64Value
        {
            get
            {
                byte* p = Image + Offset;
                ulong raw = 0;
                for (int i = Size - 1; i >= 0; i--)
                    raw = (raw << 8) | p[i];
                if (Signed && Size < 8 && (raw & (1UL << (Size * 8 - 1))) != 0)
                    raw |= ulong.MaxValue << (Size * 8);
                return (long)raw;
            }
            set { }
        }

        public virtual double DoubleValue
        {
            get
            {
                if (!(RealMin < RealMax))
                    return Int64Value;
                return RealMin + (Int64Value - Min) * (RealMax - RealMin) / (Max - Min);
            }
            set { }
        }

        /// <summary>
        /// The field's bytes read as an IEEE float (4 bytes) or double (8 bytes).
        /// </summary>
        public double RealFloatValue
        {
            get
            {
                long raw = Int64Value;
                if (Size == 4)
                    return BitConverter.ToSingle(BitConverter.GetBytes((int)raw), 0);
                if (Size == 8)
                    return BitConverter.Int64BitsToDouble(raw);
                return DoubleValue;
            }
        }

        protected void Write(long value)
        {
            double v = Math.Max(Min, Math.Min(Max, value));
            ulong raw = (ulong)(long)v;
            byte* p = Image + Offset;
            for (int i = 0; i < Size; i++, raw >>= 8)
                p[i] = (byte)raw;
        }
    }

    public unsafe class InAnalogPort : AnalogPort
    {
        public InAnalogPort(Controller owner, string name, int index, int offset, int size, bool signed,
            double min, double max, double rmin, double rmax)
            : base(owner, name, index, offset, size, signed, min, max, rmin, rmax)
        {
        }

        public InAnalogPort(Controller owner, string name, int index, int offset, int size, bool signed)
            : this(owner, name, index, offset, size, signed, 0, 0, 0, 0)
        {
        }

        /// <summary>
        /// rmin..rmax is the real range of the field's full width.
        /// </summary>
        public InAnalogPort(Controller owner, string name, int index, int offset, int size, bool signed,
            double rmin, double rmax)
            : this(owner, name, index, offset, size, signed, 0, 0, rmin, rmax)
        {
        }

        protected override byte* Image { get { return Owner.InData; } }
    }

    public unsafe class OutAnalogPort : AnalogPort
    {
        public OutAnalogPort(Controller owner, string name, int index, int offset, int size, bool signed,
            double min, double max, double rmin, double rmax)
            : base(owner, name, index, offset, size, signed, min, max, rmin, rmax)
        {
        }

        public OutAnalogPort(Controller owner, string name, int index, int offset, int size, bool signed)
            : this(owner, name, index, offset, size, signed, 0, 0, 0, 0)
        {
        }

        public OutAnalogPort(Controller owner, string name, int index, int offset, int size, bool signed,
            double rmin, double rmax)
            : this(owner, name, index, offset, size, signed, 0, 0, rmin, rmax)
        {
        }

        protected override byte* Image { get { return Owner.OutData; } }

        /// <summary>
        /// A value outside the raw range is held at its nearest end.
        /// </summary>
        public override long Int64Value
        {
            get { return base.Int64Value; }
            set { Write(value); }
        }

        public override double DoubleValue
        {
            get { return base.DoubleValue; }
            set
            {
                if (!(RealMin < RealMax))
                    Write((long)Math.Round(value));
                else
                    Write((long)Math.Round(Min + (value - RealMin) * (Max - Min) / (RealMax - RealMin)));
            }
        }
    }
}
