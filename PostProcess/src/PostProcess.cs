/*
 * Combines several command adjusters into one ICmdAdjust: adjusters registered with AddWork run in
 * list order when Adjust is called, and each gets the same command pointer and axis count. An
 * exception from any adjuster skips the rest and is logged instead of thrown. Dispose empties the
 * list and then sets it to null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Bravevia.Phoenix.MotionControl.Core;
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.Localization;
using Bravevia.Phoenix.LogService;

namespace PostProcess
{
    public class PostProcess : ICmdAdjust, IDisposable
    {
        private bool disposed = false;

        public List<ICmdAdjust> Works
        {
            get; set;
        }

        public PostProcess()
        {
            Works = new List<ICmdAdjust>();
        }

        public bool AddWork(ICmdAdjust icmdAjust)
        {
            if (icmdAjust == null)
                return false;

            // Duplicates are refused and return false, as null does, so AddWork does not register
            // one adjuster twice.
            if (Works.Contains(icmdAjust))
            {
                return false;
            }
            Works.Add(icmdAjust);

            return true;
        }

        public void RemoveWork(ICmdAdjust icmdAjust)
        {
            if (Works.Contains(icmdAjust))
            {
                Works.Remove(icmdAjust);
            }
        }

        public void RemoveAll()
        {
            if (Works != null)
            {
                Works.Clear();
            }
        }

        /// <summary>
        /// 完成Nccmd的调整工作，对指令队列进行处理
        /// </summary>
        /// <param name="cmd">Nccmd指令指针</param>
        /// <param name="numOfAxis">参与加工的轴数</param>
        public unsafe void Adjust(NCCMD_MCC* cmd, int numOfAxis)
        {
            try
            {

                // All adjusters share the pointer, so any change one makes to the commands is seen
                // by the adjusters after it.
                foreach (ICmdAdjust icmdAjust in Works)
                {
                    icmdAjust.Adjust(cmd, numOfAxis);
                }
            }
            catch (Exception ex)
            {
                Log.Error(string.Format(Localizer.LS("NccmdReadjust.NccmdReadjustError", "Nccmd调整产生错误：{0}\n{1}\n"), ex.Message, ex.StackTrace));
            }
        }

        #region IDisposable region
        private void Dispose(bool disposing)
        {
            // The flag makes repeated Dispose calls do nothing after the first.
            if (!disposed)
            {
                if (disposing)
                {
                    RemoveAll();
                    Works = null;
                }

                disposed = true;
            }
        }

        public void Dispose()
        {
            Dispose(true);

            GC.SuppressFinalize(this);
        }
        #endregion
    }
}
