/*
 * Carries EXIO slave addresses into the callback and a result flag back.
 */
namespace Bravevia.MotionControl
{
    class EXIOaddrPara
    {
        public byte[] Addr;
        public bool Result
        {
            get;
            set;
        }
    }
}
