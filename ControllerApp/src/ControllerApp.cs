/*
 * Collects servo monitor samples per axis and slot from every controller that has a servo monitor
 * app, buffers them, and hands them to subscribers in aligned blocks. MonitorEx is a lazily
 * created singleton, and Initialization must run before anything else to bind the device manager
 * and build the FIFO and the selection grid. SetOption fills that grid while idle, and Start then
 * launches each ServoMonitor with an InnerCollector whose callback feeds MonitorEx.Write. Write
 * queues the selected values in DataFifo, which releases 1000 rows once every non-empty queue
 * holds at least that many, raising DataDispatcher through MonitorEx. Stop, or a lost connection,
 * flushes any aligned block and raises Stopped. Plain port-config holders and a wrapper over a
 * controller's DrillTap app complete the file.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading;
using Bravevia.MotionControl;
using Bravevia.Phoenix.DeviceManager;
using Bravevia.Phoenix.Localization;
using Bravevia.Phoenix.MotionControl.Core;

namespace ControllerApp
{
    public class MonitorEx
    {
        /// <summary>
        /// Sizes the second dimension of both isMonitor and the FIFO, so a slot cast to int is used
        /// directly as an array index.
        /// </summary>
        internal const int SLOT_NUMBER = 4;
        private const string SERVO_MONITOR = "ServoMonitor";

        private bool isInitialized;
        private DeviceManager deviceManager;
        private Dictionary<int, ServoMonitor> servoMonitors;
        private Dictionary<int, InnerCollector> innerCollectors;

        /// <summary>
        /// Indexed [axis.Index, slot]; true marks a selected cell. Start refuses to run with no
        /// cell set, and Write drops samples for unselected cells.
        /// </summary>
        private bool[,] isMonitor;
        private DataFifo dataFifo;

        private bool hasOption;
        private ErrorCode errorCode;

        private static readonly object locker = new object();
        private static MonitorEx instance;
        private int dispatchRunning = 0;
        /// <summary>
        /// Used as an atomic flag by Start so that only one Start call runs at a time; every exit
        /// path of Start puts it back to 0.
        /// </summary>
        private int startRunning = 0;

        public event Action<ErrorCode> Stopped;
        public event EventHandler<DataDispatcherEventArg> DataDispatcher;

        private MonitorEx()
        {
            servoMonitors = new Dictionary<int, ServoMonitor>();
            innerCollectors = new Dictionary<int, InnerCollector>();
        }

        /// <summary>
        /// Finalizer: detaches from connection events and, if monitoring is still active with
        /// options set, flushes one last aligned block before unsubscribing.
        /// </summary>
        ~MonitorEx()
        {
            if (deviceManager != null)
                deviceManager.ConnectionChanged -= OnConnectionChanged;
            if (hasOption && IsBusy)
            {
                dataFifo.TryDispatchData();
                dataFifo.DataDispatcher -= OnDataDispatch;
            }
        }

        /// <summary>
        /// Double-checked locking; Volatile.Write publishes the constructed object so a reader
        /// outside the lock never sees a half-built instance.
        /// </summary>
        public static MonitorEx Instance
        {
            get
            {
                if (instance == null)
                {
                    lock (locker)
                    {
                        if (instance == null)
                        {
                            var temp = new MonitorEx();
                            System.Threading.Volatile.Write(ref instance, temp);
                        }
                    }
                }
                return instance;
            }
        }

        /// <summary>
        /// Also false when no ServoMonitor was registered.
        /// </summary>
        public bool IsBusy
        {
            get
            {
                foreach (var m in servoMonitors.Values)
                {
                    if (m.IsMonitoring)
                        return true;
                }

                return false;
            }
        }

        /// <summary>
        /// Returns None at once after a successful first call. A null manager or an empty
        /// controller list returns InvalidArgument before isInitialized is set, so the call can be
        /// retried.
        /// </summary>
        public ErrorCode Initialization(DeviceManager deviceManager)
        {
            if (isInitialized)
                return ErrorCode.None;

            if (deviceManager == null)
                return ErrorCode.InvalidArgument;

            this.deviceManager = deviceManager;
            var controllers = deviceManager.AxesCtrls;

            if (controllers == null || controllers.Count <= 0)
                return ErrorCode.InvalidArgument;

            isInitialized = true;
            // Both the FIFO and the grid span all axes in Axes.Instance, across every controller,
            // times SLOT_NUMBER slots.
            dataFifo = new DataFifo(Axes.Instance.Length, SLOT_NUMBER);
            dataFifo.DataDispatcher += OnDataDispatch;
            isMonitor = new bool[Axes.Instance.Length, SLOT_NUMBER];
            // Controllers without a ServoMonitor app are skipped, so initialization can succeed
            // with no monitors at all.
            foreach (var ctrl in controllers)
            {
                var app = ctrl.GetApp(SERVO_MONITOR);
                if (app != null)
                {
                    servoMonitors.Add(ctrl.CtrlNo, (ServoMonitor)app);
                    innerCollectors.Add(ctrl.CtrlNo, new InnerCollector(ctrl, Write));
                }
            }

            return ErrorCode.None;
        }

        public ErrorCode Start()
        {
            // CompareExchange sets 1 only if the flag was 0; a concurrent caller sees 1 and gets
            // Busy.
            if (Interlocked.CompareExchange(ref startRunning, 1, 0) == 1)
                return ErrorCode.Busy;

            if (!isInitialized)
            {
                startRunning = 0;
                throw new Exception("使用未初始化的监视器！");
            }

            if (!deviceManager.IsOnline)
            {
                startRunning = 0;
                return ErrorCode.InvalidController;
            }

            if (IsBusy)
            {
                startRunning = 0;
                return ErrorCode.Busy;
            }

            hasOption = false;
            // The break leaves only the inner loop; the outer loop keeps scanning, but hasOption
            // cannot turn false again.
            for (int i = isMonitor.GetLowerBound(0), up0 = isMonitor.GetUpperBound(0); i <= up0; i++)
            {
                for (int j = isMonitor.GetLowerBound(1), up1 = isMonitor.GetUpperBound(1); j <= up1; j++)
                {
                    if (isMonitor[i,j])
                    {
                        hasOption = true;
                        break;
                    }
                }
            }
            if (!hasOption)
            {
                startRunning = 0;
                return ErrorCode.NoOption;
            }

            // Drops leftover samples so a new run does not start misaligned with the previous one.
            dataFifo.Reset();

            errorCode = ErrorCode.None;
            // Removing before adding keeps repeated Start calls from subscribing the handler
            // twice.
            deviceManager.ConnectionChanged -= OnConnectionChanged;
            deviceManager.ConnectionChanged += OnConnectionChanged;
            // Returns OperationFailed at the first monitor that fails to start; the loop does not
            // go on to the remaining ones.
            foreach (var m in servoMonitors)
            {
                if (!m.Value.Start(innerCollectors[m.Key]))
                {
                    startRunning = 0;
                    return ErrorCode.OperationFailed;
                }
            }
            startRunning = 0;
            return ErrorCode.None;
        }

        /// <summary>
        /// Detaches the connection handler first. If a monitor fails to stop, it returns before
        /// flushing and without raising Stopped. Stopped carries None after a normal stop and
        /// InvalidController after a disconnect.
        /// </summary>
        public ErrorCode Stop()
        {
            if (!isInitialized)
                throw new Exception("使用未初始化的监视器！");

            deviceManager.ConnectionChanged -= OnConnectionChanged;
            if (!IsBusy)
                return ErrorCode.None;

            foreach (var m in servoMonitors.Values)
            {
                if (!m.Stop())
                    return ErrorCode.OperationFailed;
            }
            if (!hasOption)
                return ErrorCode.None;

            // Dispatches only if the queues are aligned; a remainder below 1000 stays queued until
            // the next Start resets it.
            dataFifo.TryDispatchData();
            Stopped?.Invoke(errorCode);

            return ErrorCode.None;
        }

        /// <summary>
        /// MON_INVALID clears any slot. Slot0 accepts only MON_FEED and Slot1 only MON_SEND, and
        /// both are marked locally without calling the monitor. The other slots accept any other
        /// defined option, which is sent to the controller as a byte. Example: Slot2 with MON_FEED
        /// gives InvalidOption, Slot0 with any other option gives InvalidSlot.
        /// </summary>
        public ErrorCode SetOption(Axis axis, MONITOR_SLOT slot, MonitorOption option)
        {
            if (!isInitialized)
                throw new Exception("使用未初始化的监视器！");

            if (IsBusy)
                return ErrorCode.Busy;

            // ControlIndex picks the controller, TargetIndex the axis within it, and Index the
            // global row in the grid.
            if (!servoMonitors.ContainsKey(axis.ControlIndex))
                return ErrorCode.InvalidController;

            if (!Enum.IsDefined(typeof(MONITOR_SLOT), slot))
                return ErrorCode.InvalidSlot;

            if (!Enum.IsDefined(typeof(MonitorOption), option))
                return ErrorCode.InvalidOption;

            if (option == MonitorOption.MON_INVALID)
            {
                isMonitor[axis.Index, (int)slot] = false;
                return ErrorCode.None;
            }

            if (slot == MONITOR_SLOT.Slot0 && option == MonitorOption.MON_FEED)
            {
                isMonitor[axis.Index, (int)slot] = true;
                return ErrorCode.None;
            }

            if (slot == MONITOR_SLOT.Slot1 && option == MonitorOption.MON_SEND)
            {
                isMonitor[axis.Index, (int)slot] = true;
                return ErrorCode.None;
            }

            if (slot == MONITOR_SLOT.Slot0 || slot == MONITOR_SLOT.Slot1)
                return ErrorCode.InvalidSlot;

            if (option == MonitorOption.MON_FEED || option == MonitorOption.MON_SEND)
                return ErrorCode.InvalidOption;

            servoMonitors[axis.ControlIndex].SetOption(
                axis.TargetIndex, slot, (byte)option);
            isMonitor[axis.Index, (int)slot] = true;
            return ErrorCode.None;
        }
        /// <summary>
        /// Reads the latest value from the controller's monitor, only for a selected slot; data
        /// stays null on every error return.
        /// </summary>
        public ErrorCode GetSnapshot(Axis axis, MONITOR_SLOT slot, out int? data)
        {
            data = null;
            if (!isInitialized)
                throw new Exception("使用未初始化的监视器！");

            if (!servoMonitors.ContainsKey(axis.ControlIndex))
                return ErrorCode.InvalidController;

            if (!Enum.IsDefined(typeof(MONITOR_SLOT), slot))
                return ErrorCode.InvalidSlot;

            if (!isMonitor[axis.Index, (int)slot])
                return ErrorCode.InvalidSlot;

            data = servoMonitors[axis.ControlIndex].GetLastData(
                axis.TargetIndex, slot);
            return ErrorCode.None;
        }
        /// <summary>
        /// Called through the collectors. datas is indexed by each axis's TargetIndex within its
        /// controller, and entries beyond its length are skipped.
        /// </summary>
        private void Write(List<Axis> axes, int slotIndex, int[] datas)
        {
            // Once a disconnect has set errorCode, every later sample is dropped until Start
            // clears it.
            if (errorCode != ErrorCode.None)
                return;

            foreach (var axis in axes)
            {
                if (axis.TargetIndex >= datas.Length)
                    continue;

                if (isMonitor[axis.Index, slotIndex])
                {
                    dataFifo.Enqueue(axis.Index, slotIndex, datas[axis.TargetIndex]);
                }
            }
        }

        private void OnDataDispatch(object sender, DataDispatcherEventArg arg)
        {
            DataDispatcher?.Invoke(this, arg);
        }

        /// <summary>
        /// Records InvalidController so that Write ignores data and Stopped reports it, stops
        /// monitoring, then clears every selection so options must be set again.
        /// </summary>
        private void OnConnectionChanged(bool isConnected)
        {
            if (isConnected)
                return;

            errorCode = ErrorCode.InvalidController;
            Stop();
            isMonitor = new bool[Axes.Instance.Length, SLOT_NUMBER];
        }
    }

    /// <summary>
    /// Each int[,] in Data is one aligned row indexed [axis, slot]; a dispatch carries 1000 rows.
    /// </summary>
    public class DataDispatcherEventArg: EventArgs
    {
        public Queue<int[,]> Data;

        public DataDispatcherEventArg(Queue<int[,]> data)
        {
            Data = data;
        }
    }

    /// <summary>
    /// Adapts the monitor's collector interface to MonitorEx.Write; the sn argument is not used.
    /// </summary>
    public class InnerCollector : ICollector
    {
        private List<Axis> axes;
        private Action<List<Axis>, int, int[]> writeAction;


        public InnerCollector(Controller controller, Action<List<Axis>, int, int[]> writeAction)
        {
            axes = new List<Axis>();
            this.writeAction = writeAction;

            // Keeps only the axes whose ControlIndex matches this controller's CtrlNo, captured
            // once at construction.
            for (int i = 0, length = Axes.Instance.Length; i < length; i++)
            {
                if (Axes.Instance[i].ControlIndex == controller.CtrlNo)
                {
                    axes.Add(Axes.Instance[i]);
                }
            }
        }

        public void Write(MONITOR_SLOT slot, uint sn, int[] data)
        {
            writeAction.Invoke(axes, (int)slot, data);
        }
    }

    /// <summary>
    /// Keeps one concurrent queue per (axis, slot) cell and releases them together as rows.
    /// </summary>
    internal class DataFifo
    {
        private ConcurrentQueue<int>[,] dataFifo;
        private const int DATA_COUNT = 1000;
        private int axisCount;
        private int slotCount;

        public event EventHandler<DataDispatcherEventArg> DataDispatcher;
        private readonly object locker = new object();

        public DataFifo(int axisCount, int slotCount)
        {
            this.axisCount = axisCount;
            this.slotCount = slotCount;
            dataFifo = new ConcurrentQueue<int>[axisCount, slotCount];
            for (int i = 0; i < axisCount; i++)
            {
                for (int j = 0; j < slotCount; j++)
                {
                    dataFifo[i, j] = new ConcurrentQueue<int>();
                }
            }
        }

        public void Reset()
        {
            for (int i = 0; i < axisCount; i++)
            {
                for (int j = 0; j < slotCount; j++)
                {
                    // Drains each queue by dequeuing until it reports empty.
                    while (!dataFifo[i, j].IsEmpty)
                    {
                        int temp;
                        dataFifo[i, j].TryDequeue(out temp);
                    }
                }
            }
        }

        public void Enqueue(int axisIndex, int slotIndex, int value)
        {
            dataFifo[axisIndex, slotIndex].Enqueue(value);
            // A dispatch is tried each time a queue reaches exactly 1000. Example: cell A reaches
            // 1000 while cell B holds 600, so nothing is sent; when B reaches 1000 the dispatch
            // succeeds, and any samples A gained meanwhile stay queued.
            if (dataFifo[axisIndex, slotIndex].Count == DATA_COUNT)
            {
                TryDispatchData();
            }
        }

        public bool TryDispatchData()
        {
            // The lock keeps Enqueue calls from several collectors and Stop from building blocks
            // at the same time. Subscribers are invoked while the lock is held.
            lock (locker)
            {
                if (!IsEnoughToAlign())
                    return false;

                Queue<int[,]> cache = new Queue<int[,]>();
                for (int i = 0; i < DATA_COUNT; i++)
                {
                    var data = new int[axisCount, slotCount];
                    for (int axis = 0; axis < axisCount; axis++)
                    {
                        for (int slot = 0; slot < slotCount; slot++)
                        {
                            int temp;

                            // Cells with no data, such as unselected ones, are filled with 0 in
                            // every row.
                            data[axis, slot] = dataFifo[axis, slot].TryDequeue(out temp) ? temp : 0;
                        }
                    }

                    cache.Enqueue(data);
                }

                DataDispatcher.Invoke(this, new DataDispatcherEventArg(cache));

                return true;
            }
        }

        /// <summary>
        /// Aligned means every non-empty queue holds at least 1000 and at least one is non-empty.
        /// Example: counts 1000, 0, 1200 give true; 1000, 999 give false; all zero gives false.
        /// </summary>
        private bool IsEnoughToAlign()
        {
            bool hasData = false;
            for (int i = 0; i < axisCount; i++)
            {
                for (int j = 0; j < slotCount; j++)
                {
                    if (dataFifo[i, j].Count != 0 && dataFifo[i, j].Count < DATA_COUNT)
                        return false;
                    if (dataFifo[i, j].Count != 0)
                        hasData = true;
                }
            }

            return hasData;
        }
    }

    /// <summary>
    /// Pairs an output port and an input port with a port type attribute; plain data.
    /// </summary>
    public class ConfigInfo
    {
        public string OutPort
        {
            get;
            set;
        }
        public string InPort
        {
            get;
            set;
        }
        public Bravevia.MotionControl.ConfigPortAttribute Type
        {
            get;
            set;
        }
    }

    /// <summary>
    /// Groups a PortConfig with its list of port pairings.
    /// </summary>
    class ConfigInfoSet
    {
        public Bravevia.MotionControl.PortConfig App;
        public List<ConfigInfo> Infos;
    }

    public class DownConfigInfo
    {
        public string OutPort
        {
            get;
            set;
        }
        public string InPort
        {
            get;
            set;
        }
        public Bravevia.MotionControl.ConfigPortAttribute Type
        {
            get;
            set;
        }
    }
    /// <summary>
    /// Carries the follow-tapping values that InnerDrillTap passes to DrillTap.Set.
    /// </summary>
    public struct FollowTapParam
    {
        public byte OnOffSign { get; set; }
        public byte Sign { get; set; }
        public int FollowRatioNum { get; set; }//跟随比率分子
        public int FollowRatioDen { get; set; }//跟随比率分母
        public byte Index { get; set; }//跟随轴编号
        public int StopMaxSpeed { get; set; }//停转最大速度
        public int MaxStopCompansationDiffer { get; set; }//停转最大补偿差
        public int CompRatioNum { get; set; }//补偿比率分子
        public int CompRatioDen { get; set; }//补偿比率分母
    }

    /// <summary>
    /// Wraps the controller's DrillTap app; the field is null when the controller has no such app.
    /// </summary>
    public class InnerDrillTap
    {
        const string DRILLTAPNAME = "DrillTap";
        readonly DrillTap drillTap;
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="ctrl">控制器，不能为null</param>
        public InnerDrillTap(Controller ctrl)
        {
            var app = ctrl.GetApp(DRILLTAPNAME);
            if (app != null)
            {
                drillTap = (DrillTap)app;
                return;
            }
            drillTap = null;
           
        }
        /// <summary>
        /// Does nothing when there is no DrillTap app. Exceptions are logged with their stack
        /// trace, followed by a localized warning, and are not rethrown.
        /// </summary>
        public void Set(FollowTapParam param)
        {
            try {
                if (drillTap == null) return;
                // The compensation ratio goes before the maximum stop compensation difference
                // here, and the last two arguments are fixed at -1.
                drillTap.Set(param.OnOffSign, param.Sign, param.FollowRatioNum,
                param.FollowRatioDen, param.Index, param.StopMaxSpeed, param.CompRatioNum, 
                param.CompRatioDen, param.MaxStopCompansationDiffer, -1, -1);
                
            }
            catch(System.Exception ex)
            {
                Bravevia.Phoenix.LogService.Log.Inner(ex.Message, ex.StackTrace);
                Bravevia.Phoenix.LogService.Log.Warning(string.Format(Localizer.LS("APP.SetDrillTapFailed", "追随攻丝参数设置失败！")));
            }
            
        }
        /// <summary>
        /// Returns the mode and discards the master value. Any exception gives 0, including the one
        /// raised when the controller had no DrillTap app.
        /// </summary>
        public int Get()
        {
            try
            {
                int mode=0, master=0;
                drillTap.Get(ref mode, ref master);
                return mode;
            }
            catch 
            {
                return 0;
            }
           
        }
    }
    
}
