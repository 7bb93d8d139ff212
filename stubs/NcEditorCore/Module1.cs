// Stand-in for the native NC/CAD editor core that 048's NcEditorNet calls (the targets and entry points of
// the mixed-mode editor image, whose decompiled Module1*.cs stay out of the build). No editor core runs here:
// there is no simulation or bridge-cut target, the selection is empty and a target message is not handled.
using System.Runtime.InteropServices;

internal struct CSimulationTarget { }

internal struct CBridgeCutSimulationTarget { }

internal struct CSelectTarget { }

/// <summary>Selection list: the item count sits four bytes in.</summary>
[StructLayout(LayoutKind.Sequential)]
internal struct jg
{
    public int Reserved;
    public int Count;
}

internal static unsafe class Module1
{
    private static readonly jg* EmptySelection = (jg*)Marshal.AllocHGlobal(sizeof(jg));

    static Module1()
    {
        *EmptySelection = new jg();
    }

    internal static CSimulationTarget* GetSimulationTarget() => null;

    internal static CBridgeCutSimulationTarget* GetBridgeCutSimulationTarget() => null;

    internal static CSelectTarget* GetSelectTarget() => null;

    // No text view of the editor has the input.
    internal static bool GetTextEditState() => false;

    internal static bool ApplySimulationStep(CSimulationTarget* target, double x, double y, double z, double a, double b, double c,
        uint type, uint cadId, int bufferIndex, int cutType) => false;

    internal static void AddBridgeCutPoint(CBridgeCutSimulationTarget* target, uint type, double x, double y, uint cadId) { }

    internal static void SetBridgeCutMode(CBridgeCutSimulationTarget* target, int mode) { }

    internal static jg* GetSelectionList(CSelectTarget* target, bool all) => EmptySelection;

    // No target handles a message: -1, as the native dispatcher reports an unhandled one.
    internal static int SendTargetMessage(uint target, uint message, void* param, int flags) => -1;
}
