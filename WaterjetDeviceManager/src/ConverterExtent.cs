/*
 * Converts the integer types to byte arrays and back as extension methods, each a thin wrapper
 * over System.BitConverter. The bytes follow the machine's byte order, so arrays are only portable
 * between machines that share it. The read methods always decode from index 0, so a longer array
 * is accepted and its extra trailing bytes are ignored.
 */
namespace Waterjet.DeviceManager
{       
    /// <summary>   
    /// 类型转换静态类   
    /// </summary>   
    public static class ConverterExtent
    {    /// <summary>       
        /// 整型转换字节数组        
        /// </summary>       
        public static byte[] ToByte(this int val)
        {            return System.BitConverter.GetBytes(val);        }        /// <summary>        
        ///  短整型转换为字节数组        
        /// </summary>        
        public static byte[] ToByte(this short val)
        {            return System.BitConverter.GetBytes(val);        }        /// <summary>        
        /// 长整型转换为字节数组        
        /// </summary>       
        public static byte[] ToByte(this long val)
        {           return System.BitConverter.GetBytes(val);        }        /// <summary>        
        /// 无符号整型转换为字节数组        
        /// </summary>        
        public static byte[] ToByte(this uint val)
        {            return System.BitConverter.GetBytes(val);        }        /// <summary>      
        /// 无符号短整型转换为字节数组        
        /// </summary>        
        public static byte[] ToByte(this ushort val)
        {            return System.BitConverter.GetBytes(val);        }        /// <summary>        
        /// 无符号长整型转换为字节数组        
        /// </summary>        
        public static byte[] ToByte(this ulong val)
        {            return System.BitConverter.GetBytes(val);        }        /// <summary>        
        /// 字节数组转换为整型        
        /// </summary>        
        public static int ToInt32(this byte[] val)
        {            
          // BitConverter takes the first four bytes. On a little-endian machine, 1.ToByte() gives
          // {1,0,0,0}, which comes back here as 1. A null array throws ArgumentNullException, and
          // fewer than four bytes throws ArgumentException.
          return System.BitConverter.ToInt32(val, 0);
        }        /// <summary>        
        /// 字节数组转换为短整型        
        /// </summary>       
        public static short ToInt16(this byte[] val)
        {            return System.BitConverter.ToInt16(val, 0);        }        /// <summary>     
        /// 字节数组转换为长整型       
        /// </summary>       
        public static long ToInt64(this byte[] val)
        {            return System.BitConverter.ToInt64(val, 0);        }        /// <summary>        
        /// 字节数组转换为无符号整型        
        /// </summary>        
        public static uint ToUInt32(this byte[] val)
        {            return System.BitConverter.ToUInt32(val, 0);        }        /// <summary>        
        /// 字节数组转换为无符号短整型       
        /// </summary>        
        public static ushort ToUInt16(this byte[] val)
        {            return System.BitConverter.ToUInt16(val, 0);        }        /// <summary>    
        /// 字节数组换为无符号长整型       
        /// </summary>        
        public static ulong ToUInt64(this byte[] val)
        {            return System.BitConverter.ToUInt64(val, 0);        }
    }
}
