using System.Xml.Linq;

namespace Diagnosis
{
    /// <summary>
    /// 日志分析类都应该实现到此接口上
    /// </summary>
    public interface IScanItem
    {
        /// <summary>
        /// 获取扫描结果
        /// </summary>
        /// <returns></returns>
        string GetResult();
        /// <summary>
        /// 获取扫描详情
        /// </summary>
        /// <returns></returns>
        XElement GetDetail();
        /// <summary>
        /// 执行扫描
        /// </summary>
        void Scan();
        /// <summary>
        /// 获取扫描进度
        /// </summary>
        /// <returns></returns>
        int Progress();
        /// <summary>
        /// 清除扫描结果
        /// </summary>
        void Clear();
    }
}
