/*
 * Lists three target kinds with the explicit values 0, 1 and 2.
 */
using NcEditorWPF.Message;

namespace NcEditorHost
{
    public enum TargetType
    { 
        CADCAM = 0,
        CNC = 1,
        NORMAL = 2
    }
}
