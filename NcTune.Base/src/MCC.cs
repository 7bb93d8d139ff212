/*
 * Exposes the controller's global settings through one lazily created instance whose properties
 * read and write stored values under the key prefix "#Mcc".
 */
namespace NcTune
{
    /// <summary>
    /// 主控制台
    /// </summary>
    public class MCC
    {
        /// <summary>
        /// Set on the first read of Instance and reused afterwards.
        /// </summary>
        private static MCC instance;

        private MCC()
        {
        }

        /// <summary>
        /// 单例构造
        /// </summary>
        public static MCC Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new MCC();
                }

                return instance;
            }
        }

        /// <summary>
        /// 获取设置运控周期
        /// </summary>
        public double T
        {
            // Returns 0.001 when nothing is stored; the setter writes straight to the store.
            get { return PhoenixDelegate.Get(BaseKey, "T", 0.001); }
            set { PhoenixDelegate.Set(BaseKey, "T", value); }
        }

        /// <summary>
        /// 控制器类型
        /// </summary>
        public int ControllerType
        {
            get { return PhoenixDelegate.Get(BaseKey, "ControllerType", 0); }
        }

        /// <summary>
        /// key前缀
        /// </summary>
        public static string BaseKey { get; private set; } = "#Mcc";
    }
}
