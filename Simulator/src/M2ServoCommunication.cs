/*
 * Parses a downstream byte packet into header fields and a payload, and pairs a main command with
 * a sub command. M2DownPackage reads fixed header offsets, then sizes the payload from the length
 * byte at offset 1 and copies it from offset 8 into MIICmd.
 */
using System;

namespace Simulator
{
    public class M2ServoCmd
    {
        //M2Servo command with Main command with sub command, 
        public M2Cmd Maincmd, Subcmd;
    }
    #region "MIII PACKET DRIVEN"
    public class M2DownPackage
    {
        public byte M2Cmd { get; private set; }
        public UInt32 SerialNo { get; private set; }
        public byte AxisIndex { get; private set; }
        public byte CmdType { get; private set; }
        public byte[] CmdData { get; private set; }
        public M2Cmd MIICmd = new M2Cmd();

        /// <summary>
        /// A null or under-eight-byte package throws before any field is read.
        /// </summary>
        public unsafe M2DownPackage(byte[] package)
        {
            if (package == null)
                throw new ArgumentNullException("package");
            if (package.Length < 8)
                throw new ArgumentException("Package is too short.", "package");
            M2Cmd = package[0];

            fixed (byte* dptr = package)
            {
                // Bytes 2 to 5 are reinterpreted in place, so the serial number uses the machine's
                // native byte order.
                UInt32* Sno = (UInt32*)(dptr + 2);
                SerialNo = (UInt32)(*Sno);
                AxisIndex = (byte)*(dptr + 6);
                CmdType = (byte)*(dptr + 7);
                //Length of CmdData = PackageLength-1-8(MiiCmd + Length Field+SerialNo+AxisIndex+CommandType Field).
                int cmddatalength = 0; 
                int i = 8;
                // Example: a length byte of 12 gives 12-8-1 = 3 payload bytes, copied from offsets
                // 8 to 10.
                cmddatalength = package[1] - i - 1; //PC2M2 1 COMMAND HAVE LENGTH FIELD. 
                if (cmddatalength < 0 || cmddatalength > package.Length - i)
                    throw new ArgumentException("Package length field does not match package size.", "package");
                MIICmd.CmdData = new byte[cmddatalength];
                for (int j = 0; j < cmddatalength; j++)
                {
                    MIICmd.CmdData[j] = (byte)*(dptr + i + j);
                }
            }
        }
    }
    #endregion "MIII PACKET DRIVEN"
}
