// Stand-in for the motion-control kernel's channel (Bravevia.Phoenix.MotionControl.Channel): a
// channel owns its axes, work coordinates and motions ("Auto"), and moves through its states as
// the simulated task runs: Ready at rest; Start gives Idle (task taken), Running (moving), Hold
// (Pause) and back to Ready when the task ends or is stopped; EStop until Reset.
using System;
using System.Collections.Generic;
using Bravevia.Phoenix.MotionControl.Channel.Motions;
using Bravevia.Phoenix.MotionControl.Core;

namespace Bravevia.Phoenix.MotionControl.Channel
{
    public enum ChannelState
    {
        Invalid = -1,
        Idle = 0,
        Ready = 1,
        Running = 2,
        Hold = 3,
        Stop = 4,
        Reset = 5,
        EStop = 7,
        Fault = 8
    }

    public class ChannelStateChangedEventArgs : EventArgs
    {
        public ChannelStateChangedEventArgs(ChannelState oldValue, ChannelState newValue)
        {
            OldValue = oldValue;
            NewValue = newValue;
        }

        public ChannelState OldValue { get; private set; }

        public ChannelState NewValue { get; private set; }
    }

    public class ChannelModeChangedEventArgs : EventArgs
    {
        public ChannelModeChangedEventArgs(string oldValue, string newValue)
        {
            OldValue = oldValue;
            NewValue = newValue;
        }

        public string OldValue { get; private set; }

        public string NewValue { get; private set; }
    }

    /// <summary>Interlock of a channel: while locked nothing may start.</summary>
    public class Interlock
    {
        public bool IsLocked { get; set; }
    }

    public class Channel
    {
        private readonly Dictionary<string, object> motions = new Dictionary<string, object>();
        private readonly object stateLock = new object();
        private ChannelState state = ChannelState.Ready;
        private string mode = "Auto";

        /// <param name="axes">The controller axes this channel drives, in channel order.</param>
        public Channel(int index, string name, Axis[] axes)
        {
            Index = index;
            Name = name;
            Axes = axes;
            Interlock = new Interlock();
            WorkCoor = new WorkCoor(name, axes.Length);
            Tools = new Tools(axes.Length);
            CutterCompensations = new CutterCompensations(name, 20);
            Auto = new Auto(this);
            Track = new Track();
            AutoOption = new AutoOption(name);
            motions["Auto"] = Auto;
            Handwheel = new Handwheel();
            Increase = new Increase(axes);
            Jog = new Jog(axes);
            motions["Handwheel"] = Handwheel;
            motions["Increase"] = Increase;
        }

        public event EventHandler<ChannelStateChangedEventArgs> StateChanged;

        public event EventHandler<ChannelModeChangedEventArgs> ModeChanged;

        public int Index { get; private set; }

        public string Name { get; private set; }

        public Axis[] Axes { get; private set; }

        public Auto Auto { get; private set; }

        public WorkCoor WorkCoor { get; private set; }

        public Interlock Interlock { get; private set; }

        public Track Track { get; private set; }

        public Handwheel Handwheel { get; private set; }

        public Increase Increase { get; private set; }

        public Jog Jog { get; private set; }

        public Tools Tools { get; private set; }

        public CutterCompensations CutterCompensations { get; private set; }

        public AutoOption AutoOption { get; private set; }

        /// <summary>The channel's axes as a Lua field: Map={[i]=MCC axis of channel axis i,...};</summary>
        public string MapString
        {
            get
            {
                var items = new List<string>();
                for (int i = 0; i < Axes.Length; i++) items.Add(string.Format("[{0}]={1}", i, Axes[i].Index));
                return "Map={" + string.Join(",", items) + "};";
            }
        }

        /// <summary>Adds a manual motion under its name (channel["name"]).</summary>
        public void AddMotion(ManualBase motion)
        {
            motion.Channel = this;
            motions[motion.Name] = motion;
        }

        public bool NeedStartBackHome { get; set; }

        public bool IsHomed { get; set; }

        /// <summary>A motion by name ("Auto").</summary>
        public object this[string motion]
        {
            get
            {
                object value;
                return motions.TryGetValue(motion, out value) ? value : null;
            }
        }

        public string Mode
        {
            get { return mode; }
            set
            {
                if (mode == value) return;
                string old = mode;
                mode = value;
                ModeChanged?.Invoke(this, new ChannelModeChangedEventArgs(old, value));
            }
        }

        public ChannelState State
        {
            get { return state; }
            set { SetState(value); }
        }

        /// <summary>Holds the running task.</summary>
        public bool Pause
        {
            set
            {
                if (value) Auto.Hold();
            }
        }

        /// <summary>Stops the running task.</summary>
        public bool Stop
        {
            set
            {
                if (value) Auto.Abort = true;
            }
        }

        /// <summary>Emergency stop: the task is aborted and the channel stays in EStop until Reset.</summary>
        public bool Estop
        {
            set
            {
                if (!value) return;
                Auto.Abort = true;
                SetState(ChannelState.EStop);
            }
        }

        public bool Reset
        {
            set
            {
                if (value && state == ChannelState.EStop) SetState(ChannelState.Ready);
            }
        }

        internal void SetState(ChannelState value)
        {
            ChannelState old;
            lock (stateLock)
            {
                if (state == value) return;
                if (state == ChannelState.EStop && value != ChannelState.Ready) return;
                old = state;
                state = value;
            }
            StateChanged?.Invoke(this, new ChannelStateChangedEventArgs(old, value));
        }
    }

    public class WorkCoorTypeEventArgs : EventArgs
    {
        public WorkCoorTypeEventArgs(string oldValue, string newValue)
        {
            OldValue = oldValue;
            NewValue = newValue;
        }

        public string OldValue { get; private set; }

        public string NewValue { get; private set; }
    }

    /// <summary>The machine track the channel records for display.</summary>
    public class Track
    {
        public bool IsRecording { get; private set; } = true;

        /// <summary>Stops recording (and drops the recorded track).</summary>
        public bool Stop
        {
            set { if (value) IsRecording = false; }
        }
    }

    /// <summary>
    /// Options of the automatic motion. Save = true keeps the feed rate GXXR in the active
    /// configuration's parameter file "Name.xml" (e.g. Ch0.AutoOption.xml).
    /// </summary>
    public class AutoOption : SerializableObjectBase
    {
        public AutoOption(string channelName) : base(channelName + ".AutoOption")
        {
        }

        /// <summary>The feed rate (%) as the handwheel last set it.</summary>
        [Bravevia.Phoenix.Framework.Param("AutoOption")]
        public int GXXR { get; set; }

        /// <summary>Name of the loaded job as shown.</summary>
        public string FileName { get; set; }

        public bool HandleEStop { get; set; }

        public bool IsDryRun { get; set; }
    }

    /// <summary>The tool data of a channel: the offset of each axis of the tool in use.</summary>
    public class Tools
    {
        public Tools(int numOfAxes)
        {
            Current = new Tool(numOfAxes);
        }

        public Tool Current { get; private set; }
    }

    public class Tool
    {
        public Tool(int numOfAxes)
        {
            Offset = new double[numOfAxes];
        }

        public double[] Offset { get; private set; }
    }

    /// <summary>The cutter compensations of a channel by tool number (1 to the number of tools; 0 is no tool).</summary>
    public class CutterCompensations
    {
        public CutterCompensations(string channelName, int numOfTools)
        {
            Compensations = new List<CutterCompensation>();
            for (int i = 0; i <= numOfTools; i++) Compensations.Add(new CutterCompensation(channelName + ".CutterCompensation" + i, i));
        }

        public List<CutterCompensation> Compensations { get; private set; }
    }

    /// <summary>
    /// The compensation of one tool (mm), kept in the active configuration's parameter file
    /// "Name.xml" (e.g. Ch0.CutterCompensation1.xml) and read back when made.
    /// </summary>
    public class CutterCompensation : SerializableObjectBase
    {
        public CutterCompensation(string name, int index) : base(name)
        {
            Index = index;
            Load = true;
        }

        public int Index { get; private set; }

        [Bravevia.Phoenix.Framework.Param("CutterCompensation")]
        public double Diameter { get; set; }

        [Bravevia.Phoenix.Framework.Param("CutterCompensation")]
        public double DiameterWear { get; set; }

        [Bravevia.Phoenix.Framework.Param("CutterCompensation")]
        public double Length { get; set; }

        [Bravevia.Phoenix.Framework.Param("CutterCompensation")]
        public double LengthWear { get; set; }
    }

    /// <summary>
    /// One work coordinate system: the offset of each axis. Save = true keeps the offsets in the
    /// active configuration's parameter file "Name.xml" (e.g. Ch0.G54.xml), Load = true reads them.
    /// </summary>
    public class Coor : Bravevia.Phoenix.Framework.ISerializableObject
    {
        public Coor(string name, int numOfAxes)
        {
            Name = name;
            Offset = new double[numOfAxes];
        }

        public string Name { get; private set; }

        public bool Load
        {
            set
            {
                if (!value) return;
                var data = Bravevia.Phoenix.Framework.PresistenceService.Load(this);
                for (int i = 0; i < Offset.Length; i++)
                {
                    string text;
                    if (data.Items.TryGetValue("Offset" + i, out text)) Offset[i] = double.Parse(text, System.Globalization.CultureInfo.InvariantCulture);
                }
            }
        }

        public bool Save
        {
            set
            {
                if (!value) return;
                var data = new Bravevia.Phoenix.Framework.SerializationData();
                for (int i = 0; i < Offset.Length; i++)
                {
                    data.Items["Offset" + i] = Offset[i].ToString("R", System.Globalization.CultureInfo.InvariantCulture);
                    data.Groups["Offset" + i] = "WorkCoor";
                }
                Bravevia.Phoenix.Framework.PresistenceService.Save(this, data);
            }
        }

        public double[] Offset { get; private set; }

        public double[] OffsetEx
        {
            get { return Offset; }
        }

        public double[] CoorOffset
        {
            get { return Offset; }
        }
    }

    /// <summary>
    /// The work coordinate systems of a channel (G54 ...), the public offset and the current
    /// system; Save = true keeps the last two in the active configuration's parameter file
    /// "Name.xml" (e.g. Ch0.WorkCoor.xml), Load = true reads them.
    /// </summary>
    public class WorkCoor : Bravevia.Phoenix.Framework.ISerializableObject
    {
        private readonly Dictionary<string, Coor> coors = new Dictionary<string, Coor>();
        private string workCoorType = "G54";

        /// <summary>Each system reads its saved offsets.</summary>
        public WorkCoor(string channelName, int numOfAxes)
        {
            Name = channelName + ".WorkCoor";
            foreach (var name in new[] { "G54", "G55", "G56", "G57", "G58", "G59" })
            {
                coors[name] = new Coor(channelName + "." + name, numOfAxes);
                coors[name].Load = true;
            }
            PublicOffsetEx = new double[numOfAxes];
            Load = true;
        }

        public string Name { get; private set; }

        public bool Load
        {
            set
            {
                if (!value) return;
                var data = Bravevia.Phoenix.Framework.PresistenceService.Load(this);
                string text;
                for (int i = 0; i < PublicOffsetEx.Length; i++)
                {
                    if (data.Items.TryGetValue("PublicOffset" + i, out text)) PublicOffsetEx[i] = double.Parse(text, System.Globalization.CultureInfo.InvariantCulture);
                }
                if (data.Items.TryGetValue("WorkCoorType", out text) && coors.ContainsKey(text)) workCoorType = text;
            }
        }

        public bool Save
        {
            set
            {
                if (!value) return;
                var data = new Bravevia.Phoenix.Framework.SerializationData();
                for (int i = 0; i < PublicOffsetEx.Length; i++)
                {
                    data.Items["PublicOffset" + i] = PublicOffsetEx[i].ToString("R", System.Globalization.CultureInfo.InvariantCulture);
                    data.Groups["PublicOffset" + i] = "WorkCoor";
                }
                data.Items["WorkCoorType"] = workCoorType;
                data.Groups["WorkCoorType"] = "WorkCoor";
                Bravevia.Phoenix.Framework.PresistenceService.Save(this, data);
            }
        }

        public event EventHandler<WorkCoorTypeEventArgs> WorkCoorTypeChanged;

        public Dictionary<string, Coor> Coors
        {
            get { return coors; }
        }

        public string WorkCoorType
        {
            get { return workCoorType; }
            set
            {
                if (workCoorType == value || !coors.ContainsKey(value)) return;
                string old = workCoorType;
                workCoorType = value;
                Save = true;
                WorkCoorTypeChanged?.Invoke(this, new WorkCoorTypeEventArgs(old, value));
            }
        }

        public Coor Current
        {
            get { return coors[workCoorType]; }
        }

        public Coor CurrentCoor
        {
            get { return Current; }
        }

        /// <summary>Each system by name, as paths name them ("#Ch0.WorkCoor.G54.OffsetEx[0]").</summary>
        public Coor G54 { get { return coors["G54"]; } }

        public Coor G55 { get { return coors["G55"]; } }

        public Coor G56 { get { return coors["G56"]; } }

        public Coor G57 { get { return coors["G57"]; } }

        public Coor G58 { get { return coors["G58"]; } }

        public Coor G59 { get { return coors["G59"]; } }

        public double[] PublicOffsetEx { get; private set; }
    }
}
