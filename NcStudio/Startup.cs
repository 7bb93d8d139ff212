using Bravevia.Addins.Commons;
using Bravevia.Phoenix.Framework;
using CustomFlowAction;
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
            G.AddObject("PageInformation", new PageInformation());
            CustomFlowActionList.Instance.Initialize = true;
            G.AddObject("CustomFlowActionList", CustomFlowActionList.Instance);
            ValveControlLibList.Instance.Initialize = true;
            G.AddObject("ValveControlLibList", ValveControlLibList.Instance);
            return runtime;
        }
    }
}
