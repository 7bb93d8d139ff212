using System.Collections;

namespace CNCPort
{
    /// <summary>
    /// 参数表(CNC.GetParamlist)的一项, 从ParamsFile(JSON数组)读入.
    /// </summary>
    public class paramsInfo
    {
        /// <summary>
        /// 适配器使用的名字; READ/WRITE时即Phoenix变量的路径
        /// </summary>
        public string whcname { get; set; }

        /// <summary>
        /// 数控侧的名字: SCRIPT时执行的脚本; signal为"true"时WRITE的值whcname换成它
        /// </summary>
        public string cncname { get; set; }

        /// <summary>
        /// 倍率: READ时乘, WRITE时除; 0表示不换算
        /// </summary>
        public double Multiplying { get; set; }

        /// <summary>
        /// 数控值 -> 适配器值的映射
        /// </summary>
        public Hashtable filter { get; set; } = new Hashtable();

        public string signal { get; set; } = "false";

        /// <summary>
        /// "ReadOnly"时WRITE失败
        /// </summary>
        public string Access { get; set; }
    }
}
