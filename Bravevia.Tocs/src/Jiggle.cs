/*
 * Runs short incremental moves on single axes of a channel through an engine created in the
 * constructor. Initialization hooks the engine's events, builds one InnerJiggles per channel axis,
 * passes a Lua table with the axis count and channel map to the engine, then loads persisted
 * settings. It must run before the indexer is used, because the per-axis array is created there.
 * Each InnerJiggles holds a velocity and step distance with range checks. Setting its N or P
 * property to true starts the engine on that axis when the engine is idle, the channel is running
 * and the mode is "Auto".
 */
using System;
using Bravevia.Phoenix.MotionControl.Channel;
using Bravevia.Phoenix.MotionControl.Core;
using Bravevia.Phoenix.MotionControl.ParseEngine;
using System.Diagnostics;
using Bravevia.Phoenix.MotionControl.Channel.Motions;
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.MotionControl.Protocol;

namespace Bravevia.Tocs
{
    public class Jiggle : ManualBase, ISerializableObject
    {
        internal IncreaseEngine Engine { get; private set; }
        /// <summary>
        /// Changes only when Engine.SetFrp accepts the new value, so a rejected value leaves the
        /// previous one in place.
        /// </summary>
        private double frp = 100;
        
        public Jiggle(string name, string enginename = "") : base(name)
        {
            Trace.WriteLine("Jiggle Ctor Begin;");

            // A null or empty enginename falls back to "Jiggle".
            var engname = string.IsNullOrEmpty(enginename) ? "Jiggle" : enginename;
            Engine = new IncreaseEngine(MCC.Instance, engname);

            Trace.WriteLine("Jiggle Ctor End;");
        }

        private bool isInitialized;
        private bool disposed;
        public bool Initialization()
        {
            Trace.WriteLine("Jiggle Initialization Begin;");
            // A second call returns false and does not subscribe the engine events again.
            if (isInitialized)
                return false;

            //engine process
            Engine.Initialization(Channel.Name);
            Engine.CodeDispatcher += RaiseCodeRead;
            Engine.StateChanged += OnStateChanged;

            // Sized to the channel's axis count, which is the same bound the indexer checks. Each
            // InnerJiggles loads its persisted values in its constructor, and its name is this
            // Jiggle's name plus ".0", ".1" and so on.
            innerJiggles = new InnerJiggles[Channel.Axes.Length];
            for (int i = 0; i < innerJiggles.Length; i++)
            {
                innerJiggles[i] = new InnerJiggles(this, i, this.Name + "." + i.ToString());
            }

            // Doubled braces are literal braces in string.Format. With 3 axes the chunk defines a
            // global table such as __setting={ NumofAxis=3; <map string> };.
            var __setting =
                           string.Format(
                                         @"__setting={{
                                            NumofAxis={0};
                                            {1}
                                            }};"
                               , MotionControlCore.MCC.NumofAxes
                               , this.Channel.MapString);

            using (var L = new LuaNet.CLua())
            {
                LuaNet.CLuaDLL.DoString(L.LuaState, __setting);
                // Pushes the table onto the Lua stack for Engine.Initialize to read. Both branches
                // below pop it, so the stack is balanced before the state is disposed.
                LuaNet.CLuaDLL.GetGlobal(L.LuaState, "__setting");

                if (!Engine.Initialize(L))
                {
                    LuaNet.CLuaDLL.Pop(L.LuaState, 1);
                    // On failure, neither Load nor isInitialized is set.
                    return false;
                }

                LuaNet.CLuaDLL.Pop(L.LuaState, 1);
            }

            // Setting Load to true deserializes the persisted settings for this Jiggle.
            this.Load = true;

            isInitialized = true;

            Trace.WriteLine("Jiggle Initialization End;");

            return true;
        }

        private InnerJiggles[] innerJiggles;
        public InnerJiggles this[int index]
        {
            get
            {
                if (index < 0 || index >= Channel.Axes.Length)
                    throw new ArgumentOutOfRangeException("Jiggle Index OutOfRange!");
                return innerJiggles[index];
            }
        }

        /// <summary>
        /// This is a write-only trigger: assigning false does nothing.
        /// </summary>
        public override bool Abort
        {
            set
            {
                if (value)
                    Engine.Abort();
            }
        }

        public override bool Stop
        {
            set
            {
                if (value)
                    Engine.Stop();
            }
        }

        public override double Frp
        {
            get
            {
                return frp;
            }
            set
            {
                if (Engine.SetFrp(value))
                    frp = value;
            }
        }

        /// <summary>
        /// The disposed flag makes repeated calls do nothing. When disposing is false, only the
        /// flag is set. The base is disposed before the engine handlers are removed and the engine
        /// is released.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            Trace.WriteLine("Jiggle Dispose Begin;");
            if (!disposed)
            {
                if (disposing)
                {
                    base.Dispose(true);
                    
                    // Engine
                    if (Engine != null)
                    {
                        Engine.CodeDispatcher -= RaiseCodeRead;
                        Engine.StateChanged -= OnStateChanged;
                        Engine.Dispose();
                        Engine = null;
                    }
                }
                disposed = true;
            }
            Trace.WriteLine("Jiggle Dispose End;");
        }

        protected override bool EngineMap(LuaNet.CLua cLua)
        {
            return Engine.Map(cLua);
        }

        /// <summary>
        /// This is a write-only trigger: true deserializes the persisted data through the object's
        /// SerializationContext, and false is ignored.
        /// </summary>
        public virtual bool Load
        {
            set
            {
                if (!value)
                    return;

                var context = SerializationContext.GetContext(this);
                context.Deserialize(PresistenceService.Load(this));
            }
        }

        /// <summary>
        /// This is a write-only trigger: true serializes the current state and hands it to
        /// PresistenceService, and false is ignored.
        /// </summary>
        public virtual bool Save
        {
            set
            {
                if (!value)
                    return;

                var context = SerializationContext.GetContext(this);
                PresistenceService.Save(this, context.Serialize());
            }
        }
    }

    /// <summary>
    /// Holds the step settings for one axis of its Site, and starts that axis's move in either
    /// direction.
    /// </summary>
    public class InnerJiggles : ISerializableObject
    {
        public InnerJiggles(Jiggle site, int index, string name)
        {
            Site = site;
            Index = index;
            Name = name;

            Load = true;
        }

        public Jiggle Site { get; private set; }
        public int Index { get; private set; }
        public string Name { get; private set; }

        /// <summary>
        /// Serializes the N and P setters of this one axis, so only one run request is checked and
        /// issued at a time.
        /// </summary>
        private readonly object pRunLocker = new object();
        private double velocity = 20;
        private double distance = 0.5;

        [Bravevia.Phoenix.Framework.Param("Control")]
        [Bravevia.Phoenix.Framework.Attr("Name", "${LS:Param.NameJigVelocity, 微调速度}(${CAN})")]
        [Bravevia.Phoenix.Framework.Attr("Desc", "${LS:Param.DescJigVelocity, 加工时Z轴微调的速度。}")]
        [Bravevia.Phoenix.Framework.Attr("Tag", "Manufacturer,AX")]
        [Bravevia.Phoenix.Framework.Attr("Unit", "mm/min")]
        [Bravevia.Phoenix.Framework.Attr("Multiple", "60")]
        [Bravevia.Phoenix.Framework.Attr("Format", "%f3")]
        public double Velocity
        {
            get
            {
                return velocity;
            }
            set
            {
                // The stored value is multiplied by 60 and rounded to 9 places before the check,
                // so valid stored values are about 0.00167 to 1666.67. For example, the default of
                // 20 checks as 1200 mm/min.
                if (Math.Round(value * 60, 9) < 0.1 || Math.Round(value * 60, 9) > 100000)
                    throw new Exception(string.Format(Phoenix.Localization.Localizer.LS("Channel.ParamInputRangeMMPM", "验证失败: 输入值应在[{0},{1}]mm/min之间"), 0.1, 100000));

                velocity = value;
            }
        }

        [Bravevia.Phoenix.Framework.Param("Control")]
        [Bravevia.Phoenix.Framework.Attr("Name", "${LS:Param.NameJigDistance, 微调步长}(${CAN})")]
        [Bravevia.Phoenix.Framework.Attr("Desc", "${LS:Param.DescJigDistance, 加工时Z轴微调的步长。}")]
        [Bravevia.Phoenix.Framework.Attr("Tag", "Operator, Manufacturer, AX")]
        [Bravevia.Phoenix.Framework.Attr("Unit", "mm")]
        [Bravevia.Phoenix.Framework.Attr("Format", "%f3")]
        public double Distance
        {
            get
            {
                return distance;
            }
            set
            {
                // The range is inclusive, from 0.001 to 2. The default of 0.5 lies inside it.
                if (value < 0.001 || value > 2)
                    throw new Exception(string.Format(Phoenix.Localization.Localizer.LS("Channel.ParamInputRangeMM", "验证失败: 输入值应在[{0},{1}]mm之间"), 0.001, 2));
                distance = value;
            }
        }

        public bool N
        {
            set
            {
                // The outer lock is per axis. The inner one, on the Site's waitEvent, is shared by
                // every axis, so runs on different axes are issued one at a time.
                SyncHelper.WorkSync(pRunLocker, () => {
                    if (!value)
                        return;
                    // If the conditions are not met, the request is dropped silently with no
                    // exception.
                    if (!CheckPrecondition(MotionDirection.Nagative))
                        return;

                    SyncHelper.WorkSync(Site.waitEvent, () => {
                        Site.Engine.Run(Index, MotionDirection.Nagative);
                    });
                });
            }
        }

        public bool P
        {
            set
            {
                SyncHelper.WorkSync(pRunLocker, () => {
                    if (!value)
                        return;
                    if (!CheckPrecondition(MotionDirection.Positive))
                        return;

                    SyncHelper.WorkSync(Site.waitEvent, () => {
                        Site.Engine.Run(Index, MotionDirection.Positive);
                    });
                });
            }
        }

        public virtual bool Load
        {
            set
            {
                if (!value)
                    return;

                var context = SerializationContext.GetContext(this);
                context.Deserialize(PresistenceService.Load(this));
            }
        }

        public virtual bool Save
        {
            set
            {
                if (!value)
                    return;

                var context = SerializationContext.GetContext(this);
                PresistenceService.Save(this, context.Serialize());
            }
        }

        private bool CheckPrecondition(MotionDirection direction)
        {
            // All three must hold: the engine is Idle, the channel state is Running, and the
            // channel mode string is exactly "Auto".
            return (Site.Engine.State == ParseEngineState.Idle) && (Site.Channel.State == Bravevia.Phoenix.MotionControl.Channel.ChannelState.Running) && (Site.Channel.Mode == "Auto");
        }
    }
}
