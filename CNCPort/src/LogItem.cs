/*
 * Plain log entry value type whose four fields are all strings.
 */
namespace CNCPort
{
    //日志记录实体
    public struct LogItem
    {
        public string Flag;
        public string Content;
        public string CreateTime;
        public string Source;
    }
}
