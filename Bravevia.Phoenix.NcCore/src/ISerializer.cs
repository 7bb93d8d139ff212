namespace Bravevia.Phoenix.NcCore
{
    /// <summary>
    /// 序列化器接口
    /// </summary>
    internal interface ISerializer
    {
        /// <summary>
        /// 反序列化
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="rawContent"></param>
        /// <returns></returns>
        T Deserialize<T>(string rawContent);
        /// <summary>
        /// Output must round-trip through Deserialize&lt;T&gt; of the same implementation.
        /// </summary>
        string Serialize<T>(T obj);
    }
}
