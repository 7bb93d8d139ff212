/*
 * Enumerates node positions, with None as the zero default value.
 */
namespace CustomFlowAction
{
    internal enum AutoNode
    {
        None, 
        StartBefore,
        StopAfter,
        LocateBefore,
        LocateAfter,
        BeforeCutting,
        ULocateAfter,
        
    }
}
