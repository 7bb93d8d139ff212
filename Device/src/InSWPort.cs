/*
 * Exposes a read-only port: reads come from the address passed in, and assignments to Value are
 * silently dropped.
 */
namespace Bravevia.MotionControl
{
    public class InSWPort<T> : SWPort<T> where T : struct
    {
        public override T Value
        {
            get { return GetValue(); }
            set { }
        }

        public unsafe InSWPort(void* addressPointer) : base(addressPointer)
        {

        }
    }
}
