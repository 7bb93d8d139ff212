/*
 * Extends the M2Cmd command with one extra flag, IsPluse.
 */
namespace Simulator
{
    #region Structures
    public class M2DownMainCmd : M2Cmd
    {
        public bool IsPluse;
    }
    #endregion Structures
}
