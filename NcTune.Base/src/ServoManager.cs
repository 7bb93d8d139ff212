/*
 * Holds one ServoServices entry per axis in a single shared list, created on the first read of
 * Instance. The constructor forwards parameter events from the underlying servo manager fetched
 * under "#Servos". CalclateProgress polls each servo's import, export or factory-reset state and
 * averages the progress values it reports. Bulk operations and connection checks go through
 * write-only or read-only properties whose keys are "#Servos" plus a suffix.
 */
using GalaSoft.MvvmLight.Command;
using System.Collections.Generic;
using Bravevia.Phoenix.MotionControl.BusServo;
using ServoManagerBase = Bravevia.Phoenix.MotionControl.BusServo.ServoManager;

namespace NcTune
{
    public class ServoManager : List<ServoServices>
    {
        private static ServoManager instance;

        public string BaseKey { get; } = "#Servos";

        /// <summary>
        /// The axis count is read once here, so axes added later get no entry. Entry i is built
        /// from the base key and its position i.
        /// </summary>
        ServoManager()
        {
            int count = Axes.Instance.Count;
            for (var i = 0; i < count; i++)
            {
                Add(new ServoServices(BaseKey, i));
            }
            var obj = PhoenixDelegate.Get<ServoManagerBase>(BaseKey);
            Object = obj;
            // If the underlying manager is missing, Object stays null and neither
            // ParamValueChanged nor ParamExcuted is ever raised.
            if (obj == null)
            {
                return;
            }

            obj.ParamValueChanged += (target, e) =>
            {
                // The event args are passed on unchanged; only the sender becomes this list.
                ParamValueChanged?.Invoke(this, e);
            };
            // ParamExcuted is a public delegate field, not an event, so callers can replace it. It
            // gets this list, the axis name and the action code.
            obj.ParamExcuted += (axisName, action) => ParamExcuted?.Invoke(this, axisName, action);
        }

        public object Object { get; }

        public static ServoManager Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new ServoManager();
                }

                return instance;
            }
        }

        /// <summary>
        /// 计算导入/导出/恢复出厂进度，返回当前操作是否进行
        /// </summary>
        public bool CalclateProgress(ServoServices service, int act, out double progress)
        {
            // indexer counts the servos polled and progressSum adds up their progress, so the
            // result is a mean over every servo checked.
            bool isRuning = false;
            int indexer = 0;
            int progressSum = 0;
            int p = 0;
            progress = 0;
            switch (act)
            {
                case ACT_IMPORT:
                    {
                        // In the single-servo cases a null service returns false with progress 0.
                        // The "all" cases ignore service.
                        if (service == null)
                            return false;

                        int err2 = 0;
                        // p receives the import progress by ref; the error code in err2 is not
                        // used.
                        isRuning = (service.Param.GetImportState(ref p, ref err2)) == SERVOPARAM_BACKUP_RUNNING;
                        indexer += 1;
                        progressSum += p;
                    }
                    break;
                case ACT_EXPORT:
                    {
                        if (service == null)
                            return false;

                        int err2 = 0;
                        isRuning = (service.Param.GetExportState(ref p, ref err2)) == SERVOPARAM_BACKUP_RUNNING;
                        indexer += 1;
                        progressSum += p;
                    }
                    break;
                case ACT_FACTORY_RESET:
                    {
                        if (service == null)
                            return false;

                        isRuning = (service.Param.GetFactoryResetState(ref p)) == SERVOPARAM_BACKUP_RUNNING;
                        indexer += 1;
                        progressSum += p;
                    }
                    break;
                case ACT_FACTORY_RESETALL:
                    {
                        // Only servos that are bus-enabled and not lost are counted. isRuning is
                        // ORed, so the result is true while any counted servo is still running.
                        for(int i = 0; i < Count; i++)
                        {
                            if (this[i].Comm.IsBusAxisEnabled() && !this[i].Comm.IsSlaveLost)
                            {
                                isRuning |= (this[i].Param.GetFactoryResetState(ref p)) == SERVOPARAM_BACKUP_RUNNING;
                                indexer += 1;
                                progressSum += p;
                            }
                        }
                    }
                    break;
                case ACT_EXPORTALL:
                    {
                        int err2 = 0;
                        for(int i = 0; i < Count; i++)
                        {
                            if (this[i].Comm.IsBusAxisEnabled() && !this[i].Comm.IsSlaveLost)
                            {
                                isRuning |= this[i].Param.GetExportState(ref p, ref err2) == SERVOPARAM_BACKUP_RUNNING;
                                indexer += 1;
                                progressSum += p;
                            }
                        }
                    }
                    break;
                case ACT_IMPORTALL:
                    {
                        int err2 = 0;
                        for(int i = 0; i < Count; i++)
                        {
                            if (this[i].Comm.IsBusAxisEnabled() && !this[i].Comm.IsSlaveLost)
                            {
                                isRuning |= this[i].Param.GetImportState(ref p, ref err2) == SERVOPARAM_BACKUP_RUNNING;
                                indexer += 1;
                                progressSum += p;
                            }
                        }
                    }
                    break;
            }

            // Progress is set only while something runs. Once every servo has finished, or if no
            // servo was counted, it stays 0. An unknown act, including ACT_INVALID, also leaves it
            // 0 and returns false.
            if (isRuning && indexer != 0)
            {
                // Integer division truncates before the result is stored as double: 50 and 51 give
                // 101 / 2 = 50.
                progress = progressSum / indexer;
            }

            return isRuning;
        }

        public bool IsConnected => PhoenixDelegate.Get<bool>(BaseKey + ".IsConnected");
        public bool IsDriverConnected => PhoenixDelegate.Get<bool>(BaseKey + ".IsDriverConnected");

        /// <summary>
        /// These setters send a command for all servos at once, and the call returns without
        /// waiting. Completion is tracked by polling CalclateProgress with the matching ACT_*ALL
        /// code.
        /// </summary>
        public string ImportAll { set => PhoenixDelegate.Set(BaseKey + ".ImportAll", value); }
        public string ExportAll { set => PhoenixDelegate.Set(BaseKey + ".ExportAll", value); }
        public bool RefrashAll { set => PhoenixDelegate.Set(BaseKey + ".RefrashAll", value); }
        public bool FactoryResetAll { set => PhoenixDelegate.Set(BaseKey + ".FactoryResetAll", value); }

        public event System.EventHandler ParamValueChanged;

        public ServoServices this[string name]
        {
            get
            {
                // This is a linear search by axis name that returns the first match, or null if
                // none matches.
                foreach (var item in this)
                {
                    if (item.Axis.Name == name)
                    {
                        return item;
                    }
                }
                return null;
            }
        }

        /// <summary>
        /// These action codes are the act argument of CalclateProgress.
        /// </summary>
        public const int ACT_INVALID = 0;
        public const int ACT_IMPORT = 1;
        public const int ACT_EXPORT = 2;
        public const int ACT_FACTORY_RESET = 3;
        public const int ACT_IMPORTALL = 4;
        public const int ACT_EXPORTALL = 5;
        public const int ACT_FACTORY_RESETALL = 6;

        /// <summary>
        /// These are state codes returned by the Get*State calls. CalclateProgress only checks for
        /// RUNNING.
        /// </summary>
        public const int SERVOPARAM_BACKUP_INVALID = 0;
        public const int SERVOPARAM_BACKUP_RUNNING = 1;
        public const int SERVOPARAM_BACKUP_SUCCEED = 2;
        public const int SERVOPARAM_BACKUP_OVERTIME = 3;
        public const int SERVOPARAM_BACKUP_CMD_ERROR = 4;

        public System.Action<ServoManager, string, int> ParamExcuted;
    }
}
