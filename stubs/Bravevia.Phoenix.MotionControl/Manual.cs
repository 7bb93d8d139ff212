// Stand-in for the kernel's manual motions and their engine (Bravevia.Phoenix.MotionControl
// .Channel.Motions / .ParseEngine): a manual motion (e.g. a jiggle) owns an IncreaseEngine that
// moves one channel axis by one increment per Run; the handwheel and increment motions of a
// channel. Increments move the axis position at once (no interpolation); a jog moves it on a
// timer while held.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using Bravevia.Phoenix.MotionControl.Channel.Motions;
using Bravevia.Phoenix.MotionControl.Core;
using Bravevia.Phoenix.MotionControl.Protocol;
using LuaNet;

namespace Bravevia.Phoenix.MotionControl.Core
{
    public static class SyncHelper
    {
        /// <summary>Runs work while holding sync, so works on one sync object run one at a time.</summary>
        public static void WorkSync(object sync, Action work)
        {
            lock (sync)
            {
                work();
            }
        }
    }
}

namespace Bravevia.Phoenix.MotionControl.ParseEngine
{
    public enum ParseEngineState
    {
        Idle,
        Running
    }

    public class ParseEngineStateChangedEventArgs : EventArgs
    {
        public ParseEngineStateChangedEventArgs(ParseEngineState oldValue, ParseEngineState newValue)
        {
            OldValue = oldValue;
            NewValue = newValue;
        }

        public ParseEngineState OldValue { get; private set; }

        public ParseEngineState NewValue { get; private set; }
    }

    /// <summary>
    /// Moves one channel axis by one step per Run, handing each step to CodeDispatcher: the step
    /// length (Distance) of that axis of the channel's motion named as the engine, e.g.
    /// #Ch0["Jiggle"][2].Distance.
    /// </summary>
    public class IncreaseEngine : IDisposable
    {
        private readonly MCC mcc;
        private readonly List<int> map = new List<int>();
        private double frp = 100;

        public IncreaseEngine(MCC mcc, string name)
        {
            this.mcc = mcc;
            Name = name;
            Distance = 0.5;
        }

        public event Action<IntPtr> CodeDispatcher;

        public event EventHandler<ParseEngineStateChangedEventArgs> StateChanged;

        public string Name { get; private set; }

        public string ChannelName { get; private set; }

        public ParseEngineState State { get; private set; }

        /// <summary>Length (mm) of one increment where the motion gives none.</summary>
        public double Distance { get; set; }

        public bool Initialization(string channelName)
        {
            ChannelName = channelName;
            return true;
        }

        /// <summary>Reads the setting table on top of the Lua stack: NumofAxis and Map (channel axis to MCC axis).</summary>
        public bool Initialize(CLua L)
        {
            int numOfAxes = 0;
            if (!L.Read(ref numOfAxes, "NumofAxis") || numOfAxes != mcc.NumofAxes) return false;
            return Map(L);
        }

        /// <summary>Reads Map={[0]=a,[1]=b,...} of the table on top of the Lua stack.</summary>
        public bool Map(CLua L)
        {
            if (!L.Enter("Map")) return false;
            map.Clear();
            int axis = 0;
            while (L.Read(ref axis, map.Count))
            {
                map.Add(axis);
            }
            L.Leave();
            return true;
        }

        public bool SetFrp(double value)
        {
            if (value < 0 || value > 150) return false;
            frp = value;
            return true;
        }

        /// <summary>Moves channel axis index by one increment in the given direction.</summary>
        public unsafe void Run(int index, MotionDirection direction)
        {
            if (index < 0 || index >= map.Count || map[index] < 0 || map[index] >= Axes.Instance.Length) return;
            SetState(ParseEngineState.Running);
            var axis = Axes.Instance[map[index]];
            object distance;
            if (!Bravevia.Phoenix.Framework.Phoenix.TryGetObject(string.Format("#{0}[\"{1}\"][{2}].Distance", ChannelName, Name, index), out distance)) distance = Distance;
            lock (axis) axis.Position += (direction == MotionDirection.Positive ? 1 : -1) * Convert.ToDouble(distance);
            var step = new NcStep { Code = NcCode.LineTo, Size = sizeof(NcStep) };
            CodeDispatcher?.Invoke((IntPtr)(&step));
            SetState(ParseEngineState.Idle);
        }

        public void Abort()
        {
            SetState(ParseEngineState.Idle);
        }

        public void Stop()
        {
            SetState(ParseEngineState.Idle);
        }

        public void Dispose()
        {
            CodeDispatcher = null;
            StateChanged = null;
        }

        private void SetState(ParseEngineState value)
        {
            if (State == value) return;
            var old = State;
            State = value;
            StateChanged?.Invoke(this, new ParseEngineStateChangedEventArgs(old, value));
        }
    }
}

namespace Bravevia.Phoenix.MotionControl.Channel.Motions
{
    public enum MotionDirection
    {
        Nagative,
        Positive
    }

    /// <summary>A manual motion of a channel (added with Channel.AddMotion).</summary>
    public abstract class ManualBase : IDisposable
    {
        /// <summary>Runs of the motion's axes wait on this one at a time.</summary>
        public readonly object waitEvent = new object();

        protected ManualBase(string name)
        {
            Name = name;
        }

        /// <summary>Each NC record the motion's engine hands on.</summary>
        public event Action<IntPtr> CodeRead;

        public event EventHandler<ParseEngine.ParseEngineStateChangedEventArgs> StateChanged;

        public string Name { get; private set; }

        public Channel Channel { get; internal set; }

        public abstract bool Abort { set; }

        public abstract bool Stop { set; }

        /// <summary>Feed-rate override in percent.</summary>
        public abstract double Frp { get; set; }

        /// <summary>Gives the channel's axis map (Channel.MapString, read into the table on top of the stack) to the engine.</summary>
        protected abstract bool EngineMap(CLua cLua);

        protected void RaiseCodeRead(IntPtr code)
        {
            CodeRead?.Invoke(code);
        }

        protected void OnStateChanged(object sender, ParseEngine.ParseEngineStateChangedEventArgs e)
        {
            StateChanged?.Invoke(this, e);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            CodeRead = null;
            StateChanged = null;
        }
    }

    public class MotionStateChangedEventArgs : EventArgs
    {
        public MotionStateChangedEventArgs(TaskState oldValue, TaskState newValue)
        {
            OldValue = oldValue;
            NewValue = newValue;
        }

        public TaskState OldValue { get; private set; }

        public TaskState NewValue { get; private set; }
    }

    /// <summary>The handwheel motion of a channel.</summary>
    public class Handwheel
    {
        /// <summary>The handwheel has been entered (Enter = true) and not left.</summary>
        public bool IsEntered { get; private set; }

        public bool Enter
        {
            set { if (value) IsEntered = true; }
        }

        public bool Leave
        {
            set { if (value) IsEntered = false; }
        }
    }

    /// <summary>
    /// The jog motion of a channel: jog[i].P / .N = true moves channel axis i in the + / -
    /// direction at Speed (mm/s; with Turbo at the axis' MaxVelocity) until set false again.
    /// </summary>
    public class Jog
    {
        private const int Period = 10;
        private const double Speed = 10;
        private readonly JogAxis[] items;
        private readonly Stopwatch watch = new Stopwatch();
        private readonly Timer timer;
        internal readonly object Lock = new object();

        public Jog(Axis[] axes)
        {
            items = axes.Select(a => new JogAxis(this, a)).ToArray();
            timer = new Timer(s => Move());
        }

        public bool Turbo { get; set; }

        public JogAxis this[int index]
        {
            get { return items[index]; }
        }

        /// <summary>Moves the held axes for the time since the last move; runs the timer while any is held.</summary>
        internal void Move()
        {
            lock (Lock)
            {
                double dt = watch.Elapsed.TotalSeconds;
                watch.Restart();
                foreach (var item in items.Where(i => i.Direction != 0 || i.Velocity != 0))
                {
                    double v = item.Direction * (Turbo ? item.Axis.MaxVelocity : Speed);
                    item.Axis.Position += item.Velocity * dt;
                    item.Velocity = v;
                    MCC.Instance.SetVelocity(item.Axis.Index, v);
                }
                bool moving = items.Any(i => i.Direction != 0);
                timer.Change(moving ? Period : Timeout.Infinite, moving ? Period : Timeout.Infinite);
                if (!moving) watch.Reset();
            }
        }
    }

    /// <summary>The jog of one axis.</summary>
    public class JogAxis
    {
        private readonly Jog owner;

        internal JogAxis(Jog owner, Axis axis)
        {
            this.owner = owner;
            Axis = axis;
        }

        internal Axis Axis { get; private set; }

        /// <summary>1, -1, or 0 at rest.</summary>
        internal int Direction { get; private set; }

        internal double Velocity { get; set; }

        public bool P
        {
            set { Hold(1, value); }
        }

        public bool N
        {
            set { Hold(-1, value); }
        }

        private void Hold(int direction, bool held)
        {
            lock (owner.Lock)
            {
                if (held) Direction = direction;
                else if (Direction == direction) Direction = 0;
                owner.Move();
            }
        }
    }

    /// <summary>The step of one axis: P / N = true move it by Distance (mm) in the + / - direction.</summary>
    public class IncreaseAxis
    {
        private readonly Increase owner;
        private readonly Axis axis;

        internal IncreaseAxis(Increase owner, Axis axis)
        {
            this.owner = owner;
            this.axis = axis;
            Distance = owner.UserDistance;
        }

        public double Distance { get; set; }

        public bool P
        {
            set { if (value) owner.Step(axis, Distance); }
        }

        public bool N
        {
            set { if (value) owner.Step(axis, -Distance); }
        }
    }

    /// <summary>The increment (step) motion of a channel; increase[i] steps channel axis i.</summary>
    public class Increase
    {
        private readonly IncreaseAxis[] items;

        public Increase(Axis[] axes)
        {
            items = axes.Select(a => new IncreaseAxis(this, a)).ToArray();
        }

        public IncreaseAxis this[int index]
        {
            get { return items[index]; }
        }

        internal void Step(Axis axis, double distance)
        {
            SetState(TaskState.Executing);
            axis.Position += distance;
            SetState(TaskState.Idle);
        }

        public event EventHandler<MotionStateChangedEventArgs> StateChanged;

        public TaskState State { get; private set; }

        /// <summary>Length (mm) of one step chosen by the user.</summary>
        public double UserDistance { get; set; } = 5.0;

        internal void SetState(TaskState value)
        {
            if (State == value) return;
            var old = State;
            State = value;
            StateChanged?.Invoke(this, new MotionStateChangedEventArgs(old, value));
        }
    }
}

// Namespaces of the kernel that callers import without using a type of them here.
namespace Bravevia.Phoenix.MotionControl.Compiler
{
    internal static class Marker
    {
    }
}

namespace Bravevia.Phoenix.MotionControl.NCI
{
    internal static class Marker
    {
    }
}

namespace Bravevia.Phoenix.MotionControl.QEC
{
    internal static class Marker
    {
    }
}

namespace Bravevia.Phoenix.MotionControl.SPDL
{
    internal static class Marker
    {
    }
}

namespace Bravevia.Phoenix.MotionControl.Channel.Events
{
    internal static class Marker
    {
    }
}
