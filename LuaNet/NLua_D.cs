namespace LuaNet
{
    /// <summary>
    /// An engine of its own for the diagnostic console, so what a user types there stays apart
    /// from the program's scripts.
    /// </summary>
    public class NLua_D : NLua
    {
    }
}
