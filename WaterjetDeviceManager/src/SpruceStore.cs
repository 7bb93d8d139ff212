/*
 * Stores small byte blocks in the user data space of the device held in Phoenix.G.Device0, through
 * its AdapterSpace. The public calls check the block against a 10-byte window. WriteData and
 * ReadData add StartAddr to a relative offset, while the "Old" methods and MoveToNewSpace pass the
 * address through unchanged. The two internal helpers build a UserSpace ConfigAdapter request, and
 * they log a localized failure message on a false result or an exception. Restore zeroes two
 * four-byte slots, using the int-to-bytes extension.
 */
using System;
using Bravevia.MotionControl;
using static Bravevia.MotionControl.ConfigUserSpace;
using Bravevia.Phoenix.LogService;
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.Localization;
namespace Waterjet.DeviceManager
{
    /// <summary>
    /// All members are static, so no instance state is kept between calls.
    /// </summary>
    public class SpruceStore
    {
        /// <summary>
        /// 用户值存储卡首地址
        /// </summary>
        public const byte StartAddr = 71;

        /// <summary>
        /// 最大可用地址
        /// </summary>
        const byte MaxAddr = 80;

        /// <summary>
        /// 存储采用10字节间隔存储
        /// </summary>
        const byte AddrSpace = 10;

        #region public function

        /// <summary>
        /// 写入数据
        /// </summary>
        /// <param name="addr">地址，相对首地址的偏移</param>
        /// <param name="data">数据，上述地址加数组大小不可大于10</param>
        /// <returns>是否成功</returns>
        public static bool WriteData(byte addr, byte[] data)
        {
            // This must run before the bounds check, which reads data.Length.
            if (data == null)
            {
                return false;
            }

            if (addr < 0)
            {
                return false;
            }

            // The sum is computed as an int, so byte overflow cannot slip past it. Offset 6 with 4
            // bytes gives 10 and is accepted, while offset 7 with 4 bytes gives 11 and is
            // rejected.
            if (addr + data.Length > AddrSpace)
            {
                return false;
            }

            // The offset becomes an absolute address. For example, offset 3 maps to 71 + 3 = 74,
            // and the largest passing offset, 10, maps to 81, which still fits in a byte.
            return InternalWriteData((byte)(StartAddr + addr), data);
        }
        /// <summary>
        /// 根据地址写入内部Flash
        /// </summary>
        /// <param name="addr">地址</param>
        /// <param name="data">写入的值</param>
        /// <returns>是否成功</returns>
        private static bool InternalWriteData(byte addr, byte[] data)
        {
            ConfigAdapter info = new ConfigAdapter();

            // Type selects the user data space, and Len is truncated to a byte from the array
            // length.
            info.Type = (byte)DataSpaceType.UserSpace;
            info.Addr = addr;
            info.Len = (byte)data.Length;
            info.Vals = data;
            try
            {
                // If Device0 is not a Device, the "as" cast yields null, and the resulting
                // NullReferenceException is caught below, so the method returns false.
                bool ret = (Phoenix.G.Device0 as Device).AdapterSpace.Set(info);
                if (!ret)
                {
                    Bravevia.Phoenix.LogService.Log.Inner(Bravevia.Phoenix.Localization.Localizer.LS("Csharp.DeviceManager.WriteDataFail", "写入Spruce虚拟设备地址失败！"));
                }
                return ret;
            }
            catch (Exception e)
            {
                // Only the exception's Source is passed to the log along with the message.
                Bravevia.Phoenix.LogService.Log.Inner(Bravevia.Phoenix.Localization.Localizer.LS("Csharp.DeviceManager.WriteDataFail", "写入Spruce虚拟设备地址失败！"), e.Source);
                return false;
            }
        }

        /// <summary>
        /// 根据地址读取内部Flash
        /// </summary>
        /// <param name="addr">地址</param>
        /// <param name="lenght">长度</param>
        /// <param name="outData">输出的值</param>
        /// <returns>是否成功</returns>
        private static bool InternalReadData(byte addr, byte lenght, out byte[] outData)
        {
            // This guarantees that callers see null on every failure path.
            outData = null;
            ConfigAdapter info = new ConfigAdapter();

            info.Type = (byte)DataSpaceType.UserSpace;
            info.Addr = addr;
            info.Len = lenght;
            // The buffer is sized to the requested length before the request is sent.
            info.Vals = new byte[lenght];
            try
            {
                Device device = Phoenix.G.Device0 as Device;
                device.AdapterSpace.Get(info);
                // Success depends on the boolean that Get returns, and only a false result is
                // logged here.
                if(!(device as Device).AdapterSpace.Get(info))
                {
                    Bravevia.Phoenix.LogService.Log.Inner(Bravevia.Phoenix.Localization.Localizer.LS("Csharp.DeviceManager.ReadDataFail", "读取Spruce虚拟设备地址失败！"));
                    return false;
                }
                // The caller receives the request's Vals array as it stands after Get.
                outData = info.Vals;
                return true;
            }
            catch (Exception e)
            {
                Bravevia.Phoenix.LogService.Log.Inner(Bravevia.Phoenix.Localization.Localizer.LS("Csharp.DeviceManager.ReadDataFail", "读取Spruce虚拟设备地址失败！"), e.Source);
                return false;
            }
        }

        /// <summary>
        /// 根据地址读取数据空间
        /// </summary>
        /// <param name="addr">地址，相对首地址的偏移</param>
        /// <param name="lenght">长度，上述地址加长度不可大于10</param>
        /// <param name="outData">输出的值</param>
        /// <returns>是否成功</returns>
        public static bool ReadData(byte addr, byte lenght, out byte[] outData)
        {
            outData = null;
            // A zero length passes this check and requests zero bytes.
            if (addr + lenght > AddrSpace)
            {
                return false;
            }

            // The offset is added to StartAddr, so offset 0 reads from 71.
            return InternalReadData((byte)(StartAddr + addr), lenght, out outData);
        }



        /// <summary>
        /// 读取旧的数据
        /// </summary>
        /// <param name="addr">地址</param>
        /// <param name="lenght">长度，上述地址加长度不可大于10</param>
        /// <param name="outData">输出的值</param>
        /// <returns>是否成功</returns>
        public static bool ReadOldData(byte addr, byte lenght, out byte[] outData)
        {
            outData = null;
            if (addr + lenght > AddrSpace)
            {
                return false;
            }

            // The address is used as absolute. Because the window check still applies, only
            // addresses 0 to 10 are reachable here.
            return InternalReadData(addr, lenght, out outData);
        }

        /// <summary>
        /// 写入旧的数据
        /// </summary>
        /// <param name="addr">地址</param>
        /// <param name="data">数据，上述地址加数组大小不可大于10</param>
        /// <returns>是否成功</returns>
        public static bool WriteOldData(byte addr, byte[] data)
        {
            if (data == null)
            {
                return false;
            }

            if (addr < 0)
            {
                return false;
            }

            if (addr + data.Length > AddrSpace)
            {
                return false;
            }

            // The address is absolute, as with ReadOldData, so writes fall within addresses 0 to 9
            // of the raw space.
            return InternalWriteData(addr, data);
        }



        /// <summary>
        /// 将旧的数据转移入新的存储空间
        /// </summary>
        /// <param name="addr">地址</param>
        /// <param name="lenght">长度</param>
        /// <param name="newAddr">新地址</param>
        /// <returns>是否成功</returns>
        public static bool MoveToNewSpace(byte addr, byte lenght, byte newAddr)
        {
            byte[] datas;
            // No window check applies here, so both addresses are absolute. The write runs only
            // after a successful read.
            if (!InternalReadData(addr, lenght, out datas))
            {
                return false;
            }

            // The bytes just read are written as-is, with the length given by the read buffer.
            if (!InternalWriteData(newAddr, datas))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// 重置存储时间
        /// </summary>
        /// <returns>是否成功</returns>
        public static bool Restore()
        {
            // 0.ToByte() gives four zero bytes, which clear addresses 0–3 and then 10–13. Because
            // && short-circuits, the second write is skipped when the first one fails.
            return InternalWriteData(0, 0.ToByte()) && InternalWriteData(AddrSpace, 0.ToByte());
        }
        #endregion
    }
}
