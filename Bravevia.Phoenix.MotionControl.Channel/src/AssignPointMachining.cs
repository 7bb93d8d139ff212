/*
 * Runs a fast simulated pass of the loaded NC program to find where the simulated axes come within
 * tolerance of a target point, then stores that program position and those axis positions as the
 * resume point. Setting one of the four trigger properties starts a background task: CanStart
 * checks the channel and task, and SetAssignInfo switches Auto into simulation, starts it and
 * blocks on two events that OnStateChanged sets. While that run goes on, ProcessCode receives each
 * dispatched NC record, keeps the latest progress record and calls CheckDist on step records until
 * the target is reached, then aborts the run and copies the simulated positions into
 * AssignPointOut. On success SetResumeInfo writes the statistics and resume point, copying values
 * onto shunt and parallel axes, and the machining variants then call DoLocate to move the axes
 * there. Initialize must run before any trigger, since it sizes the point arrays, fills the axis
 * map and hooks both events.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.LogService;
using Bravevia.Phoenix.Localization;
using Bravevia.Phoenix.MotionControl.Core;
using Bravevia.Phoenix.MotionControl.Protocol;
namespace Bravevia.Phoenix.MotionControl.Channel.Motions
{
    /// <summary>
    /// 指定点加工的信息
    /// </summary>
    public class AssignPointMachining:SerializableObjectBase,IDisposable
    {
        /// <summary>
        /// 计算状态完成时的事件，用来更新界面，这里添加一个计算状态完成的事件
        /// </summary>
        public event Action AssignPointFinished;

        #region fields

        /// <summary>
        /// The task whose simulation is driven and whose NC dispatch is watched; ownerChannel is
        /// taken from it in Initialize.
        /// </summary>
        Auto auto;
        Channel ownerChannel;

        /// <summary>
        /// stopEvent is set when the channel turns Ready and startEvent when it turns Idle (see
        /// OnStateChanged); SetAssignInfo resets both before each run and blocks on them from the
        /// worker task.
        /// </summary>
        ManualResetEvent stopEvent;
        ManualResetEvent startEvent;
        /// <summary>
        /// Last record copied in ProcessCode; its Sub gates the distance checks and SetProgress
        /// writes its fields into the statistics.
        /// </summary>
        NcProgress progress;

        /// <summary>
        /// canProcess is true only from the start of a search until the point is found, so
        /// ProcessCode ignores records at other times; hasNearPoint tells SetAssignInfo whether the
        /// search succeeded.
        /// </summary>
        bool canProcess = false;
        bool hasNearPoint = false;
        /// <summary>
        /// 存储每个主轴下的从轴对应的MCC轴号
        /// </summary>
        Dictionary<int, List<int>> shuntMap;
        /// <summary>
        /// 存储每个平行轴下的从轴对应的MCC轴号
        /// </summary>
        Dictionary<int, List<int>> parallelMap;
        /// <summary>
        /// 数控设备设置的轴号与MCC轴号的关系
        /// </summary>
        Dictionary<int, int> mccChannelMap;

        /// <summary>
        /// 指定点加工时需要屏蔽的轨迹预处理内部功能
        /// </summary>
        private bool assignPointShieldTrack;
        /// <summary>
        /// 射频主页面显示指定点加工的结果：指定点加工是否成功
        /// </summary>
        private bool findResult;
        /// <summary>
        /// 重定位开张
        /// </summary>
        private bool locate;
        /// <summary>
        /// 重定位开张
        /// </summary>
        private bool locateTask;
        /// <summary>
        /// 定位并加工开张
        /// </summary>
        private bool locateAndMachine;
        /// <summary>
        /// 定位并加工开张
        /// </summary>
        private bool locateAndMachineTask;




        /// <summary>
        /// 每个轴标准的公差
        /// </summary>
        double error = 0.1;
        /// <summary>
        /// 之前计算出的最小的差异值
        /// </summary>
        double lastValue = 0;
        /// <summary>
        /// 是否销毁
        /// </summary>
        private bool disposed;
        #endregion

        /// <summary>
        /// 创建指定点加工的对象
        /// </summary>
        public AssignPointMachining(string name, Auto auto)
            : base(name)
        {
            // The maps stay empty until Initialize, ParallelInfo and SetShuntInfo fill them.
            this.auto = auto;
            this.startEvent = new ManualResetEvent(false);
            this.stopEvent = new ManualResetEvent(false);
            this.shuntMap = new Dictionary<int, List<int>>();
            this.parallelMap = new Dictionary<int, List<int>>();
            this.mccChannelMap = new Dictionary<int, int>();
        }
        
        /// <summary>
        /// 析构函数
        /// </summary>
        ~AssignPointMachining()
        {
            Dispose(false);
        }
        /// <summary>
        /// 初始化
        /// </summary>
        public void Initialize()
        {
            // Call once: a second call would Add the same axis keys to mccChannelMap again, and
            // Dictionary.Add throws on a duplicate key.
            this.ownerChannel = this.auto.OwnerChannel;
            int length = this.ownerChannel.Axes.Length;
            this.AssignPointIn = new double[length];
            this.AssignPointOut = new double[length];
            for (int index = 0; index < length; index++)
            {
                // NaN marks an axis with no value; CheckDist leaves NaN targets out of the
                // distance, CanStart needs at least one non-NaN target, and DoLocate skips NaN
                // output axes.
                AssignPointIn[index] = double.NaN;
                AssignPointOut[index] = double.NaN;
                // Maps the device axis number to the array position, e.g. axes with Index 3 and 5
                // give 3→0 and 5→1; ParallelInfo and SetShuntInfo translate their input through
                // this map.
                mccChannelMap.Add(this.ownerChannel.Axes[index].Index, index);
            }
            // ProcessCode receives each NC record of the run; OnStateChanged drives the two wait
            // handles.
            this.auto.NccmdDispatch += this.ProcessCode;
            this.ownerChannel.StateChanged += this.OnStateChanged;            
            this.Load = true;
        }
        #region property
        /// <summary>
        /// 指定点加工时是否需要屏蔽轨迹预处理内部功能
        /// </summary>
        public bool AssignPointShieldTrack
        {
            get
            {
                return assignPointShieldTrack;
            }
            set
            {
                if (assignPointShieldTrack == value)
                {
                    return;
                }
                assignPointShieldTrack = value;
            }
        }
        /// <summary>
        /// 射频主页面显示指定点加工的结果：指定点加工是否成功
        /// </summary>
        public bool FindResult
        {
            get
            {
                return findResult;
            }
            set
            {
                if (findResult ==value)
                {
                    return;
                }
                findResult = value;
            }
        }
        /// <summary>
        /// unchecked((uint)-1) equals uint.MaxValue, the value GenerateSubString and Reset treat as
        /// no CAD id.
        /// </summary>
        public uint CadID { get; set; } = unchecked((uint)-1);
        /// <summary>
        /// NCEX板名称
        /// </summary>
        public string NcexPlateName { get; set; } = "";
        /// <summary>
        /// 重定位
        /// </summary>
        public bool Locate
        {
            get { return locate; }
            set
            {
                // Assigning true always starts a new background run, even if the flag was already
                // true; assigning false only stores the flag and does not stop a run in progress.
                locate = value;
                if (!value) return;
                Task.Factory.StartNew(() =>
                {
                    var canStart = CanStart();
                    var setRelocateInfoResult = canStart && SetAssignInfo();
                    // SetAssignInfo runs only when CanStart returns true. FindResult is set
                    // before AssignPointFinished is raised, so handlers read the final result.
                    this.FindResult = canStart & setRelocateInfoResult;
                    // The finish event is raised through SendMajor rather than directly on the
                    // worker task.
                    Runtime.Instance.Application.SendMajor(state =>
                    {
                        this.AssignPointFinished?.Invoke();
                    }, null);
                });
            }
        }
        /// <summary>
        /// 重定位开张
        /// </summary>
        public bool LocateTask
        {
            get { return this.locateTask; }
            set
            {
                this.locateTask = value;
                if (!value) return;
                Task.Factory.StartNew(() =>
                {
                    var canStart = CanStart();
                    // Passing true makes SetAssignInfo start the run with StartTask instead of
                    // Start; otherwise this matches Locate.
                    var setRelocateInfoResult = canStart && SetAssignInfo(true);
                    this.FindResult = canStart & setRelocateInfoResult;
                    Runtime.Instance.Application.SendMajor(state =>
                    {
                        this.AssignPointFinished?.Invoke();
                    }, null);
                });
            }
        }


        /// <summary>
        /// 定位并加工开张
        /// </summary>
        public bool LocateAndMachine
        {
            get { return this.locateAndMachine; }
            set
            {
                this.locateAndMachine = value;
                if (!value) return;

                Task.Factory.StartNew(() =>
                {
                    var canStart = CanStart();
                    var setRelocateInfoResult = canStart && SetAssignInfo();
                    this.FindResult = canStart & setRelocateInfoResult;
                    // The axes are moved to AssignPointOut only when the search succeeded.
                    if (this.FindResult) DoLocate();
                    Runtime.Instance.Application.SendMajor(state =>
                    {
                        this.AssignPointFinished?.Invoke();
                    }, null);
                });
            }
        }

        /// <summary>
        /// 定位并加工开张
        /// </summary>
        public bool LocateAndMachineTask
        {
            get { return this.locateAndMachineTask; }
            set
            {
                this.locateAndMachineTask = value;
                if (!value) return;

                Task.Factory.StartNew(() =>
                {
                    var canStart = CanStart();
                    var setRelocateInfoResult = canStart && SetAssignInfo(true);
                    this.FindResult = canStart & setRelocateInfoResult;
                    // Combines the StartTask run of LocateTask with the move of LocateAndMachine.
                    if (this.FindResult) DoLocate();
                    Runtime.Instance.Application.SendMajor(state =>
                    {
                        this.AssignPointFinished?.Invoke();
                    }, null);
                });
            }
        }


        /// <summary>
        /// 复位
        /// </summary>
        public bool Reset
        {
            set
            {
                // Any assigned value resets; only AssignPointIn is cleared, so AssignPointOut
                // keeps the last found point. Setting the four flags false starts no task.
                int length = this.ownerChannel.Axes.Length;
                for (int index = 0; index < length; index++)
                {
                    AssignPointIn[index] = double.NaN;
                }
                this.CadID = uint.MaxValue;
                this.FilePath = String.Empty;
                this.NcexPlateName = String.Empty;
 
                this.Locate = false;
                this.LocateTask = false;
                this.LocateAndMachine = false;
                this.LocateAndMachineTask = false;
            }
        }
        /// <summary>
        /// 各轴的指定点
        /// </summary>
        public double[] AssignPointIn { get; set; }
        /// <summary>
        /// 各轴恢复点
        /// </summary>
        public double[] AssignPointOut { get; set; }
        /// <summary>
        /// 文件路径
        /// </summary>
        public string FilePath { get; set; }
        
        /// <summary>
        /// 重定位公差
        /// </summary>
        [Param("Control")]
        public double Error
        {
            get { return this.error; }
            set
            {
                // Zero and negative values are ignored, leaving the previous tolerance (default
                // 0.1). Error is the search radius in CheckDist and the starting lastValue.
                if (value <= 0) return;

                this.error = value;
            }
        }

        /// <summary>
        /// 设置平行轴
        /// </summary>
        public string ParallelInfo
        {
            set
            {
                // Format is "key=a,b;key2=c" with device axis numbers, e.g. with map {3→0, 5→1,
                // 7→2}, "3=5,7" gives parallelMap[0] = [1, 2]. A trailing ';' yields an empty
                // block with no '=', which rejects the whole input.
                if (string.IsNullOrEmpty(value)) return;
                try
                {
                    string[] blocks = value.Trim().Split(';');
                    Dictionary<int, List<int>> serializableParallelMap = new Dictionary<int, List<int>>();
                    foreach (string item in blocks)
                    {
                        string[] blocks1 = item.Split('=');
                        if(blocks1.Length != 2) throw new Exception(Localizer.LS("AssignPointMachining.ErrorParallelInput", "输入的平行轴字符串信息格式错误"));
                        int mcsIndex = mccChannelMap[int.Parse(blocks1[0])];
                        string[] blocks2 = blocks1[1].Split(',');
                        List<int> list = new List<int>();
                        foreach (string str in blocks2)
                        {
                            list.Add(mccChannelMap[int.Parse(str)]);
                        }
                        serializableParallelMap.Add(mcsIndex, list);
                    }
                    // The map is replaced only after the whole string parsed; a format error, bad
                    // number, unknown axis or repeated key jumps to the catch, logs a warning and
                    // leaves the old map unchanged.
                    this.parallelMap.Clear();
                    foreach (var item in serializableParallelMap)
                    {
                        this.parallelMap.Add(item.Key, new List<int>(item.Value)); 
                    }
                }
                catch(Exception e)
                {
                    Log.Warning(e.Message, null);
                }                
            }
        }
        
        /// <summary>
        /// 设置分流轴
        /// </summary>
        public string SetShuntInfo
        {
            set
            {
                // Same format and all-or-nothing parsing as ParallelInfo, but the key is the
                // master axis whose value is copied to each listed axis.
                if (string.IsNullOrEmpty(value)) return;
                try
                {
                    string[] blocks = value.Trim().Split(';');
                    Dictionary<int, List<int>> serializableShuntMap = new Dictionary<int, List<int>>();
                    foreach (string item in blocks)
                    {
                        string[] blocks1 = item.Split('=');
                        if (blocks1.Length != 2) throw new Exception(Localizer.LS("AssignPointMachining.ErrorInput", "输入的分流字符串信息格式错误")); 
                        int mastIndex = mccChannelMap[int.Parse(blocks1[0])];
                        string[] blocks2 = blocks1[1].Split(',');
                        List<int> list = new List<int>();
                        foreach (string str in blocks2)
                        {
                            list.Add(mccChannelMap[int.Parse(str)]);
                        }
                        serializableShuntMap.Add(mastIndex, list);
                    }
                    this.shuntMap.Clear();
                    foreach (var item in serializableShuntMap)
                    {
                        this.shuntMap.Add(item.Key, new List<int>(item.Value));
                    }
                }
                catch(Exception e)
                {
                    Log.Warning(e.Message, null);
                }                
            }
        }
        #endregion
        #region method
        /// <summary>
        /// Generates the sub string.
        /// </summary>
        protected virtual string GenerateSubString()
        {
            // Doubled braces are literal braces in string.Format. For NcexPlateName "P1" and CadID
            // 12 the text holds NcexPlateName = "P1" and CadId = {12}; CadID uint.MaxValue gives
            // CadId = {}.
            return string.Format(
@"Batch.Parser.UpdateSetting{{
                                       NcexParser = {{
                                           NcexPlateName =  ""{0}"",
                                           CadId = {{{1}}},
                                          }}
                                      }}",
                                          NcexPlateName,
                                          CadID == uint.MaxValue ? string.Empty : CadID.ToString());
        }
        private bool SetAssignInfo(bool useBatchFile= false)
        {
            // The check-limit flag and start sub are saved here and restored in finally on every
            // exit path.
            bool origOldCheckLimit = this.auto.IsCheckLimit_Simu;
            String orignStartSub = this.auto.TaskInfo.Sub;
            try
            {
                // Loads the requested file when another is loaded; if the task path still differs
                // afterwards the load is taken as failed.
                if (this.auto.TaskInfo.FilePath != FilePath)
                {
                    this.auto.LoadFile = FilePath;
                }
                if (this.auto.TaskInfo.FilePath != FilePath)
                {
                    return false;
                }
                // Clears signals left from an earlier run so the waits below react only to this
                // run.
                this.startEvent.Reset();
                this.stopEvent.Reset();

                // Run settings for the search: simulation with limit checking off, threshold
                // 99999999 and no sleep interval, plus the track-shield flag and the generated
                // start sub.
                this.auto.IsSimulation = true;
                this.auto.IsCheckLimit_Simu = false;
                this.auto.Threshold = 99999999;
                this.auto.SleepInterval = 0;
                this.AssignPointShieldTrack = true;
                this.auto.TaskInfo.Sub = this.GenerateSubString();
                this.canProcess = true;
                this.hasNearPoint = false;


                // Starting lastValue at Error lets the first distance inside the tolerance become
                // the first best value in CheckDist.
                lastValue = Error;
                if (useBatchFile)
                    this.auto.StartTask = true;
                else
                    this.auto.Start = true;

                // If the task is already Idle right after starting, a 1 ms wait on stopEvent
                // decides; when it is not set the search fails at once.
                if (this.auto.State == TaskState.Idle)
                {                    
                    if (false == this.stopEvent.WaitOne(1)) return false;//快速仿真完毕，且指定点不在工件外。
                }
                // startEvent is set only by OnStateChanged on ChannelState.Idle. If that has not
                // happened within 2000 ms, the run is aborted.
                if (false == this.startEvent.WaitOne(2000))
                {                    
                    // The run is aborted and the code waits, with no timeout, until the channel
                    // reports Ready.
                    this.auto.Abort = true;
                    this.stopEvent.WaitOne();
                }
                // ManualResetEvent stays set, so after the abort path this wait returns at once;
                // otherwise it blocks with no timeout until the run ends with the channel Ready.
                this.stopEvent.WaitOne();

                // No point within tolerance was found; finally still restores the saved settings.
                if (!hasNearPoint) return false;

                // The resume data is written while still in simulation, before the finally block
                // restores the other settings.
                this.SetResumeInfo();
                this.auto.IsSimulation = false;
            }
            finally
            {
                this.auto.IsSimulation = false;
                this.auto.IsCheckLimit_Simu = origOldCheckLimit;
                this.auto.TaskInfo.Sub = orignStartSub;
                this.AssignPointShieldTrack = false;
            }
            System.Threading.Thread.Sleep(200);//调整任务状态机还是任务不断循环执行，不知道原因。
            return true;
        }


        /// <summary>
        /// DoLocate
        /// </summary>
        private void DoLocate()
        {
            // Builds a MoveTo command from the found point; e.g. AssignPointOut {10, NaN, 5} gives
            // "%%MoveTo{[0] = 10,[2] = 5}".
            StringBuilder comand = new StringBuilder();
            comand.Append("%%MoveTo{");
            for (int index = 0; index < this.AssignPointOut.Length; index++)
            {
                if (double.IsNaN(this.AssignPointOut[index]))
                {
                    continue;
                }
                if (index != 0)
                {
                    comand.Append(",");
                }
                comand.Append(string.Format("[{0}] = {1}", index, this.AssignPointOut[index]));
            }
            comand.Append("}");
            // The command text is set before StartCode triggers it.
            this.auto.Code = comand.ToString();
            this.auto.StartCode = true;
        }
        /// <summary>
        /// OnStateChanged
        /// </summary>
        private void OnStateChanged(object sender, ChannelStateChangedEventArgs e)
        {
            // Only Ready and Idle matter to the waits in SetAssignInfo; every other state is
            // ignored.
            switch (e.NewValue)
            {
                case ChannelState.Ready:
                    this.stopEvent.Set();
                    break;
                case ChannelState.Idle:
                    this.startEvent.Set();
                    break;
            }
        }


        /// <summary>
        /// CanStart
        /// </summary>
        private bool CanStart()
        {
            // A search needs Auto mode, no interlock, a Ready channel, homing done when required,
            // no axis at a hard or soft limit, an idle non-simulating task, an existing file and
            // at least one target value.
            if ((ownerChannel.Mode != "Auto" || ownerChannel.Interlock.IsLocked) ||
                ownerChannel.State != ChannelState.Ready)
            {
                return false;
            }
            if (ownerChannel.NeedStartBackHome && !ownerChannel.IsHomed)
            {
                return false;
            }
            foreach (Axis hd in ownerChannel.Axes)
            {
                if (hd.IsLowerHardLimit || hd.IsUpperHardLimit || hd.IsLowerSoftLimit || hd.IsUpperSoftLimit)
                {
                    return false;
                }
            }
            if (auto.IsSimulation || auto.State != TaskState.Idle)
            {
                return false;
            }
            if (string.IsNullOrEmpty(FilePath) || !File.Exists(FilePath))
            {
                return false;
            }
            bool isAssignPointMachining = false;
            for (int i = 0; i < AssignPointIn.Length; i++)
            {
                if (!double.IsNaN(AssignPointIn[i]))
                {
                    isAssignPointMachining = true;
                    break;
                }
            }
            if (!isAssignPointMachining)
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// 设置起始行位置，指定点的相关信息以供使用批处理加工时候从此处开始加工
        /// </summary>
        private void SetResumeInfo()
        {
            this.SetProgress();
            this.SetResumePoint();
        }
        /// <summary>
        /// ProcessCode
        /// </summary>
        private unsafe void ProcessCode(IntPtr ptr)
        {
            // Records are ignored outside a search and for a null pointer.
            if (canProcess == false|| ptr == IntPtr.Zero)
            {
                return;
            }
            NcPart* part = (NcPart*)((void*)ptr);
            // Distance checks start only after a progress record with a nonzero Sub has been
            // stored, and only on step records.
            if (part->IsStep && (this.progress.Sub != 0u))
            {
                if (!this.CheckDist())
                {
                    return;
                }
                else
                {
                    // Found: the flags stop further checks and mark success, the run is aborted,
                    // and the simulated position of every axis, targeted or not, becomes the
                    // resume position.
                    hasNearPoint = true;
                    canProcess = false;
                    this.auto.Abort = true;
                    for (int index = 0; index < AssignPointOut.Length; index++)
                    {
                        AssignPointOut[index] = this.ownerChannel.Axes[index].SimuPosition;
                    }
                }
            }
            // Records whose first int is 0x3b are copied whole into progress, the position later
            // written by SetProgress.
            if (*((int*)((void*)ptr)) == 0x3b)
            {
                progress = *(NcProgress*)((void*)ptr);
                return;
            }

        }
        /// <summary>
        /// 设置进度
        /// </summary>
        private void SetProgress()
        {
            // Each progress field is written to both the Current and the Machine statistic, so
            // both describe the found position.
            this.auto.Statistics.IsInNcCoding = true;
            this.auto.Statistics.CurrentFilePos = this.progress.Pos;
            this.auto.Statistics.CurrentLineNo = this.progress.Index;
            this.auto.Statistics.MachineLineNo = this.progress.Index;
            this.auto.Statistics.CurrentSub = this.progress.Sub;
            this.auto.Statistics.MachineSub = this.progress.Sub;
            this.auto.Statistics.CurrentOffset = this.progress.Offset;
            this.auto.Statistics.MachineOffset = this.progress.Offset;
        }

        /// <summary>
        /// 设置恢复点
        /// </summary>
        private void SetResumePoint()
        {
            // Shunt copying runs before parallel conversion, so parallel values are computed from
            // positions already copied from their masters.
            for (int index = 0; index < AssignPointOut.Length; index++)
            {
                this.auto.ResumePoint[index] = AssignPointOut[index];
            }
            this.SynResumePointForDistribute();
            this.SynResumePointForParallel();
        }

        /// <summary>
        /// SynResumePointForParallel
        /// </summary>
        private void SynResumePointForParallel()
        {
            // The work coordinate is read from Ch0 through the dynamic global object.
            WorkCoor workCoor = ((dynamic)Bravevia.Phoenix.Framework.Phoenix.G).Ch0.WorkCoor as WorkCoor;
            foreach (KeyValuePair<int, List<int>> pair in this.parallelMap)
            {
                int key = pair.Key;
                foreach (int num2 in pair.Value)
                {
                    // Converts the listed axis position into the key axis's coordinates: value −
                    // offset(listed) − public offset(listed) + offset(key) + public offset(key).
                    // E.g. 100 − 10 − 0 + 20 + 5 = 115. With several listed axes the key keeps the
                    // result from the last one.
                    this.auto.ResumePoint[key] = ((this.auto.ResumePoint[num2] - workCoor.Current.CoorOffset[num2]) - workCoor.PublicOffsetEx[num2]) + workCoor.Current.CoorOffset[key] + workCoor.PublicOffsetEx[key];
                }
            }
        }
        /// <summary>
        /// SynResumePointForDistribute
        /// </summary>
        private void SynResumePointForDistribute()
        {
            foreach (KeyValuePair<int, List<int>> pair in this.shuntMap)
            {
                int key = pair.Key;
                foreach (int num2 in pair.Value)
                {
                    // Each listed axis takes the master's resume value unchanged.
                    this.auto.ResumePoint[num2] = this.auto.ResumePoint[key];
                }
            }
        }
        /// <summary>
        /// CheckDist
        /// </summary>
        private bool CheckDist()
        {
            // Euclidean distance over targeted axes only. It returns true when the distance is
            // within Error but no longer decreasing: with Error 0.1, distances 0.2, 0.08, 0.05,
            // 0.06 return false, false, false, true, so the point found is the step after the
            // closest one.
            double sumValues = 0d;
            for (int i = 0; i < this.ownerChannel.Axes.Length; i++)
            {
                if (!double.IsNaN(AssignPointIn[i]))
                {
                    sumValues += Math.Pow(this.ownerChannel.Axes[i].SimuPosition - AssignPointIn[i], 2);
                }
            }
            double currValue = Math.Sqrt(sumValues);
            if (currValue < Error)
            {
                if (currValue < lastValue)
                {
                    lastValue = currValue;
                    return false;
                }
                else 
                {
                    return true;
                }                
            }
            return false;
        }
        #endregion
        #region IDisposable 成员

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            // Repeated calls do nothing; the finalizer path only sets the flag, while Dispose()
            // also unhooks both events and frees the wait handles.
            if (disposed) return;
            if (disposing)
            {
                this.auto.NccmdDispatch -= this.ProcessCode;
                this.ownerChannel.StateChanged -= this.OnStateChanged;
                this.startEvent.Dispose();
                this.stopEvent.Dispose();
            }
            disposed = true;
        }
        #endregion
    }

}
