/*
 * Records real processing runs. Starting or resuming the Auto object opens a record with the
 * current time and the program's file name. The end event sets the status and end time and then
 * inserts the record through the data service, while simulated starts and ends are skipped.
 */
using ProcessStatistic.DataService;
using System;
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.Localization;
using Bravevia.Phoenix.MotionControl.Channel.Motions;

namespace ProcessStatistic
{
    public class ProcessStatisticEx
    {
        private Auto auto;
        private ProcessPara processPara;
        private IDataService service;

        public ProcessStatisticEx()
        {
            auto = Phoenix.GetObject("#Ch0.Auto") as Auto;
            // Without the Auto object no events are subscribed, so nothing is ever recorded.
            if (auto == null)
            {
                return;
            }
            auto.TaskStarting += Auto_TaskStarting;
            auto.TaskResuming += Auto_TaskResuming;
            auto.TaskEnded += Auto_TaskEnded;
        }

        private void Auto_TaskStarting(bool isSimu)
        {
            if (isSimu)
            {
                return;
            }
            service = new ProcessDataService();
            processPara = new ProcessPara
            {
                StartTime = DateTime.Now,
                Name = System.IO.Path.GetFileName(auto.FilePath)
            };
        }

        private void Auto_TaskResuming()
        {
            // Resuming has no simulation flag and replaces any open record, so the record's
            // StartTime becomes the resume time.
            service = new ProcessDataService();
            processPara = new ProcessPara
            {
                StartTime = DateTime.Now,
                Name = System.IO.Path.GetFileName(auto.FilePath)
            };
        }

        private void Auto_TaskEnded(bool isSimu)
        {
            if (isSimu)
            {
                return;
            }
            // An end with no open record inserts nothing.
            if (processPara != null)
            {
                processPara.Status = auto.IsStoppedNormal ? Localizer.LS("ProcessStatistic.Completed", "完成加工") : Localizer.LS("ProcessStatistic.AbnormalProcess", "异常终止");
                processPara.EndTime = DateTime.Now;
                service.Insert(processPara);
                // The record is cleared so that a repeated end event cannot insert it twice.
                processPara = null;
            }
        }
    }
}
