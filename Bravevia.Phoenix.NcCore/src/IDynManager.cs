using System;
using System.Collections.Generic;

namespace Bravevia.Phoenix.NcCore
{
    /// <summary>IDynManager。</summary>
    public interface IDynManager
    {
        /// <summary>
        /// 列表
        /// </summary>
        List<string> DynamicItems { get; }
        /// <summary>
        /// 路径
        /// </summary>
        string DynamicFilePath { get; }
        /// <summary>注册动态实例。</summary>
        /// <param name="name"></param>
        /// <param name="instance"></param>
        void RegisteDynInstance(String name, object instance);

        /// <summary>
        /// 初始化
        /// </summary>
        void Initialize();
        /// <summary>
        /// 加载
        /// </summary>
        void Launch();
        /// <summary>
        /// 终止
        /// </summary>
        void Terminate();
       
        /// <summary>
        /// 载入
        /// </summary>
        void Load();
        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="path"></param>
        void Update(string path);
        /// <summary>
        /// 检查更新
        /// </summary>
        void CheckAndSave();
        /// <summary>
        /// 检查更新
        /// </summary>
        /// <param name="path"></param>
        void CheckAndUpdate(string path);
        /// <summary>保存。</summary>
        /// <param name="isForced">强制</param>
        void Save(bool isForced = false);
        /// <summary>备份。</summary>
        /// <param name="isForced">强制</param>
        void Backup(bool isForced = false);
        /// <summary>
        /// 处理
        /// </summary>
        void Dispose();
    }
}
