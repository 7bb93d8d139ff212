/*
 * Declares three enumerations with explicit integer values counting up from zero; none is a flags
 * type or carries behaviour.
 */
namespace WaterJetControls
{
    public enum DashboardSkinEnum
    {
        Speed = 0,
        Flow = 1,
    }

    public enum CheckType
    {
        Check_Enum = 0,
        Check_L_G = 1,
        Check_LE_GE = 2,
        Check_L_GE = 3,
        Check_LE_G = 4,
        Check_Func = 5,
    }

    public enum EffectTimes
    {
        Now = 0,
        Reloaded = 1,
        Restart = 2,
        RestartPower = 3,
    }
}
