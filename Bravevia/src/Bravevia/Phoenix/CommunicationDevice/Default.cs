/*
 * Declares the contracts shared by communication modules. IAccessByKey gives typed read, write and
 * existence checks by string key. ICncInCmt and IPeripheralInCmt add Start and Stop, where Start
 * takes a host device seen only through IAccessByKey plus an attach string. The peripheral
 * contract also turns dictionary config text into IDictConfigItem entries. ILog takes a content
 * string and a source string at four levels.
 */
using System.Collections.Generic;

namespace Bravevia.Phoenix.CommunicationDevice
{
    /// <summary>
    /// Key的访问层
    /// </summary>
    public interface IAccessByKey
    {
        string Name { get; }

        /// <summary>
        /// The caller picks T. How a stored value maps to T is up to each implementation.
        /// </summary>
        T ReadByKey<T>(string accessKey);

        bool WriteByKey<T>(string accessKey, T value);

        bool IsKeyExists(string accessKey);
    }

    public interface ICncInCmt : IAccessByKey
    {
        /// <summary>
        /// 启动模块
        /// </summary>
        bool Start(IAccessByKey cmtDevice, string attachInfo);

        /// <summary>
        /// 停止模块
        /// </summary>
        bool Stop();
    }

    /// <summary>
    /// LoadDictConfig takes several protocol config strings and yields one flat sequence of items.
    /// </summary>
    public interface IPeripheralInCmt : IAccessByKey
    {
        /// <summary>
        /// 读取对象字典文件信息，生成对象字典配置项集合
        /// </summary>
        IEnumerable<IDictConfigItem> LoadDictConfig(IEnumerable<string> protocolDictConfigArr);

        /// <summary>
        /// 启动模块
        /// </summary>
        bool Start(IAccessByKey cmtDevice, string attachInfo);

        /// <summary>
        /// 停止模块
        /// </summary>
        bool Stop();
    }

    public interface IDictConfigItem
    {
        /// <summary>
        /// 查找项键值，字符串类型
        /// </summary>
        string Key { get; }

        /// <summary>
        /// Text parsed by DictItemDataTypeInfo.GetInfo, such as "int" or "ushort[8]".
        /// </summary>
        string DataType { get; }
        
    }

    namespace CmtContract
    {
        public interface ILog
        {
            /// <summary>
            /// 写入模块底层日志。
            /// </summary>
            /// <param name="content">记录内容</param>
            /// <param name="source">代码文件</param>
            void Inner(string content, string source);
            void Information(string content, string source);
            void Error(string content, string source);
            void Warning(string content, string source);
        }
    }
}
