/*
 * Wraps a Controller and exposes seven typed, read-only views over one memory block obtained from
 * the base class. Each view also takes a second block from the same base. The constructor fetches
 * both pointers before it builds the views. Each view keeps the raw pointer values it was given,
 * so that memory has to stay valid for as long as the views are used.
 */
using System;

namespace Bravevia.MotionControl
{
    public class Spruce :Controller
    {
        /// <summary>
        /// Returned by ConfigureSpruce. Every view reads its first 80 bytes from here.
        /// </summary>
        private unsafe byte* spruceMap;
        /// <summary>
        /// Returned by GetCtsSpruceMap. When it is null, the views read only spruceMap.
        /// </summary>
        private unsafe byte* ctsSpruceMap;

        #region SMX
        public Smx Smxd;
        public Smb Smbd;
        public Sms Smsd;
        public Smd Smdd;
        public Smq Smqd;
        public Smflt Smfltd;
        public Smdbl Smdbld;
        #endregion
        #region 属性
        public Smx SMX
        {
            get { return Smxd; }
        }
        public Smb SMB
        {
            get { return Smbd; }
        }
        public Sms SMS
        {
            get { return Smsd; }
        }
        public Smd SMD
        {
            get { return Smdd; }
        }
        public Smq SMQ
        {
            get { return Smqd; }
        }
        public Smflt SMFLT
        {
            get { return Smfltd; }
        }
        public Smdbl SMDBL
        {
            get { return Smdbld; }
        }
        #endregion


        /// <summary>
        /// The base call passes false and the bus, name and controller number through unchanged.
        /// </summary>
        public unsafe Spruce(PhoenixBus bus, String name, int ctrlNum) : base(bus, name, ctrlNum, false)
        {
            spruceMap = null;
            spruceMap =(byte*)(base.ConfigureSpruce());

            //配置程序的ctsSpruceMap地址
            ctsSpruceMap = (byte*)(base.GetCtsSpruceMap());
            // Both pointers must be set before this point, because each view copies the pointer
            // values when it is constructed and never sees a later change to these fields.
            Smxd = new Smx(spruceMap, ctsSpruceMap);
            Smbd = new Smb(spruceMap, ctsSpruceMap);
            Smsd = new Sms(spruceMap, ctsSpruceMap);
            Smdd = new Smd(spruceMap, ctsSpruceMap);
            Smqd = new Smq(spruceMap, ctsSpruceMap);
            Smfltd = new Smflt(spruceMap, ctsSpruceMap);
            Smdbld = new Smdbl(spruceMap, ctsSpruceMap);
        }
    }
}
