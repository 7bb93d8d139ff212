/*
 * Declares a firmware-update routine that is configurable and runs against one device, with option
 * defaults given by Option attributes.
 */
using Bravevia.Phoenix.ConfigService;

namespace ControllerApp.AutoFirmwareUpdate
{

    public interface IAutoFirmwareUpdate
    {
        [Option(DefaultValue = true)]
        bool Enable { get; set; }

        [Option(DefaultValue = "Firmware")]
        string ConfigDir { get; set; }

        void Execute(Bravevia.MotionControl.Device device);
    }
}
