/*
 * Writes one parameter through Param, gated by the global booster pump settings.
 */
using System;

using System.ComponentModel;
using System.Windows;
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.Log;
using Bravevia.Phoenix.Localization;
using Bravevia.Phoenix.MotionControl.BusServo;

namespace BoosterPump
{
    public partial class BoosterPumpViewModel : INotifyPropertyChanged, IDisposable
    {
        /// <summary>
        /// Returns true only after the write; a null Param, a disabled pump or any other type
        /// combination writes nothing and returns false.
        /// </summary>
        private bool OpenProtect(bool protect)
        {
            if (null != Param )
            {
                if (Phoenix.G.BoosterPump.IsEnabled)
                {
                    // Type 0 always writes; type 1 writes only with connect type 0.
                    if (Phoenix.G.BoosterPump.OilPumpType == 0 || (Phoenix.G.BoosterPump.OilPumpType == 1 && Phoenix.G.BoosterPump.OilPumpConnectType == 0))
                    {
                        // The value is inverted: protect true writes 0, false writes 1.
                        Param.SetParamValueById(10369, protect ? 0 : 1);
                        return true;
                    }
                }
            }
            return false;
        }
    }
}
