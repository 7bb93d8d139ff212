/*
 * An Adapter builds one bus per name. The constructor sends one FnapBusConfigure request through
 * the adapter's device, which fills in the board count and type names, and then creates one
 * Controller for each slot. Board types come from a static map of names to assemblies. That map is
 * shared by every bus and filled on first use. A slot whose type has no entry stays null and is
 * left out of NumofActiveController.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace Bravevia.MotionControl
{
    /// <summary>
    /// One bus of the adapter. It asks the driver which boards sit on it (the type names the
    /// configuration gave) and makes each one from the board assembly that registers that name
    /// with ControllerSubClass (Device.GetControllers, beside Device.dll).
    /// </summary>
    public unsafe class PhoenixBus
    {
        private static Dictionary<string, Device.ControllerAssembly> boardTypes;

        public PhoenixBus(Adapter adapter, string name)
        {
            Owner = adapter;
            Name = name;

            FNAP_BUS_CONFIGURE conf = new FNAP_BUS_CONFIGURE();
            FNAP_HEADER.Initialize(out conf.Header, sizeof(FNAP_HEADER), sizeof(FNAP_BUS_CONFIGURE),
                name, "FnapBusConfigure");
            // The request is a local struct, so its address stays fixed. The driver writes the
            // count and the type names after the header in that same struct.
            adapter.Owner.DeviceIoControl(&conf.Header);

            Controllers = new Controller[conf.nNumofController];
            for (int i = 0; i < conf.nNumofController; i++)
            {
                FNAP_BUS_CONFIGURE.TypeName t = conf.Types[i];
                // Each type name is a 32-byte zero-terminated ASCII field. A name that fills all
                // 32 bytes is read without a terminator.
                string typeName = Helper.AsciizToString(t.szTypeName, 32);
                // The slot index becomes both the suffix and ctrlNum. For example, bus "Bus0",
                // slot 2 gives "Bus0.Ctrl2".
                Controllers[i] = CreateController(typeName, name + ".Ctrl" + i, i);
                if (Controllers[i] != null)
                    NumofActiveController++;
            }
        }

        public Adapter Owner { get; private set; }

        public string Name { get; private set; }

        public Controller[] Controllers { get; private set; }

        public int NumofActiveController { get; private set; }

        /// <summary>
        /// A board type that no board assembly registers stays null in Controllers.
        /// </summary>
        private Controller CreateController(string typeName, string name, int ctrlNum)
        {
            Device.ControllerAssembly board;
            if (!BoardTypes.TryGetValue(typeName, out board))
                return null;
            // Because throwOnError is true, a registered type that the DLL lacks throws here
            // instead of giving null.
            Type type = Assembly.LoadFrom(Path.Combine(BoardFolder, board.Dll)).GetType(board.Type, true);
            try
            {
                // The board type needs a constructor taking (PhoenixBus, string, int).
                return (Controller)Activator.CreateInstance(type, this, name, ctrlNum);
            }
            catch (TargetInvocationException e)
            {
                // Activator wraps constructor exceptions. Rethrowing the inner one lets callers
                // see the board's own exception type.
                throw e.InnerException;
            }
        }

        private static string BoardFolder
        {
            get
            {
                string path = Path.GetDirectoryName(typeof(PhoenixBus).Assembly.Location);
                string sub = Path.Combine(path, "DriverCH365");
                return Directory.Exists(sub) ? sub : path;
            }
        }

        private static Dictionary<string, Device.ControllerAssembly> BoardTypes
        {
            get
            {
                if (boardTypes == null)
                {
                    var found = new Dictionary<string, Device.ControllerAssembly>();
                    // The scan looks in this assembly's own folder, while CreateController loads
                    // the DLLs from BoardFolder.
                    foreach (Device.ControllerAssembly a in Device.GetControllers(Path.GetDirectoryName(typeof(PhoenixBus).Assembly.Location)))
                    {
                        // The first registration of a name wins. Later duplicates and null entries
                        // are dropped.
                        if (a != null && !found.ContainsKey(a.Name))
                            found.Add(a.Name, a);
                    }
                    // The map is assigned only once it is complete, so an exception during the
                    // scan leaves it null and the next access scans again.
                    boardTypes = found;
                }
                return boardTypes;
            }
        }
    }
}
