/*
 * Bridges the motion-control channel and the NC editor view by pushing work-coordinate offsets,
 * berth/origin positions, work-table limits and track points to the editor. Channel, homing and
 * value-change handlers funnel into updateTrackPoint and UpdateOffset, which read Phoenix.G.Ch0
 * work coordinates and hand them to NcEditorNet, NcEditorMessenger or the view adapter. A feedback
 * path appends a point only when the track type is feedback and the position moved by at least
 * 0.0001, comparing against the lastFeedback fields. The major-timer tick compares the open file
 * name and modified flag with cached copies and raises a change only when one differs. Dispose
 * stops the feedback timer and detaches the tick handler.
 */
using System;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.MotionControl.Channel;
using NcEditor;
using Bravevia.Phoenix.MotionControl.Channel.Motions;
using Bravevia.Phoenix.MotionControl.Core;
using Bravevia.Phoenix.UI.TrackControlAdapter;
using Bravevia.Phoenix.Localization;
using Bravevia.Phoenix.Log;
using Bravevia.Phoenix.UI.Interactions;
using System.Windows.Forms;
using System.Windows;
using NccmdDataManager;
using Bravevia.Phoenix.UI.TrackControlAdapter.Mics;
using System.Timers;
using System.Windows.Threading;

namespace NcEditorHost
{
    partial class NcStudioMessenger
    {
        private enum NcStudioMsg
        {
            IDCMD_INVALID = -1,
            IDCMD_NCSTUDIOMSG_CHANNEL0STATECHANGE = 0,
        }

        private CNcEditorHost host = null;
        System.Timers.Timer timerFeedBack = new System.Timers.Timer();
        NccmdDataManager.NccmdDataManager nccmdDataManager = new NccmdDataManager.NccmdDataManager();
        /// <summary>
        /// Positive infinity marks "no point drawn yet", so the first feedback sample always passes
        /// the change test in AppendFeedbackNode.
        /// </summary>
        private double lastFeedbackX = double.PositiveInfinity;
        private double lastFeedbackY = double.PositiveInfinity;
        /// <summary>
        /// Separate baselines for the second head, so its points are filtered independently of the
        /// first head's.
        /// </summary>
        private double lastFeedbackX2 = double.PositiveInfinity;
        private double lastFeedbackY2 = double.PositiveInfinity;
        public NcStudioMessenger(Object host_)
        {
            host = (CNcEditorHost)host_;
        }

        public virtual bool Initialize()
        {
            return true;
        }

        /// <summary>
        /// The berth X comes from Offset[3] when SoftHeadMode is 2 and from Offset[0] otherwise; Y
        /// always uses Offset[1]. This handler passes 2 as the last argument, while
        /// Bootstrap_Initiated passes 3 for the same values.
        /// </summary>
        void channel_WorkCoorTypeChanged(object sender, WorkCoorTypeEventArgs e)
        {
            // Defaults to 1 when the SoftHeadMode object is absent; when present the stored object
            // must be a boxed int for the cast to succeed.
            int headMode = 1;
            if (Bravevia.Phoenix.Framework.Phoenix.TryGetObject("Phoenix.G.DoubleHead.SoftHeadMode", out object mode))
            {
                headMode = (int)mode;
            }
            double berthWorkCoorX = (double)Phoenix.G.Ch0.WorkCoor.Current.Offset[headMode == 2 ? 3 : 0];
            double berthWorkCoorY = (double)Phoenix.G.Ch0.WorkCoor.Current.Offset[1];
            NcEditorMessenger.CNCSetBerthOrOrigin(berthWorkCoorX, berthWorkCoorY, 2);
        }

        protected void OnIsHomedChanged(object o, EventArgs args)
        {
            updateTrackPoint();
        }


        void OnTrack(object o, EventArgs args)
        {
            updateTrackPoint();
        }

        /// <summary>
        /// Head 0 is always redrawn; head 1 only when a DoubleHead object exists, whose value is
        /// never inspected.
        /// </summary>
        void updateTrackPoint()
        {
            updateTrackPoint(0);
            if (Bravevia.Phoenix.Framework.Phoenix.TryGetObject("Phoenix.G.DoubleHead", out object head))
            {
                updateTrackPoint(1);
            }
        }

        void updateTrackPoint(int index)
        {
            if (index ==0)
            { 
                // Both heads share WorkCoor[1] as Y; head 0 takes X from WorkCoor[0] and head 1
                // from WorkCoor[3], each converted to millimetres.
                NcEditorNet.AddTrackPoint(0, 0, Bravevia.Phoenix.Framework.UnitService.MetricFromSLU(Phoenix.G.Ch0.WorkCoor.Current.WorkCoor[0], "mm"), Bravevia.Phoenix.Framework.UnitService.MetricFromSLU(Phoenix.G.Ch0.WorkCoor.Current.WorkCoor[1], "mm"), 0);
            }
            else
            {
                NcEditorNet.AddTrackPoint(1, 0, Bravevia.Phoenix.Framework.UnitService.MetricFromSLU(Phoenix.G.Ch0.WorkCoor.Current.WorkCoor[3], "mm"), Bravevia.Phoenix.Framework.UnitService.MetricFromSLU(Phoenix.G.Ch0.WorkCoor.Current.WorkCoor[1], "mm"), 0);
            }
        }

        /// <summary>
        /// Flags are tested in priority order, so a value carrying both RapidPos and LinearPos
        /// yields 1; a value with none of the three flags yields 0.
        /// </summary>
        UInt32 GetNodeType(MotionType motionType)
        {
            UInt32 nodeType = 0;
            if (motionType.HasFlag(MotionType.RapidPos))
            {
                nodeType = 1;
            }
            else if (motionType.HasFlag(MotionType.LinearPos))
            {
                nodeType = 2;
            }
            else if (motionType.HasFlag(MotionType.Threading))
            {
                nodeType = 3;
            }

            return nodeType;
        }


        private void FeedBackTimerProc(Object source, ElapsedEventArgs e)
        {
            AppendFeedbackNode();
        }

        public virtual void Dispose()
        {
            timerFeedBack.Stop();
            Bravevia.Phoenix.Framework.Runtime.Instance.Application.MajorTimer.Tick -= MajorTimer_Tick;
        }

        /// <summary>
        /// Track points are refreshed only when the channel leaves Auto mode, not when it enters
        /// it.
        /// </summary>
        void channel_ModeChanged(object sender, ChannelModeChangedEventArgs e)
        {
            if (e.OldValue == "Auto")
            {
                updateTrackPoint();
            }
        }

        void channel_StateChanged(object sender, ChannelStateChangedEventArgs e)
        {
            if (e.NewValue == ChannelState.Idle)
            {
                // Returning to Idle restores the Auto threshold to 100 and the sleep interval to 2
                // before redrawing.
                Phoenix.G.Ch0.Auto.Threshold = 100;
                Phoenix.G.Ch0.Auto.SleepInterval = 2;
                updateTrackPoint();
            }

        }

        void channel_WorkOffsetChanged(object sender, OffsetChangedArgs e)
        {
            // Index 1 (the shared Y) satisfies both conditions, so on a double-head machine a Y
            // change calls UpdateOffset twice and redraws both heads.
            if (e.Index == 0 || e.Index == 1)
            {
                UpdateOffset();
                updateTrackPoint(0);
            }
            if (e.Index == 3 || e.Index == 1)
            {
                if (Bravevia.Phoenix.Framework.Phoenix.TryGetObject("Phoenix.G.DoubleHead", out object head))
                {
                    UpdateOffset();
                    updateTrackPoint(1);
                }
            }
        }

        private void MajorTimer_Tick(object sender, EventArgs e)
        {
            UpdateFilePath();
        }

        private string oriFilePath = "";
        private bool oriIsModified = false;

        /// <summary>
        /// Caches the last path and modified flag so TriggerFileNameChange fires once per change
        /// rather than on every tick; either field differing is enough.
        /// </summary>
        private void UpdateFilePath()
        {
            string curFilePath = host.OpenFileFullName;
            bool curIsModified = CNcEditorHost.Instance.IsFileModified;
            if (curFilePath != oriFilePath || curIsModified != oriIsModified)
            {
                oriFilePath = curFilePath;
                oriIsModified = curIsModified;
                host.TriggerFileNameChange();
            }
        }


		/// <summary>
		/// Work table and offsets are sent before the berth position and track points, so the
		/// editor has its coordinate frame before points are drawn.
		/// </summary>
		private void Bootstrap_Initiated()
        {
            UpdateWorkTable();
            UpdateOffset();
 
            int headMode = 1;
            if (Bravevia.Phoenix.Framework.Phoenix.TryGetObject("Phoenix.G.DoubleHead.SoftHeadMode", out object mode))
            {
                headMode = (int)mode;
            }
            

            var berthWorkCoorX = Phoenix.G.Ch0.WorkCoor.Current.Offset[headMode == 2 ? 3 : 0];
            var berthWorkCoorY = Phoenix.G.Ch0.WorkCoor.Current.Offset[1];
            NcEditorMessenger.CNCSetBerthOrOrigin(berthWorkCoorX, berthWorkCoorY, 3);

            updateTrackPoint();
        }

       


        void Phoenix_ValueChanged(object sender, EventArgs e)
        {
            var args = e as Bravevia.Phoenix.Framework.Phoenix.ValueChangedEventArgs;
            // Any lower or upper limit change on axes 0 or 1, under either the channel or the
            // global axis path, rebuilds the work table.
            if (args.Path == "Phoenix.G.Ch0.Axes[0].LowerLimit" || args.Path == "Phoenix.G.Ch0.Axes[0].UpperLimit" ||
                args.Path == "Phoenix.G.Ch0.Axes[1].LowerLimit" || args.Path == "Phoenix.G.Ch0.Axes[1].UpperLimit" ||
                 args.Path == "Phoenix.G.Axes[0].LowerLimit" || args.Path == "Phoenix.G.Axes[0].UpperLimit" ||
                  args.Path == "Phoenix.G.Axes[1].LowerLimit" || args.Path == "Phoenix.G.Axes[1].UpperLimit")
            {
                UpdateWorkTable();
            }
            // Switching the head mode changes which offset index supplies X, so the offsets are
            // re-sent.
            if (args.Path == "Phoenix.G.DoubleHead.SoftHeadMode")
            {
                UpdateOffset();
            }
        }

        /// <summary>
        /// Sends a two-element array [X, Y], with X chosen by head mode in the same way as
        /// channel_WorkCoorTypeChanged.
        /// </summary>
        private void UpdateOffset()
        {
            int headMode = 1;
            if (Bravevia.Phoenix.Framework.Phoenix.TryGetObject("Phoenix.G.DoubleHead.SoftHeadMode", out object mode))
            {
                headMode = (int)mode;
            }
            double berthWorkCoorX = (double)Phoenix.G.Ch0.WorkCoor.Current.Offset[headMode == 2 ? 3 : 0];
            double berthWorkCoorY = (double)Phoenix.G.Ch0.WorkCoor.Current.Offset[1];
            double[] offsets = new double[]
            {
                berthWorkCoorX,
                berthWorkCoorY
            };

            // The array is pinned only for the send; SendNcEditorMsg must consume it before
            // returning.
            GCHandle hOffset = GCHandle.Alloc(offsets, GCHandleType.Pinned);
            IntPtr pOffset = hOffset.AddrOfPinnedObject();
            // A single unmanaged byte carries the flag; it is freed right after the send, together
            // with the pinned offset array.
            IntPtr iptr = Marshal.AllocHGlobal(1);
            Marshal.WriteByte(iptr, Convert.ToByte(false));//是否虚拟模式
            NcEditorMainViewHost.Instance.Adapter.SendNcEditorMsg("UpdateWorkcoorOffset", pOffset, iptr);
            Marshal.FreeHGlobal(iptr);
            hOffset.Free();
        }

        /// <summary>
        /// Does nothing unless the host is tracking feedback.
        /// </summary>
        private void AppendFeedbackNode()
        {
            if (CNcEditorHost.Instance.TrackType != TrackType.TT_FEEDBACK)
            {
                return;
            }

            // Machine feedback minus the current and public extended offsets gives a
            // work-coordinate position; for example feedback 120 with offsets 20 and 0 gives 100.
            double curX = Phoenix.G.Ch0.Axes[0].Feedback;
            double curY = Phoenix.G.Ch0.Axes[1].Feedback;
            double curWorkCoorX = (double)(Phoenix.G.Ch0.WorkCoor.Current.OffsetEx[0] + Phoenix.G.Ch0.WorkCoor.PublicOffsetEx[0]);
            double curWorkCoorY = (double)(Phoenix.G.Ch0.WorkCoor.Current.OffsetEx[1] + Phoenix.G.Ch0.WorkCoor.PublicOffsetEx[1]);

            curX -= curWorkCoorX;
            curY -= curWorkCoorY;

            // Moves smaller than 0.0001 on both axes are dropped, so a stationary head adds no
            // repeated points.
            if (lastFeedbackX == double.PositiveInfinity ||
                lastFeedbackY == double.PositiveInfinity ||
                Math.Abs(curX - lastFeedbackX) >= 0.0001 ||
                Math.Abs(curY - lastFeedbackY) >= 0.0001)
            {
                lastFeedbackX = curX;
                lastFeedbackY = curY;
                NcEditorNet.AddTrackPoint(0, 0, Bravevia.Phoenix.Framework.UnitService.MetricFromSLU(curX, "mm"), Bravevia.Phoenix.Framework.UnitService.MetricFromSLU(curY, "mm"), 0);
            }

            if(Bravevia.Phoenix.Framework.Phoenix.TryGetObject("Phoenix.G.DoubleHead",out object obj))
            {
                // The second head's X is read from axis 3 and reduced by offset index 3, matching
                // the index used for head 1 in updateTrackPoint.
                double curX2 = Phoenix.G.Ch0.Axes[3].Feedback;
                double curWorkCoorX2 = (double)(Phoenix.G.Ch0.WorkCoor.Current.OffsetEx[3] + Phoenix.G.Ch0.WorkCoor.PublicOffsetEx[3]);
                curX2 -= curWorkCoorX2;
                // The second head shares the Y axis with the first but keeps its own Y baseline,
                // so a Y change draws a point for both heads.
                if (lastFeedbackX2 == double.PositiveInfinity ||
                    lastFeedbackY2 == double.PositiveInfinity ||
                    Math.Abs(curX2 - lastFeedbackX2) >= 0.0001 ||
                    Math.Abs(curY - lastFeedbackY2) >= 0.0001)
                {
                    lastFeedbackX2 = curX2;
                    // Stores the second head's own Y baseline.
                    lastFeedbackY2 = curY;
                    NcEditorNet.AddTrackPoint(1, 0, Bravevia.Phoenix.Framework.UnitService.MetricFromSLU(curX2, "mm"), Bravevia.Phoenix.Framework.UnitService.MetricFromSLU(curY, "mm"), 0);
                }
            }
            
        }

        private void UpdateTrack()
        {
            // While an automatic task is executing, the merged command track is left alone;
            // otherwise the merged command string is appended when there is one.
            if (nccmdDataManager.state == NccmdDataManager.NCCMD_STATE.AUTO &&
                nccmdDataManager.CurrentAuto != null &&
                nccmdDataManager.CurrentAuto.State == Bravevia.Phoenix.MotionControl.Channel.Motions.TaskState.Executing)
            {
                return;
            }
            // Only the second item of the tuple is used; a null string means nothing is appended.
            var cmd = nccmdDataManager.GetMergedNccmdString().Item2;
            if (cmd != null)
            {
                AppendNccmdTrack(cmd);
            }
        }
        private void NotifySimulationWillStart(bool isSimulation)
        {
            if (isSimulation)
            {
                updateTrackPoint();
            }
        }

        /// <summary>
        /// The command is recorded first so that the merged string read by UpdateTrack already
        /// includes it.
        /// </summary>
        private void AppendTask(IntPtr p)
        {
            nccmdDataManager.RecordCmd(p);
            UpdateTrack();
        }

        #region UI通道           
        /// <summary>
        /// Builds a motion node for the channel: the time field is GetT(0) scaled by 1,000,000 and
        /// cast to ushort, so 0.001 becomes 1000; the header size is the unmanaged size of Node,
        /// which is why the method is unsafe.
        /// </summary>
        internal static unsafe Node PrepareNode(MotionType mType, CommandType cType = CommandType.Motion)
        {
            // Ch0 must be a Channel instance; otherwise ch is null and reading its axis count
            // fails.
            Channel ch = (Phoenix.G.Ch0 as Channel);

            CommandMotion cm = new CommandMotion()
            {
                MotionType = mType,
                Time = (ushort)(MotionControlCore.MCC.GetT(0) * 1000000)
            };
            cm.Header.CommandType = cType;
            cm.Header.Size = (ushort)sizeof(Node);

            return new Node()
            {
                motion = cm,
                numOfAxes = (byte)ch.Axes.Length
            };
        }

        #endregion

    }
}
