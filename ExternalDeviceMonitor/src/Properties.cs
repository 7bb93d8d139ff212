using System.Runtime.CompilerServices;

// The tests drive the internal ExternalDeviceManage (calibration and frame scaling).
[assembly: InternalsVisibleTo("Bravevia.Tests")]
