using System.IO;
using Bravevia.Addins.Commons;
using Bravevia.Phoenix.CommunicationDevice;
using Bravevia.Phoenix.Framework;
using CustomFlowAction;
using LaserMarkAdapter;
using PrintAdapter;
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
            Bravevia.Phoenix.MotionControl.Core.Kernel.Register(3);
            // The add-ins: every .addin file under the AddIns folder, their texts from the boot folder.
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
            return runtime;
        }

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
