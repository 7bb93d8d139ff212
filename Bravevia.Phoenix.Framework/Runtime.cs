using System;
using System.Globalization;
using System.IO;
using Bravevia.Phoenix.Localization;
using System.Threading;

namespace Bravevia.Phoenix.Framework
{
    /// <summary>
    /// The running program: its UI-thread dispatcher and timer (Application) and the folders and
    /// names read at boot (Setting). Boot(bootDir) brings up the framework from a boot folder.
    /// </summary>
    public class Runtime
    {
        private static Runtime instance = new Runtime(new BootSetting(null));

        private Runtime(BootSetting setting)
        {
            Setting = setting;
            Application = new MajorApplication();
        }

        public static Runtime Instance
        {
            get { return instance; }
        }

        public MajorApplication Application { get; private set; }

        public BootSetting Setting { get; private set; }

        /// <summary>
        /// Boot steps that need no UI: read Bootstrapper.cfg and App.cfg from bootDir, start the
        /// main Lua state with Phoenix.G (creating the active configuration folder if missing), run
        /// the Setting.lua layers (boot, default, OEM, active), register the application info as
        /// Phoenix.G.AppInfo, take Setting.UnitSystem and load the texts of Setting.Language (else
        /// the UI language) from the boot folder. Call it on the UI thread, so that the major
        /// timer and dispatcher post to that thread.
        /// </summary>
        public static Runtime Boot(string bootDir)
        {
            if (!Directory.Exists(bootDir)) throw new DirectoryNotFoundException("Boot folder not found: " + bootDir);
            var runtime = new Runtime(new BootSetting(bootDir));
            if (runtime.Setting.ActiveConfigDir != null) Directory.CreateDirectory(runtime.Setting.ActiveConfigDir);
            LuaRuntime.Start(runtime.Setting);
            instance.Application.MajorTimer.Stop();
            instance = runtime;
            G.AddObject("AppInfo", runtime.Setting.AppInfo);
            object unitSystem = Phoenix.GetObject("Phoenix.G.Setting.UnitSystem");
            if (unitSystem != null) UnitService.UnitSystem = Convert.ToInt32(unitSystem);
            Localizer.Load(runtime.Setting.BootDir, (Phoenix.GetObject("Phoenix.G.Setting.Language") as string) ?? CultureInfo.CurrentUICulture.Name);
            runtime.Application.Attach(SynchronizationContext.Current);
            return runtime;
        }
    }

    /// <summary>
    /// Dispatcher and timer of the UI (major) thread. PostMajor queues work on it, SendMajor runs
    /// work on it and waits. Without a UI thread they run on the thread pool / the caller.
    /// </summary>
    public class MajorApplication
    {
        private SynchronizationContext context = new SynchronizationContext();

        public MajorApplication()
        {
            MajorTimer = new MajorTimer(this);
        }

        public MajorTimer MajorTimer { get; private set; }

        internal void Attach(SynchronizationContext uiContext)
        {
            if (uiContext != null) context = uiContext;
        }

        public void PostMajor(SendOrPostCallback callback, object state)
        {
            context.Post(callback, state);
        }

        public void SendMajor(SendOrPostCallback callback, object state)
        {
            context.Send(callback, state);
        }
    }

    /// <summary>
    /// Raises Tick every Interval ms and IdleTick every IdleInterval ms on the major thread. A tick
    /// that is still queued is not queued twice.
    /// </summary>
    public class MajorTimer
    {
        private readonly MajorApplication owner;
        private Timer tickTimer;
        private Timer idleTimer;
        private int tickQueued;
        private int idleQueued;

        internal MajorTimer(MajorApplication owner)
        {
            this.owner = owner;
            Interval = 50;
            IdleInterval = 100;
        }

        public event EventHandler Tick;

        public event EventHandler IdleTick;

        public int Interval { get; set; }

        public int IdleInterval { get; set; }

        public bool IsRunning
        {
            get { return tickTimer != null; }
        }

        public void Start()
        {
            if (tickTimer != null) return;
            tickTimer = new Timer(_ => OnTimer(true), null, Interval, Interval);
            idleTimer = new Timer(_ => OnTimer(false), null, IdleInterval, IdleInterval);
        }

        public void Stop()
        {
            if (tickTimer == null) return;
            tickTimer.Dispose();
            idleTimer.Dispose();
            tickTimer = idleTimer = null;
        }

        private void OnTimer(bool tick)
        {
            if (Interlocked.Exchange(ref (tick ? ref tickQueued : ref idleQueued), 1) == 1) return;
            owner.PostMajor(_ =>
            {
                Interlocked.Exchange(ref (tick ? ref tickQueued : ref idleQueued), 0);
                var handler = tick ? Tick : IdleTick;
                if (handler != null) handler(this, EventArgs.Empty);
            }, null);
        }
    }
}
