using System;

namespace fileconvert
{
    /// <summary>
    /// The native convertor object of ConvertToBmp.dll; only handled through pointers here.
    /// </summary>
    public struct CConvertFile2Image
    {
    }
}

namespace LaserFileToImageNet
{
    public partial class File2Image
    {
        ~File2Image()
        {
            Dispose(false);
        }

        /// <summary>
        /// 释放本地转换对象
        /// </summary>
        protected unsafe virtual void Dispose(bool disposing)
        {
            if (m_pImgConvertor != null)
            {
                Module1.OperatorDelete(m_pImgConvertor);
                m_pImgConvertor = null;
            }
        }
    }
}
