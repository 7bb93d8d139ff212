using System.IO;
using Bravevia.Addins.Commons;
using Bravevia.Phoenix.CommunicationDevice;
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.MotionControl.Channel.Motions;
using Bravevia.Tocs;
using CustomFlowAction;
using ExternalDeviceMonitor;
using LaserMarkAdapter;
using PrintAdapter;
using ProcessStatistic;
using Valve;

namespace NcStudio
{
    /// <summary>
    /// The boot steps of NcStudio that need no UI: boot the framework from bootDir, then register
    /// the runtime objects in Phoenix.G, where Lua scripts and the UI reach them
    /// (e.g. Phoenix.G.ValveControlLibList.AddItem = true).
    /// </summary>
    public static class Startup
    {
        public static Runtime Boot(string bootDir)
        {
            Runtime runtime = Runtime.Boot(bootDir);
            // The controller (the simulated kernel): channel Ch0 with axes X, Y, Z, as #Channels[0].
            var ch0 = Bravevia.Phoenix.MotionControl.Core.Kernel.Register(3)[0];
            // The device (Device.dll): its Open runs the licence checks first and stops there when they refuse.
            var device = new Bravevia.MotionControl.Device("Device0");
            G.AddObject("Device0", device);
            device.Open(new Bravevia.MotionControl.Device.ControllerInfo[0]);
            // The statistics of the finished real jobs of #Ch0.Auto.
            processStatistic = new ProcessStatisticEx();
            // Machining from a given point (#AssignPointMachining) and the Z fine-adjust (#Ch0["Jiggle"]) on Ch0.
            var assign = new AssignPointMachining("AssignPointMachining", ch0.Auto);
            assign.Initialize();
            G.AddObject("AssignPointMachining", assign);
            var jiggle = new Jiggle("Jiggle");
            ch0.AddMotion(jiggle);
            jiggle.Initialization();
            // The add-ins: every .addin file under the AddIns folder, their texts from the boot folder
            // in the language of Setting.lua's Language, as Localizer's.
            ICSharpCode.Core.ResourceService.Language = new System.Globalization.CultureInfo(Bravevia.Phoenix.Localization.Localizer.Lang).TwoLetterISOLanguageName;
            ICSharpCode.Core.ResourceService.LoadStrings(bootDir);
            ICSharpCode.Core.AddInTree.Load(System.IO.Path.Combine(bootDir, "AddIns"));
            G.AddObject("PageInformation", new PageInformation());
            CustomFlowActionList.Instance.Initialize = true;
            G.AddObject("CustomFlowActionList", CustomFlowActionList.Instance);
            ValveControlLibList.Instance.Initialize = true;
            G.AddObject("ValveControlLibList", ValveControlLibList.Instance);
            G.AddObject("GlassCutServer", new GlassCutServer());
            G.AddObject("LaserMarkClient", new LaserMarkClient());
            G.AddObject("ScanCodeClient", new ScanCodeClient());
            // The water-jet sensor monitor: its settings and its serial link (it polls once a port is opened).
            var monitor = new ExternalDeviceMonitorSetting();
            monitor.Load = true;
            G.AddObject("ExternalDeviceMonitor", monitor);
            var port = new SerialPortHelper();
            port.Initialize();
            G.AddObject("SerialPortHelper", port);
            // The wireless handwheel, configured by the Lua tables HandsetSelect and Handset.
            var handset = new Handset.Handset();
            handset.Initialize(LuaRuntime.MainLua);
            G.AddObject(handset.Name, handset);
            return runtime;
        }

        private static ProcessStatisticEx processStatistic;

        private static CdmDeviceManager cdmDeviceManager;

        /// <summary>
        /// After Boot: starts the services that talk to other programs, the CNC port module
        /// (CNCPort.dll in the current folder, as CNCPortHost loads it) and, when
        /// &lt;ActiveConfigDir&gt;\CdmConfigs\CdmConfig.xml exists, the communication devices.
        /// </summary>
        public static void Launch()
        {
            CNCPortHost.CNCPortHost.Create();
            CNCPortHost.CNCPortHost.Launch();
            string activeConfigDir = Runtime.Instance.Setting.ActiveConfigDir;
            if (cdmDeviceManager == null && activeConfigDir != null && File.Exists(Path.Combine(activeConfigDir, "CdmConfigs", "CdmConfig.xml")))
            {
                cdmDeviceManager = new CdmDeviceManager(Path.Combine(activeConfigDir, "CdmConfigs"), new PhoenixCnc(), new CdmLog());
                cdmDeviceManager.Initialize();
                cdmDeviceManager.Launch();
            }
        }

        /// <summary>
        /// At exit: stops what Launch started.
        /// </summary>
        public static void Terminate()
        {
            if (cdmDeviceManager != null) cdmDeviceManager.Terminate();
            cdmDeviceManager = null;
            CNCPortHost.CNCPortHost.Terminate();
            CNCPortHost.CNCPortHost.Dispose();
        }
    }
}
