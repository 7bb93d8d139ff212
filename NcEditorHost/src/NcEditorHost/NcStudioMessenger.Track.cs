using System;
using System.Runtime.InteropServices;
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.MotionControl.Channel;
using NccmdDataManager;
using NcEditor;

namespace NcEditorHost
{
    partial class NcStudioMessenger
    {
        /// <summary>
        /// Starts following the machine: channel events, the file name on the major timer and the
        /// feedback track every 100 ms.
        /// </summary>
        public virtual void Launch()
        {
            Channel channel = Phoenix.G.Ch0 as Channel;
            if (channel != null)
            {
                nccmdDataManager.Channel = channel;
                channel.StateChanged += channel_StateChanged;
                channel.ModeChanged += channel_ModeChanged;
                channel.WorkCoor.WorkCoorTypeChanged += channel_WorkCoorTypeChanged;
            }
            Phoenix.ValueChanged += Phoenix_ValueChanged;
            Runtime.Instance.Application.MajorTimer.Tick += MajorTimer_Tick;
            timerFeedBack.Interval = 100;
            timerFeedBack.Elapsed += FeedBackTimerProc;
            timerFeedBack.Start();
            Bootstrap_Initiated();
        }

        /// <summary>
        /// The work table is the X/Y travel of the first two axes: {xMin, yMin, xMax, yMax} in mm.
        /// </summary>
        private void UpdateWorkTable()
        {
            double[] table = new double[]
            {
                UnitService.MetricFromSLU((double)Phoenix.G.Ch0.Axes[0].LowerLimit, "mm"),
                UnitService.MetricFromSLU((double)Phoenix.G.Ch0.Axes[1].LowerLimit, "mm"),
                UnitService.MetricFromSLU((double)Phoenix.G.Ch0.Axes[0].UpperLimit, "mm"),
                UnitService.MetricFromSLU((double)Phoenix.G.Ch0.Axes[1].UpperLimit, "mm"),
            };
            GCHandle handle = GCHandle.Alloc(table, GCHandleType.Pinned);
            try
            {
                NcEditorMainViewHost.Instance.Adapter.SendNcEditorMsg("SetWorkTable", handle.AddrOfPinnedObject(), IntPtr.Zero);
            }
            finally
            {
                handle.Free();
            }
        }

        /// <summary>
        /// Draws the end point of a merged position command as the next machining track point.
        /// </summary>
        private void AppendNccmdTrack(NccmdData cmd)
        {
            var pos = cmd as NccmdPosData;
            if (pos == null || pos.AxisPos == null || pos.AxisPos.Length < 2)
            {
                return;
            }
            NcEditorNet.AddTrackPoint(0, GetNodeType(pos.MotionType),
                UnitService.MetricFromSLU(pos.AxisPos[0], "mm"), UnitService.MetricFromSLU(pos.AxisPos[1], "mm"), 0);
        }
    }
}
