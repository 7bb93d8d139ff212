/*
 * A Modbus TCP master that serves dictionary keys of a communication device. Each key maps to a
 * start address and a data type, and a read or write of a key becomes one blocking request and
 * reply on a single socket. LoadDictConfig builds the key table and Start opens the connection;
 * both are needed before ReadByKey or WriteByKey. Values travel as an Array sized by the item's
 * capacity. ReadArray and WriteArray convert between that array and coils or big-endian registers,
 * and Request frames the PDU, sends it and reads back exactly one reply.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using Bravevia.Phoenix.CommunicationDevice;

namespace ModbusTcpMaster
{
    /// <summary>
    /// 外设侧的Modbus TCP主站(CdmDeviceImp.InitAccessInstance创建).
    /// AttachInfo: "host:port" 或 "host:port:unitId" (unitId默认1).
    /// bool点用线圈(功能码01/15), 其它类型用保持寄存器(功能码03/16), 多寄存器的值高字在前.
    /// </summary>
    public class ModbusTcpMasterImp : IPeripheralInCmt
    {
        TcpClient _client;
        NetworkStream _stream;
        byte _unitId = 1;
        ushort _transactionId;
        Dictionary<string, ModbusDictConfig.Item> _dict = new Dictionary<string, ModbusDictConfig.Item>();

        public string Name { get; private set; } = "ModbusTcpMaster";

        public IEnumerable<IDictConfigItem> LoadDictConfig(IEnumerable<string> protocolDictConfigArr)
        {
            // Replaces the whole table; a key that appears twice across the files makes
            // ToDictionary throw.
            _dict = protocolDictConfigArr.SelectMany(x => CmtCoreHelper.ReadConfig<ModbusDictConfig>(x).ItemArr).ToDictionary(x => x.Key);
            return _dict.Values;
        }

        public bool Start(IAccessByKey cmtDevice, string attachInfo)
        {
            Name = cmtDevice.Name;
            var parts = attachInfo.Split(':');
            // For example, "host:502" uses unit 1 and "host:502:3" uses unit 3; a missing port or
            // a non-numeric part throws.
            _unitId = parts.Length > 2 ? byte.Parse(parts[2]) : (byte)1;
            _client = new TcpClient();
            _client.Connect(parts[0], int.Parse(parts[1]));
            // The 3 s timeouts apply to every later read and write of the stream, so a silent
            // device ends a request with an exception.
            _client.ReceiveTimeout = _client.SendTimeout = 3000;
            _stream = _client.GetStream();
            return true;
        }

        public bool Stop()
        {
            _client?.Close();
            _client = null;
            _stream = null;
            return true;
        }

        public bool IsKeyExists(string accessKey)
        {
            return _dict.ContainsKey(new AccessKeyInfo(accessKey).DictKey);
        }

        public T ReadByKey<T>(string accessKey)
        {
            var keyInfo = new AccessKeyInfo(accessKey);
            var item = _dict[keyInfo.DictKey];
            var type = item.GetDataTypeInfo();
            Array arr = ReadArray(item, type);

            // An indexed key returns one element, a scalar item its single element, and an array
            // item the whole array, which T must then be.
            if (keyInfo.HasTargetIndex) return (T)arr.GetValue(keyInfo.TargetIndex);
            if (!type.IsArray) return (T)arr.GetValue(0);
            return (T)(object)arr;
        }

        public bool WriteByKey<T>(string accessKey, T value)
        {
            var keyInfo = new AccessKeyInfo(accessKey);
            var item = _dict[keyInfo.DictKey];
            var type = item.GetDataTypeInfo();
            Array arr;

            if (keyInfo.HasTargetIndex)
            {
                // An indexed write reads the whole item first and writes it all back, so
                // neighbouring elements are rewritten with the values just read.
                arr = ReadArray(item, type);
                arr.SetValue(Convert.ChangeType(value, arr.GetType().GetElementType()), keyInfo.TargetIndex);
            }
            else if (!type.IsArray)
            {
                arr = Array.CreateInstance(ClrType(type.ElementType), 1);
                arr.SetValue(Convert.ChangeType(value, arr.GetType().GetElementType()), 0);
            }
            else
            {
                // The array is written as given, so its element type must match the item's exactly
                // for the unboxing casts in WriteArray.
                arr = (Array)(object)value;
            }

            WriteArray(item, type, arr);
            return true;
        }

        #region 数据与寄存器的转换
        static Type ClrType(TypeCode typeCode)
        {
            if (typeCode == TypeCode.String) throw new CdmNotSupportException("Modbus侧不支持string, 请用byte[n]", "");
            // The type code's name gives the CLR type; for example, Int16 becomes System.Int16.
            // String throws CdmNotSupportException.
            return Type.GetType("System." + typeCode);
        }

        /// <summary>
        /// Bytes per element in the register image; Boolean items take the coil path and never
        /// reach here.
        /// </summary>
        static int ElementSize(TypeCode typeCode)
        {
            switch (typeCode)
            {
                case TypeCode.Byte: return 1;
                case TypeCode.Int16: case TypeCode.UInt16: return 2;
                case TypeCode.Int32: case TypeCode.UInt32: case TypeCode.Single: return 4;
                case TypeCode.Double: return 8;
                default: throw new CdmNotSupportException("Modbus侧不支持的类型<" + typeCode + ">", "");
            }
        }

        Array ReadArray(ModbusDictConfig.Item item, DictItemDataTypeInfo type)
        {
            var arr = Array.CreateInstance(ClrType(type.ElementType), type.Capacity);
            if (type.ElementType == TypeCode.Boolean)
            {
                var bits = Request(0x01, item.Address, type.Capacity, null);
                // Coils come back packed eight per byte, lowest address in bit 0, after the
                // function code and byte count, hence offset 2.
                for (int i = 0; i < type.Capacity; i++) arr.SetValue((bits[2 + i / 8] & (1 << (i % 8))) != 0, i);
                return arr;
            }

            int size = ElementSize(type.ElementType);
            // Registers are 2 bytes, so the count is rounded up: 3 Byte elements need (3 + 1) / 2
            // = 2 registers, and one Double needs 4.
            var data = Request(0x03, item.Address, (ushort)((size * type.Capacity + 1) / 2), null);
            for (int i = 0; i < type.Capacity; i++)
            {
                var b = new byte[size];
                Array.Copy(data, 2 + i * size, b, 0, size);
                // Register data is big-endian, so each element is reversed on a little-endian
                // host; a value spanning registers thus has its high word first.
                if (BitConverter.IsLittleEndian) Array.Reverse(b);
                switch (type.ElementType)
                {
                    case TypeCode.Byte: arr.SetValue(b[0], i); break;
                    case TypeCode.Int16: arr.SetValue(BitConverter.ToInt16(b, 0), i); break;
                    case TypeCode.UInt16: arr.SetValue(BitConverter.ToUInt16(b, 0), i); break;
                    case TypeCode.Int32: arr.SetValue(BitConverter.ToInt32(b, 0), i); break;
                    case TypeCode.UInt32: arr.SetValue(BitConverter.ToUInt32(b, 0), i); break;
                    case TypeCode.Single: arr.SetValue(BitConverter.ToSingle(b, 0), i); break;
                    case TypeCode.Double: arr.SetValue(BitConverter.ToDouble(b, 0), i); break;
                }
            }
            return arr;
        }

        void WriteArray(ModbusDictConfig.Item item, DictItemDataTypeInfo type, Array arr)
        {
            if (type.ElementType == TypeCode.Boolean)
            {
                var bits = new byte[(arr.Length + 7) / 8];
                // Uses the same packing as a coil read; for example, element 10 sets bit 2 of byte
                // 1.
                for (int i = 0; i < arr.Length; i++) if ((bool)arr.GetValue(i)) bits[i / 8] |= (byte)(1 << (i % 8));
                Request(0x0F, item.Address, (ushort)arr.Length, bits);
                return;
            }

            int size = ElementSize(type.ElementType);
            // The length is rounded up to a whole register; for example, 3 Byte elements give 4
            // bytes, with the last one left zero.
            var data = new byte[(size * arr.Length + 1) / 2 * 2];
            for (int i = 0; i < arr.Length; i++)
            {
                byte[] b;
                switch (type.ElementType)
                {
                    case TypeCode.Byte: b = new[] { (byte)arr.GetValue(i) }; break;
                    case TypeCode.Int16: b = BitConverter.GetBytes((short)arr.GetValue(i)); break;
                    case TypeCode.UInt16: b = BitConverter.GetBytes((ushort)arr.GetValue(i)); break;
                    case TypeCode.Int32: b = BitConverter.GetBytes((int)arr.GetValue(i)); break;
                    case TypeCode.UInt32: b = BitConverter.GetBytes((uint)arr.GetValue(i)); break;
                    case TypeCode.Single: b = BitConverter.GetBytes((float)arr.GetValue(i)); break;
                    default: b = BitConverter.GetBytes((double)arr.GetValue(i)); break;
                }
                if (BitConverter.IsLittleEndian) Array.Reverse(b);
                Array.Copy(b, 0, data, i * size, size);
            }
            Request(0x10, item.Address, (ushort)(data.Length / 2), data);
        }
        #endregion

        #region Modbus TCP 报文
        /// <summary>
        /// 发送一个请求(地址, 数量, 写入的数据), 返回应答的PDU(功能码在[0]).
        /// </summary>
        byte[] Request(byte function, ushort address, ushort count, byte[] data)
        {
            // The PDU holds the function code, start address and quantity, each 16-bit value high
            // byte first.
            var pdu = new List<byte> { function, (byte)(address >> 8), (byte)address, (byte)(count >> 8), (byte)count };
            if (data != null)
            {
                // Write requests add a byte count before the data; read requests send none.
                pdu.Add((byte)data.Length);
                pdu.AddRange(data);
            }

            var tid = ++_transactionId;
            // The MBAP header holds the transaction id, protocol id 0, a length that counts the
            // unit id plus the PDU, and then the unit id.
            var adu = new List<byte> { (byte)(tid >> 8), (byte)tid, 0, 0, (byte)((pdu.Count + 1) >> 8), (byte)(pdu.Count + 1), _unitId };
            adu.AddRange(pdu);
            _stream.Write(adu.ToArray(), 0, adu.Count);

            var header = ReadExact(7);
            // The header's length already counted the unit id, which arrived as its seventh byte,
            // so one byte less is read; reply[0] is then the function code.
            var reply = ReadExact(((header[4] << 8) | header[5]) - 1);
            // Checked only after the whole reply has been read, so the stream stays aligned on
            // frame boundaries.
            if (((header[0] << 8) | header[1]) != tid)
            {
                throw new CdmProtocolBaseException("Modbus应答的事务号不符");
            }
            // An exception reply sets the high bit of the function code and puts the exception
            // code in reply[1].
            if (reply[0] == (function | 0x80))
            {
                throw new CdmProtocolBaseException($"Modbus异常应答: 功能码{function} 异常码{reply[1]}");
            }
            return reply;
        }

        byte[] ReadExact(int length)
        {
            var buf = new byte[length];
            for (int read = 0; read < length;)
            {
                int n = _stream.Read(buf, read, length - read);
                // Read returns 0 only when the peer has closed the connection.
                if (n == 0) throw new IOException("Modbus连接已断开");
                read += n;
            }
            return buf;
        }
        #endregion
    }

    /// <summary>
    /// 外设侧的字典文件(CdmDictDir下, 由Peripheral.DictConfigArr列出): 每项的Key, 类型和起始地址.
    /// </summary>
    public class ModbusDictConfig
    {
        public class Item : IDictConfigItem
        {
            public string Key { get; set; }
            public string DataType { get; set; }
            public ushort Address { get; set; }
        }

        public List<Item> ItemArr { get; set; }
    }
}
