/*
 * Wraps a native converter object from ConvertToBmp.dll so managed code can turn a data file into
 * an image of a chosen width and height. The constructor allocates and constructs the native
 * object through Module1, and each other method passes the stored pointer back to a DLL export or
 * reads the object's memory directly, so the pointer must be valid before any call.
 */
using fileconvert;
using System;
using System.Runtime.InteropServices;

namespace LaserFileToImageNet {

    /// <summary>
    /// 雕刻文件转图片类
    /// </summary>
    public partial class File2Image : System.IDisposable
    {
        unsafe private CConvertFile2Image* m_pImgConvertor;
        
        /// <summary>
        /// 构造函数
        /// </summary>
        public unsafe File2Image()
        {
            // Requests a 12-byte block from the DLL's own allocator; the null check below keeps
            // Construct from running on a failed allocation.
            CConvertFile2Image* p = (CConvertFile2Image*)Module1.OperatorNew(12);

            // If construction throws, the raw block goes back to the DLL's delete before
            // rethrowing, so it is not leaked.
            try { m_pImgConvertor = p != null ? Module1.Construct(p) : null; }
            catch { Module1.OperatorDelete((void*)p); throw; }
        }

        /// <summary>
        /// 开始转换数据文件
        /// </summary>
        /// <param name="strFilePath_">文件路径</param>
        /// <param name="nWidth_">需要输出的图片宽度</param>
        /// <param name="nHeight_">需要输出的图片高度</param>
        /// <param name="strImagePath_">输出的图片路径</param>
        /// <returns>返回转换是否成功</returns>
        [return: MarshalAs(UnmanagedType.U1)]
        unsafe public bool ConvertFilteToImage(string strFilePath_, int nWidth_, int nHeight_, string strImagePath_)
        {
            IntPtr pFilePath = IntPtr.Zero;
            IntPtr pImagePath = IntPtr.Zero;
            try
            {
                // Both paths are copied into unmanaged ANSI buffers; the pointers start as Zero so
                // the finally block frees only buffers that were actually allocated.
                pFilePath = Marshal.StringToHGlobalAnsi(strFilePath_);
                pImagePath = Marshal.StringToHGlobalAnsi(strImagePath_);
                return Module1.ConvertFileToImage(m_pImgConvertor,
                    (sbyte*)pFilePath.ToPointer(),
                    nWidth_, nHeight_,
                    (sbyte*)pImagePath.ToPointer());
            }
            finally
            {
                Marshal.FreeHGlobal(pFilePath);
                Marshal.FreeHGlobal(pImagePath);
            }
        }

        /// <summary>
        /// 设置线的颜色
        /// </summary>
        /// <param name="color_">线的颜色</param>
        unsafe public void SetLineColor(uint color_)
        {
            Module1.SetLineColor(m_pImgConvertor, color_);
        }

        /// <summary>
        /// 设置背景色
        /// </summary>
        /// <param name="color_">背景色颜色值</param>
        unsafe public void SetBackGroudColor(uint color_)
        {
            Module1.SetBackgroundColor(m_pImgConvertor, color_);
        }

        /// <summary>
        /// 获取线的颜色
        /// </summary>
        /// <returns>线的颜色</returns>
        unsafe public uint GetLineColor()
        {
            // Reads a 32-bit value at byte offset 8 of the native object without calling the DLL,
            // so it depends on the native layout.
            return (uint)*(int*)((byte*)m_pImgConvertor + 8);
        }
        
        /// <summary>
        /// 获取背景色颜色值
        /// </summary>
        /// <returns>背景色颜色值</returns>
        unsafe public uint GetBackGroudColor()
        {
            // Same direct read as GetLineColor, at byte offset 4.
            return (uint)*(int*)((byte*)m_pImgConvertor + 4);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
