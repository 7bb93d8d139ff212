using GalaSoft.MvvmLight;

namespace NcConfig
{
    /// <summary>Base of the device-configuration entities: property change notification.</summary>
    public abstract class DeviceConfigEntity : ObservableObject
    {
    }
}
