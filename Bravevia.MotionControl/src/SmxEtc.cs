/*
 * Seven read-only indexers reinterpret the same 80 bytes at a base pointer as bits, bytes, 16-,
 * 32- or 64-bit unsigned integers, floats or doubles. Each bounds-checks its index so the read
 * stays inside those 80 bytes, and throws ApplicationException otherwise. When the second pointer
 * is non-null, each returns the larger of the two values at the same offset; when it is null, only
 * the first block is read.
 */
using System;

public class Smx
{
    private unsafe byte *address;
    private unsafe byte *ctsAddr;
    public unsafe Smx(byte *addr,byte *ctsSpruceMap)
    {
        address = addr;
        ctsAddr = ctsSpruceMap;
    }
    /// <summary>
    /// There is no setter, so these views never write to either block.
    /// </summary>
    public bool this[int index]
    {
        get
        {
            return GetBit(index);
        }
    }

    /// <summary>
    /// Bits are numbered least significant first within each byte; for example, index 13 reads bit
    /// 5 of byte 1. The limit of 640 is 80 bytes times 8 bits.
    /// </summary>
    private unsafe bool GetBit(int index)
    {
        if(index<0 | index>=640)
        {
            throw new ApplicationException("GetBit 参数不在范围内");
        }
        if(ctsAddr==null)
        {
            int bit = (*(address + index / 8) >> (index % 8)) & 0x01;
            return (bit != 1) ? false : true;
        }
        else
        {
            int bit0 = (*(ctsAddr + index / 8) >> (index % 8)) & 0x01;
            int bit1 = (*(address + index / 8) >> (index % 8)) & 0x01;
            // Taking the larger of two 0/1 values yields a set bit when it is set in either block,
            // which is a logical OR.
            int bit = (bit0 > bit1) ? bit0 : bit1;
            return (bit != 1) ? false : true;
        }
    }
}

public class Smb
{
    private unsafe byte* address;
    private unsafe byte* ctsAddr;
    public unsafe Smb(byte* addr, byte* ctsSpruceMap)
    {
        address = addr;
        ctsAddr = ctsSpruceMap;
    }
    public byte this[int index]
    {
        get
        {
            return GetByte(index);
        }
    }

    private unsafe byte GetByte(int index)
    {
        // 80 one-byte entries cover the whole block.
        if (index < 0 | index >= 80)
        {
            throw new ApplicationException("GetByte 参数不在范围内");
        }
        if(ctsAddr==null)
        {
            return *(address + index);
        }
        else
        {
            byte b0 = *(ctsAddr + index);
            byte b1 = *(address + index);
            return (b0 >= b1) ? b0 : b1;
        }
    }
}

public class Sms
{
    private unsafe byte* address;
    private unsafe byte* ctsAddr;
    public unsafe Sms(byte* addr, byte* ctsSpruceMap)
    {
        address = addr;
        ctsAddr = ctsSpruceMap;
    }
    public UInt16 this[int index]
    {
        get
        {
            return GetWord(index);
        }
    }

    private unsafe UInt16 GetWord(int index)
    {
        if (index < 0 | index >= 40)
        {
            throw new ApplicationException("GetWord 参数不在范围内");
        }
        // Entry index is read at byte offset index*2 in host byte order. The 40 entries fill the
        // 80 bytes, so SMS[0] shares its bytes with SMB[0] and SMB[1].
        UInt16* w = (UInt16*)address;
        if(ctsAddr==null)
        {
            return w[index];
        }
        else
        {
            UInt16* ctsw=(UInt16*)ctsAddr;
            return (ctsw[index] >= w[index]) ? ctsw[index] : w[index];
        }
    }
}

public class Smd
{
    private unsafe byte* address;
    private unsafe byte* ctsAddr;
    public unsafe Smd(byte* addr, byte* ctsSpruceMap)
    {
        address = addr;
        ctsAddr = ctsSpruceMap;
    }
    public UInt32 this[int index]
    {
        get
        {
            return GetDWord(index);
        }
    }

    private unsafe UInt32 GetDWord(int index)
    {
        // 20 entries of 4 bytes each span 80 bytes.
        if (index < 0 | index >= 20)
        {
            throw new ApplicationException("GetDWord 参数不在范围内");
        }
        UInt32* w = (UInt32*)address;
        if (ctsAddr == null)
        {
            return w[index];
        }
        else
        {
            UInt32* ctsw = (UInt32*)ctsAddr;
            return (ctsw[index] >= w[index]) ? ctsw[index] : w[index];
        }
    }
}

public class Smq
{
    private unsafe byte* address;
    private unsafe byte* ctsAddr;
    public unsafe Smq(byte* addr, byte* ctsSpruceMap)
    {
        address = addr;
        ctsAddr = ctsSpruceMap;
    }
    public UInt64 this[int index]
    {
        get
        {
            return GetQWord(index);
        }
    }

    private unsafe UInt64 GetQWord(int index)
    {
        // 10 entries of 8 bytes each span 80 bytes.
        if (index < 0 | index >= 10)
        {
            throw new ApplicationException("GetQWord 参数不在范围内");
        }
        UInt64* w = (UInt64*)address;
        if (ctsAddr == null)
        {
            return w[index];
        }
        else
        {
            UInt64* ctsw = (UInt64*)ctsAddr;
            return (ctsw[index] >= w[index]) ? ctsw[index] : w[index];
        }
    }
}

public class Smflt
{
    private unsafe byte* address;
    private unsafe byte* ctsAddr;
    public unsafe Smflt(byte* addr, byte* ctsSpruceMap)
    {
        address = addr;
        ctsAddr = ctsSpruceMap;
    }
    public float this[int index]
    {
        get
        {
            return GetFloat(index);
        }
    }

    private unsafe float GetFloat(int index)
    {
        // 20 floats of 4 bytes each lie on the same bytes as the 20 SMD entries, so SMFLT[i]
        // reinterprets the bits of SMD[i].
        if (index < 0 | index >= 20)
        {
            throw new ApplicationException("GetFloat 参数不在范围内");
        }
        float* flt = (float*)address;
        if (ctsAddr == null)
        {
            return flt[index];
        }
        else
        {
            float* cflt = (float*)ctsAddr;
            // If either value is NaN, the >= test is false, so the value from the primary block is
            // returned.
            return (cflt[index] >= flt[index]) ? cflt[index] : flt[index];
        }
    }
}

public class Smdbl
{
    private unsafe byte* address;
    private unsafe byte* ctsAddr;
    public unsafe Smdbl(byte* addr, byte* ctsSpruceMap)
    {
        address = addr;
        ctsAddr = ctsSpruceMap;
    }
    public double this[int index]
    {
        get
        {
            return GetDouble(index);
        }
    }

    private unsafe double GetDouble(int index)
    {
        // 10 doubles of 8 bytes each span 80 bytes, and SMDBL[i] shares its bytes with SMQ[i].
        if (index < 0 | index >= 10)
        {
            throw new ApplicationException("GetDouble 参数不在范围内");
        }
        double* dbl = (double*)address;
        if (ctsAddr == null)
        {
            return dbl[index];
        }
        else
        {
            double* cdbl = (double*)ctsAddr;
            // A NaN in either block makes the comparison false and returns the primary value, as
            // in GetFloat.
            return (cdbl[index] >= dbl[index]) ? cdbl[index] : dbl[index];
        }
    }
}
