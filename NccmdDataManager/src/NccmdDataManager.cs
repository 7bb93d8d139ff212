/*
 * Buffers NC records captured from the running Auto task and hands them to a consumer with runs of
 * position records collapsed. RecordCmd turns each raw step into an NccmdPosData holding every
 * axis position, and each progress record into an NccmdLineNoData, appending them to the shared
 * queue under objThreadSyn. GetMergedNccmdString collects consecutive string records through
 * GetNextNccmdData. That method merges a run of position records whose axes keep the direction set
 * by the run's first two points, and returns only the run's last point. A record that ends a run
 * is parked in lastUnuseData and served first on the next call.
 */
using System;
using System.Collections.Generic;
using Bravevia.Phoenix.MotionControl.Channel;
using Bravevia.Phoenix.MotionControl.Channel.Motions;
using Bravevia.Phoenix.UI.TrackControlAdapter;
using Bravevia.Phoenix.MotionControl.Protocol;
using Bravevia.Phoenix.LogService;

namespace NccmdDataManager
{
    public enum NCCMD_STATE
    {
        START = 0,
        RUNNING,
        PAUSE,
        STOP,
        AUTO
    }

    /// <summary>
    /// Tag returned by each NccmdData subclass's GetType, which GetNextData and the merge logic
    /// switch on.
    /// </summary>
    public enum NCCMD_TYPE
    {
        BASE = 0,
        POS,
        STRING,
        LINENO,
    }

    public class NccmdDataManager
    {
        Channel _channel;
        object objThreadSyn = new object();

        public Channel Channel
        {
            set { _channel = value; }
            get { return _channel; }
        }

        public Auto CurrentAuto
        {
            get
            {
                // Null unless the channel's "Auto" entry is an Auto, in which case RecordCmd reads
                // real rather than simulated positions.
                return Channel["Auto"] as Auto;
            }
        }

        /// <summary>
        /// Shared between the recording side and the consumer; every access inside this class takes
        /// objThreadSyn first.
        /// </summary>
        public Queue<NccmdData> datas = new Queue<NccmdData>();
        public NCCMD_STATE state = NCCMD_STATE.STOP;

        /// <summary>
        /// Counts only the queue; a record parked in lastUnuseData is not included, so
        /// GetNextNccmdData can still return data while this is true.
        /// </summary>
        public bool IsEmpty()
        {
            lock (objThreadSyn)
            {
                return datas.Count == 0;
            }
        }

        public NccmdDataManager()
        {

        }

        /// <summary>
        /// Starts from MOVE and ORs in the flag of the first true test among arc CCW, arc CW, move
        /// and line, so at most one shape flag is added; bit 4096 of Tags adds JUMP on top of any
        /// of them.
        /// </summary>
        internal static MotionType GetMotionType(IntPtr ptr)
        {
            unsafe
            {
                NcStep* pNcStep = (NcStep*)ptr;
                MotionType type = MotionType.MOVE;
                if (pNcStep->IsArcccwTo)
                {
                    type |= MotionType.ARC_CCWTO;
                }
                else if ((*pNcStep).IsArccwTo)
                {
                    type |= MotionType.ARC_CWTO;
                }
                else if ((*pNcStep).IsMoveTo)
                {
                    type |= MotionType.MOVE;
                }
                else if ((*pNcStep).IsLineTo)
                {
                    type |= MotionType.LINEAR;
                }

                if (((*pNcStep).Tags & 4096) == 4096)
                {
                    type |= MotionType.JUMP;
                }
                return type;
            }
        }

        /// <summary>
        /// Caps how many further position records one GetNextNccmdData call may fold into a run;
        /// zero makes that call return null at once.
        /// </summary>
        public const int DEFAULT_MAX_PROCESS_NUM_ONTIME = 150;
        public int MaxProcessNumOnTime = DEFAULT_MAX_PROCESS_NUM_ONTIME;

        /// <summary>
        /// One-record lookahead: the string or direction-breaking record that ended the previous
        /// run, returned before the queue is read again.
        /// </summary>
        private NccmdData lastUnuseData;

        /// <summary>
        /// Follows the consumer rather than the recorder, because it changes only when line-number
        /// records are dequeued; ClearData resets it to 0.
        /// </summary>
        public int CurrentLineNo { get; set; }

        private void NccmdDataEnqueue(NccmdData nccmdData)
        {
            lock (objThreadSyn)
            {
                try
                {
                    datas.Enqueue(nccmdData);
                }
                catch (System.OutOfMemoryException e)
                {
                    // Drops the oldest half, rounding down: with 7 queued, 3 are removed before
                    // the enqueue is retried.
                    int cnt = datas.Count;
                    for (int i = 0; i < cnt / 2; i++)
                    {
                        datas.Dequeue();
                    }
                    datas.Enqueue(nccmdData);
                    Log.Warning(e.Message);
                }
                catch (Exception e)
                {
                    // Any other failure is only logged, and the record is lost.
                    Log.Warning(e.Message);
                }
            }
        }

        /// <summary>
        /// Returns the next string or position record, or null once the queue is empty; line-number
        /// records are consumed on the way and only update CurrentLineNo, and base records are
        /// dropped.
        /// </summary>
        private NccmdData GetNextData()
        {
            NccmdData tmp;
            NccmdData res;
            lock (objThreadSyn)
            {
                while (true)
                {
                    if (datas.Count == 0)
                    {
                        res = null;
                        break;
                    }
                    tmp = datas.Dequeue();
                    switch (tmp.GetType())
                    {
                        case NCCMD_TYPE.STRING:
                        case NCCMD_TYPE.POS:
                            res = tmp;
                            return res;
                        case NCCMD_TYPE.LINENO:
                            CurrentLineNo = (tmp as NccmdLineNoData).NccmdLineNo;
                            continue;
                        default:
                            continue;
                    }
                }
            }
            return res;
        }

        /// <summary>
        /// The first record that is not a string, or null, ends the loop and comes back as Item2;
        /// it is already consumed, so the caller must handle it.
        /// </summary>
        public Tuple<List<NccmdStringData>, NccmdData> GetMergedNccmdString()
        {
            List<NccmdStringData> list = new List<NccmdStringData>();
            NccmdData tmp = null;
            while (true)
            {
                tmp = GetNextNccmdData();
                if (tmp == null || tmp.GetType() != NCCMD_TYPE.STRING)
                {
                    break;
                }
                else
                {
                    list.Add(tmp as NccmdStringData);
                }
            }
            return new Tuple<List<NccmdStringData>, NccmdData>(list, tmp);
        }

        /// <summary>
        /// Example on one axis with positions 0, 1, 2, 1: the pair 0 and 1 fixes direction +1, 2
        /// continues it, and 1 reverses it. So 2 is returned, 0 and 1 are dropped, and the last 1
        /// is parked as the start of the next run.
        /// </summary>
        private NccmdData GetNextNccmdData()
        {
            if (MaxProcessNumOnTime == 0)
                return null;           //可混合处理的最大数量

            NccmdData data1 = null, data2 = null, data3 = null;

            if (lastUnuseData != null)
            {
                data1 = lastUnuseData;
                lastUnuseData = null;
            }
            else
            {
                data1 = GetNextData();
            }

            if (data1 == null)                          //如果下一个数据为空，则返回null
                return null;

            if (data1.GetType() == NCCMD_TYPE.STRING)   //如果为字符数据，则直接返回
                return data1;

            data2 = GetNextData();

            if (data2 == null)                          //如果第二个数据为空，则返回第一个数据
                return data1;
            if (data2.GetType() == NCCMD_TYPE.STRING)   //如果为字符数据，则第一个可用数据记录，返回第一个数据
            {
                lastUnuseData = data2;
                return data1;
            }
            int tmpProcessNum = 0;

            // Directions come from the first pair only and stay fixed for the whole run; an axis
            // that did not move here may later move either way without ending the run.
            int[] axisDirection = new int[Channel.Axes.Length];       //辨别各个曲线的方向
            NccmdPosData pos1 = (data1 as NccmdPosData), pos2 = (data2 as NccmdPosData);
            for (int i = 0; i < Channel.Axes.Length; i++)
            {
                double delta = pos2.AxisPos[i] - pos1.AxisPos[i];
                // Changes under 1e-6 count as no movement, so tiny numeric noise sets no
                // direction.
                if (Math.Abs(delta) < 1e-6)
                    axisDirection[i] = 0;
                else if (delta > 0)
                    axisDirection[i] = 1;
                else
                    axisDirection[i] = -1;
            }
            do
            {
                if (tmpProcessNum >= MaxProcessNumOnTime)   //如果已处理数量大于最大处理量，则返回第二个数据
                    return data2;

                data3 = GetNextData();

                if (data3 == null)                          //如果第三个数据为空，则返回第二个数据
                    return data2;
                else if (data3.GetType() == NCCMD_TYPE.STRING)   //如果为字符数据，则返回第二个数据， 并将其记录
                {
                    lastUnuseData = data3;
                    return data2;
                }

                // A point that reverses any axis ends the run; parking it lets it begin the next
                // run together with the point after it.
                if (!ContinueJudge(data2 as NccmdPosData, data3 as NccmdPosData, axisDirection))
                {
                    lastUnuseData = data3;
                    return data2;
                }
                data1 = data2;
                data2 = data3;
                tmpProcessNum++;
            }
            while (true);
        }

        /// <summary>
        /// True unless some axis moves by at least 1e-6 against its recorded direction.
        /// </summary>
        private bool ContinueJudge(NccmdPosData data1, NccmdPosData data2, int[] axisDirection)
        {
            bool res = true;
            //判断曲线反方向运动
            for (int i = 0; i < Channel.Axes.Length; i++)
            {
                double delta = data2.AxisPos[i] - data1.AxisPos[i];
                if (Math.Abs(delta) < 1e-6)
                    continue;
                if (delta > 0 && axisDirection[i] == -1)
                {
                    res = false;
                    break;
                }
                else if (delta < 0 && axisDirection[i] == 1)
                {
                    res = false;
                    break;
                }
            }
            return res;
        }

        /// <summary>
        /// Records one NC record of the running Auto task (NccmdDispatch): a step as the axes'
        /// position, a progress record as its line number.
        /// </summary>
        public void RecordCmd(IntPtr ptr)
        {
            // A null pointer is ignored and leaves state unchanged.
            if (ptr == IntPtr.Zero)
                return;
            state = NCCMD_STATE.AUTO;
            unsafe
            {
                if (((NcPart*)ptr)->IsStep)
                {
                    // In simulation the simulated axis positions are recorded instead of the real
                    // ones.
                    bool simu = CurrentAuto != null && CurrentAuto.IsSimulation;
                    double[] poss = new double[Channel.Axes.Length];
                    for (int i = 0; i < Channel.Axes.Length; i++)
                    {
                        poss[i] = simu ? Channel.Axes[i].SimuPosition : Channel.Axes[i].Position;
                    }
                    // Positions are read from the channel at the moment of recording, and every
                    // step is tagged CommandType.MOVE whatever its motion type.
                    NccmdDataEnqueue(new NccmdPosData() { AxisPos = poss, MotionType = GetMotionType(ptr), CommandType = CommandType.MOVE });
                }
                else if (((NcPart*)ptr)->Code == NcCode.Progress)
                {
                    // The pointer is reinterpreted as NcProgress only after its Code reports
                    // Progress.
                    NccmdDataEnqueue(new NccmdLineNoData() { NccmdLineNo = ((NcProgress*)ptr)->Index });
                }
            }
        }

        //清空数据，并设置状态为RUNNING
        private void StartNccmd()
        {
            ClearData();
            lastUnuseData = null;
            state = NCCMD_STATE.RUNNING;
            // Seeds the queue with the current real axis positions, so the first recorded step has
            // a start point for the direction comparison.
            NccmdPosData initPosData = new NccmdPosData() { MotionType = MotionType.MOVE, CommandType = CommandType.MOVE };
            double[] poss = new double[Channel.Axes.Length];
            for (int i = 0; i < Channel.Axes.Length; i++)
            {
                poss[i] = Channel.Axes[i].Position;
            }
            initPosData.AxisPos = poss;
            lock (objThreadSyn)
            {
                datas.Enqueue(initPosData);
            }
            prePosData = initPosData;           //备份上个PosData数据
        }

        private void StopNccmd()
        {
            state = NCCMD_STATE.STOP;
        }

        public void ClearData()
        {
            lock (objThreadSyn)
            {
                datas.Clear();
                CurrentLineNo = 0;
            }
        }

        /// <summary>
        /// Unlike StopNccmd, this also discards queued records, the parked lookahead and
        /// prePosData, and resets CurrentLineNo through ClearData.
        /// </summary>
        public void AbortStopNccmd()
        {
            state = NCCMD_STATE.STOP;
            ClearData();
            prePosData = null;
            lastUnuseData = null;
        }

        private NccmdPosData prePosData = null;
    }
}
