/*
 * Builds a sequentially laid out command header that carries a motion-control object name and
 * function name in fixed sbyte buffers, plus the input and output parameter sizes. Initialize
 * checks both name lengths first, then sets the sizes, then pins each buffer and hands it to a
 * helper to write the name.
 */
using System;
using System.Runtime.InteropServices;

namespace Bravevia.MotionControl
{
    /// <summary>
    /// 命令包帧头类
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 8)]
    public unsafe struct FNAP_HEADER
    {
        /// <summary>
        /// 类名缓存区长度
        /// </summary>
        public const int c_nFNAP_OBJNAME_LENGTH = 64;
        /// <summary>
        /// 方法名缓存区长度
        /// </summary>
        public const int c_nFNAP_FUNNAME_LENGTH = 56;

        /*** 参数名：szObjectName         
         ** 意义：运控模块类名称
         ***/
        public fixed sbyte szObjectName[c_nFNAP_OBJNAME_LENGTH];

        /*** 参数名：szFunctionName       
         ** 意义：运控模块方法名称
         ***/
        public fixed sbyte szFunctionName[c_nFNAP_FUNNAME_LENGTH];
        /*** 参数名: nInSize
         ** 意义: 输入参数的大小
         ***/
        public Int32 nInSize;
        /*** 参数名: nOutSize
         ** 意义: 回传参数的大小
         ***/
        public Int32 nOutSize;

        /// <summary>
        /// 初始化数据对象
        /// </summary>
        public static void Initialize(out FNAP_HEADER header, int inSize, int outSize,
            string objName, string funcName)
        {
            // Uses >= on UTF-16 character counts, so a 63-character object name passes and a
            // 64-character one is rejected.
            if (objName.Length >= (int)FNAP_HEADER.c_nFNAP_OBJNAME_LENGTH ||
                funcName.Length >= (int)FNAP_HEADER.c_nFNAP_FUNNAME_LENGTH)
            {
                // Thrown before any field of the header is written.
                throw new ArgumentException();
            }

            header.nInSize = inSize;
            header.nOutSize = outSize;
            // The buffer lives inside an out parameter, which may be movable, so it must be pinned
            // to take its address.
            fixed (sbyte* p = header.szObjectName)
            {
                // Passes the buffer capacity along with the pointer.
                MotionControl.Helper.StringToAsciiz(objName, p, c_nFNAP_OBJNAME_LENGTH);
            }
            fixed (sbyte* p = header.szFunctionName)
            {
                MotionControl.Helper.StringToAsciiz(funcName, p, c_nFNAP_FUNNAME_LENGTH);
            }
        }

    }
}
