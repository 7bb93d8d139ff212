// Stand-in for the kernel's automatic motion (Bravevia.Phoenix.MotionControl.Channel.Motions.Auto):
// the NC interpreter and interpolator that run a loaded file. Here a plain G-code reader (G0-G3,
// axis words X Y Z A B C U V W, X-Y arcs by I J or R) runs the file on a worker thread
// in steps of at most StepLength, moves the axes (SimuPosition in a simulation, else Position),
// and hands every block's NcProgress and every NcStep to NccmdDispatch.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Bravevia.Phoenix.MotionControl.Protocol;

namespace Bravevia.Phoenix.MotionControl.Channel.Motions
{
    public enum TaskState
    {
        Idle,
        Unknown,
        Executing
    }

    public class TaskInfo
    {
        public string FilePath { get; internal set; }

        /// <summary>Script run before the task (kept, not run here).</summary>
        public string Sub { get; set; }
    }

    /// <summary>
    /// Where the task is in the file (Current*) and where the machine is (Machine*), and what
    /// the last file task moved: lengths by G code, extents of cutting (G1-G3) and rapid (G0)
    /// moves per axis, times and progress.
    /// </summary>
    public class Statistics
    {
        private int totalLines;
        private TimeSpan cuttingTime;

        public bool IsInNcCoding { get; set; }

        public long CurrentFilePos { get; set; }

        public int CurrentLineNo { get; set; }

        public int MachineLineNo { get; set; }

        public uint CurrentSub { get; set; }

        public uint MachineSub { get; set; }

        public int CurrentOffset { get; set; }

        public int MachineOffset { get; set; }

        public int CompletedCount { get; set; }

        public bool CanStatistics
        {
            get { return true; }
        }

        public double G00Length { get; private set; }

        public double G01Length { get; private set; }

        public double G02Length { get; private set; }

        public double G03Length { get; private set; }

        public double CuttingLength
        {
            get { return G01Length + G02Length + G03Length; }
        }

        public double[] CuttingMax { get; private set; }

        public double[] CuttingMin { get; private set; }

        public double[] CuttingScope
        {
            get { return Scope(CuttingMin, CuttingMax); }
        }

        public double[] MotionMax { get; private set; }

        public double[] MotionMin { get; private set; }

        public double[] MotionScope
        {
            get { return Scope(MotionMin, MotionMax); }
        }

        public DateTime StartTime { get; private set; }

        public DateTime EndTime { get; private set; }

        /// <summary>Progress of the running (or last) task in percent of its lines.</summary>
        public int Percent { get; private set; }

        private TimeSpan Elapsed
        {
            get { return (EndTime >= StartTime ? EndTime : DateTime.Now) - StartTime; }
        }

        public string ElapsedTimeString
        {
            get { return StartTime == default(DateTime) ? string.Empty : Elapsed.ToString(@"hh\:mm\:ss"); }
        }

        /// <summary>Duration of the last task that ended.</summary>
        public string ProcessTimeString
        {
            get { return EndTime < StartTime ? string.Empty : (EndTime - StartTime).ToString(@"hh\:mm\:ss"); }
        }

        public string CuttingTimeString
        {
            get { return cuttingTime.ToString(@"hh\:mm\:ss"); }
        }

        /// <summary>Time left, from the time taken so far and Percent.</summary>
        public string RemainingTimeString
        {
            get
            {
                if (Percent <= 0 || Percent >= 100) return TimeSpan.Zero.ToString(@"hh\:mm\:ss");
                return TimeSpan.FromTicks(Elapsed.Ticks * (100 - Percent) / Percent).ToString(@"hh\:mm\:ss");
            }
        }

        internal void Begin(int lines, int numOfAxes)
        {
            totalLines = lines;
            cuttingTime = TimeSpan.Zero;
            G00Length = G01Length = G02Length = G03Length = 0;
            CuttingMax = Fill(numOfAxes, double.MinValue);
            CuttingMin = Fill(numOfAxes, double.MaxValue);
            MotionMax = Fill(numOfAxes, double.MinValue);
            MotionMin = Fill(numOfAxes, double.MaxValue);
            Percent = 0;
            StartTime = DateTime.Now;
            EndTime = default(DateTime);
        }

        /// <summary>Counts one block: its G code (0-3, -1 for no move), start, end, path length and time taken.</summary>
        internal void Block(int index, int g, double[] from, double[] to, double length, TimeSpan time)
        {
            Percent = totalLines == 0 ? 100 : (index + 1) * 100 / totalLines;
            if (g < 0) return;
            if (g == 0) G00Length += length;
            else if (g == 1) G01Length += length;
            else if (g == 2) G02Length += length;
            else G03Length += length;
            if (g != 0) cuttingTime += time;
            var max = g == 0 ? MotionMax : CuttingMax;
            var min = g == 0 ? MotionMin : CuttingMin;
            for (int i = 0; i < from.Length; i++)
            {
                max[i] = Math.Max(max[i], Math.Max(from[i], to[i]));
                min[i] = Math.Min(min[i], Math.Min(from[i], to[i]));
            }
        }

        internal void End()
        {
            EndTime = DateTime.Now;
        }

        private static double[] Fill(int n, double value)
        {
            var a = new double[n];
            for (int i = 0; i < n; i++) a[i] = value;
            return a;
        }

        private static double[] Scope(double[] min, double[] max)
        {
            if (min == null) return null;
            var a = new double[min.Length];
            for (int i = 0; i < a.Length; i++) a[i] = max[i] >= min[i] ? max[i] - min[i] : 0;
            return a;
        }
    }

    public class Auto
    {
        private const string AxisLetters = "XYZABCUVW";
        private static readonly Regex Word = new Regex(@"([A-Za-z])\s*([-+]?(?:\d+\.?\d*|\.\d+))");
        private static readonly Regex MoveToItem = new Regex(@"\[(\d+)\]\s*=\s*([-+]?(?:\d+\.?\d*|\.\d+))");

        private readonly ManualResetEvent holdGate = new ManualResetEvent(true);
        private volatile bool abort;
        private volatile TaskState state = TaskState.Idle;

        public Auto(Channel owner)
        {
            OwnerChannel = owner;
            TaskInfo = new TaskInfo();
            Statistics = new Statistics();
            ResumePoint = new double[owner.Axes.Length];
            StepLength = 0.01;
        }

        /// <summary>Each NC record (NcProgress, NcStep) as the interpreter hands it on.</summary>
        public event Action<IntPtr> NccmdDispatch;

        /// <summary>A file task starts; the argument tells whether it is a simulation.</summary>
        public event Action<bool> TaskStarting;

        /// <summary>A file task resumes from the resume line.</summary>
        public event Action TaskResuming;

        /// <summary>A file task ended (normally or not); the argument tells whether it was a simulation.</summary>
        public event Action<bool> TaskEnded;

        public Channel OwnerChannel { get; private set; }

        public TaskInfo TaskInfo { get; private set; }

        public Statistics Statistics { get; private set; }

        public double[] ResumePoint { get; private set; }

        public string FilePath
        {
            get { return TaskInfo.FilePath; }
        }

        public TaskState State
        {
            get { return state; }
        }

        public bool IsSimulation { get; set; }

        public bool IsCheckLimit_Simu { get; set; }

        /// <summary>Toggles IsSimulation while no task runs.</summary>
        public bool SimuSwitch
        {
            set
            {
                if (value && state != TaskState.Executing) IsSimulation = !IsSimulation;
            }
        }

        /// <summary>The handwheel gear (feed override by handwheel) is on.</summary>
        public bool IsGearEntered { get; set; }

        public int Threshold { get; set; }

        /// <summary>Pause (ms) after each block of a real run.</summary>
        public int SleepInterval { get; set; }

        /// <summary>Longest interpolation step (mm).</summary>
        public double StepLength { get; set; }

        /// <summary>The last task ran to the end of its file.</summary>
        public bool IsStoppedNormal { get; private set; }

        /// <summary>Code run by StartCode: G-code lines or "%%MoveTo{[i] = v,...}".</summary>
        public string Code { get; set; }

        public string LoadFile
        {
            set
            {
                if (state == TaskState.Executing || string.IsNullOrEmpty(value) || !File.Exists(value)) return;
                TaskInfo.FilePath = value;
                Statistics.CurrentLineNo = 0;
                Statistics.CurrentFilePos = 0;
            }
        }

        /// <summary>The job file of the channel: writing it loads the file (as LoadFile), reading gives the loaded file.</summary>
        public string TaskFilePath
        {
            get { return TaskInfo.FilePath; }
            set { LoadFile = value; }
        }

        public bool Unload
        {
            set
            {
                if (value && state != TaskState.Executing) TaskInfo.FilePath = null;
            }
        }

        public bool Start
        {
            set
            {
                if (value) RunFile(0, false);
            }
        }

        /// <summary>Starts the task of a batch file; one file here, as Start.</summary>
        public bool StartTask
        {
            set
            {
                if (value) RunFile(0, false);
            }
        }

        /// <summary>Runs the file from the resume line (Statistics.CurrentLineNo).</summary>
        public bool Resume
        {
            set
            {
                if (value) RunFile(Statistics.CurrentLineNo, true);
            }
        }

        /// <summary>Leaves Hold.</summary>
        public bool Continue
        {
            set
            {
                if (!value || state != TaskState.Executing || OwnerChannel.State != ChannelState.Hold) return;
                OwnerChannel.SetState(ChannelState.Running);
                holdGate.Set();
            }
        }

        public bool StartOrContinue
        {
            set
            {
                if (!value) return;
                if (OwnerChannel.State == ChannelState.Hold) Continue = true;
                else Start = true;
            }
        }

        public bool StartCode
        {
            set
            {
                if (!value || string.IsNullOrEmpty(Code)) return;
                var m = MoveToItem.Matches(Code);
                string text = Code;
                if (Code.TrimStart().StartsWith("%%MoveTo"))
                {
                    var line = new StringBuilder("G0");
                    foreach (Match item in m)
                    {
                        int axis = int.Parse(item.Groups[1].Value);
                        if (axis < AxisLetters.Length) line.Append(' ').Append(AxisLetters[axis]).Append(item.Groups[2].Value);
                    }
                    text = line.ToString();
                }
                Run(text.Split('\n'), 0, null);
            }
        }

        /// <summary>Ends the running task (not a normal end).</summary>
        public bool Abort
        {
            set
            {
                if (!value) return;
                abort = true;
                holdGate.Set();
            }
        }

        internal void Hold()
        {
            if (state != TaskState.Executing || OwnerChannel.State != ChannelState.Running) return;
            holdGate.Reset();
            OwnerChannel.SetState(ChannelState.Hold);
        }

        private void RunFile(int fromLine, bool resuming)
        {
            if (string.IsNullOrEmpty(FilePath) || !File.Exists(FilePath)) return;
            Run(File.ReadAllText(FilePath).Split('\n'), fromLine, resuming);
        }

        /// <param name="resuming">null for code, else a file task (resumed or not).</param>
        private void Run(string[] lines, int fromLine, bool? resuming)
        {
            if (state == TaskState.Executing || OwnerChannel.State != ChannelState.Ready || OwnerChannel.Interlock.IsLocked) return;
            bool simu = IsSimulation;
            abort = false;
            holdGate.Set();
            IsStoppedNormal = false;
            state = TaskState.Executing;
            if (resuming == true) TaskResuming?.Invoke();
            else if (resuming == false) TaskStarting?.Invoke(simu);
            OwnerChannel.SetState(ChannelState.Idle);
            var worker = new Thread(() => Execute(lines, fromLine, simu, resuming != null)) { IsBackground = true, Name = "Simulated Auto" };
            worker.Start();
        }

        private unsafe void Execute(string[] lines, int fromLine, bool simu, bool isTask)
        {
            var axes = OwnerChannel.Axes;
            var pos = new double[axes.Length];
            for (int i = 0; i < axes.Length; i++)
            {
                pos[i] = axes[i].Position;
                if (simu) axes[i].SimuPosition = pos[i];
            }
            if (isTask) Statistics.Begin(lines.Length, axes.Length);
            OwnerChannel.SetState(ChannelState.Running);
            int code = NcCode.MoveTo;
            long filePos = 0;
            for (int index = 0; index < lines.Length && !abort; index++)
            {
                string line = lines[index];
                long lineStart = filePos;
                filePos += Encoding.UTF8.GetByteCount(line) + 1;
                if (index < fromLine) continue;
                var progress = new NcProgress { Code = NcCode.Progress, Size = sizeof(NcProgress), Sub = 1, Index = index, Pos = lineStart };
                NccmdDispatch?.Invoke((IntPtr)(&progress));
                if (isTask && !simu)
                {
                    Statistics.CurrentLineNo = Statistics.MachineLineNo = index;
                    Statistics.CurrentFilePos = lineStart;
                    Statistics.CurrentSub = Statistics.MachineSub = 1;
                }
                var target = (double[])pos.Clone();
                var arc = new double[3];
                bool moves = false;
                int semicolon = line.IndexOf(';');
                string text = Regex.Replace(semicolon >= 0 ? line.Substring(0, semicolon) : line, @"\([^)]*\)", "");
                foreach (Match w in Word.Matches(text))
                {
                    char letter = char.ToUpperInvariant(w.Groups[1].Value[0]);
                    double value = double.Parse(w.Groups[2].Value, CultureInfo.InvariantCulture);
                    int axis = AxisLetters.IndexOf(letter), centre = "IJR".IndexOf(letter);
                    if (letter == 'G' && value >= 0 && value <= 3) code = NcCode.MoveTo + (int)value;
                    else if (centre >= 0)
                    {
                        arc[centre] = value;
                        moves = true;
                    }
                    else if (axis >= 0 && axis < axes.Length)
                    {
                        target[axis] = value;
                        moves = true;
                    }
                }
                var blockStart = DateTime.Now;
                var from = (double[])pos.Clone();
                double length = moves ? Interpolate(code, pos, target, simu, arc) : 0;
                if (!simu && SleepInterval > 0) Thread.Sleep(SleepInterval);
                if (isTask) Statistics.Block(index, moves ? code - NcCode.MoveTo : -1, from, pos, length, DateTime.Now - blockStart);
            }
            bool normal = !abort;
            IsStoppedNormal = normal;
            if (isTask) Statistics.End();
            if (normal && isTask && !simu) Statistics.CompletedCount++;
            state = TaskState.Idle;
            OwnerChannel.SetState(ChannelState.Ready);
            if (isTask) TaskEnded?.Invoke(simu);
        }

        /// <summary>
        /// Moves from pos to target in steps of at most StepLength and gives the length moved. G2
        /// (clockwise) and G3 go round the centre at I, J from the start in the X-Y plane, or of
        /// radius R (over half a circle when negative); the other axes and moves go straight. An
        /// axis moved meanwhile by something else (a fine adjust) keeps that move.
        /// </summary>
        private unsafe double Interpolate(int code, double[] pos, double[] target, bool simu, double[] arc)
        {
            var axes = OwnerChannel.Axes;
            var from = (double[])pos.Clone();
            bool isArc = code >= NcCode.ArccwTo && pos.Length >= 2 && (arc[0] != 0 || arc[1] != 0 || arc[2] != 0);
            double cx = 0, cy = 0, r0 = 0, r1 = 0, a0 = 0, sweep = 0, length = 0;
            if (isArc)
            {
                double dx = target[0] - from[0], dy = target[1] - from[1], d = Math.Sqrt(dx * dx + dy * dy);
                double h = arc[2] == 0 || d == 0 ? 0 : (code == NcCode.ArccwTo ? 1 : -1) * Math.Sign(arc[2]) * Math.Sqrt(Math.Max(0, arc[2] * arc[2] - d * d / 4)) / d;
                cx = arc[2] == 0 ? from[0] + arc[0] : (from[0] + target[0]) / 2 + h * dy;
                cy = arc[2] == 0 ? from[1] + arc[1] : (from[1] + target[1]) / 2 - h * dx;
                r0 = Math.Sqrt((from[0] - cx) * (from[0] - cx) + (from[1] - cy) * (from[1] - cy));
                r1 = Math.Sqrt((target[0] - cx) * (target[0] - cx) + (target[1] - cy) * (target[1] - cy));
                a0 = Math.Atan2(from[1] - cy, from[0] - cx);
                sweep = Math.Atan2(target[1] - cy, target[0] - cx) - a0;
                if (code == NcCode.ArccwTo && sweep >= 0) sweep -= 2 * Math.PI;
                if (code == NcCode.ArcccwTo && sweep <= 0) sweep += 2 * Math.PI;
                length = Math.Pow(sweep * (r0 + r1) / 2, 2);
            }
            for (int i = isArc ? 2 : 0; i < pos.Length; i++) length += (target[i] - from[i]) * (target[i] - from[i]);
            length = Math.Sqrt(length);
            int n = Math.Max(1, (int)Math.Ceiling(length / StepLength));
            for (int k = 1; k <= n; k++)
            {
                holdGate.WaitOne();
                if (abort) return length * (k - 1) / n;
                for (int i = 0; i < pos.Length; i++)
                {
                    double was = pos[i], r = r0 + (r1 - r0) * k / n, a = a0 + sweep * k / n;
                    if (isArc && i < 2 && k < n) pos[i] = i == 0 ? cx + r * Math.Cos(a) : cy + r * Math.Sin(a);
                    else pos[i] = from[i] + (target[i] - from[i]) * k / n;
                    if (simu) axes[i].SimuPosition = pos[i];
                    else lock (axes[i]) axes[i].Position = pos[i] + (axes[i].Position - was);
                }
                var step = new NcStep { Code = code, Size = sizeof(NcStep) };
                NccmdDispatch?.Invoke((IntPtr)(&step));
            }
            return length;
        }
    }
}
