/*
 * Holds a port name as a single settable string.
 */
namespace ScanCode
{
    public class PortModel
    {
        public string PortName { get; set; }
    }
}
