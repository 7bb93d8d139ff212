/*
 * NcTune's menu commands, pads and view models are exercised against channels of the simulated
 * kernel, and most tests boot the sample runtime and select channel 0 as current. Tests that need
 * a running channel start a slow 200-block task and poll with WaitFor. Tests that leave that task
 * running set Stop so it ends. Settings edited through the pads are checked by booting the same
 * folder again and reading the kernel.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.MotionControl.Core;
using Bravevia.Tests.Framework;
using Bravevia.Tests.MotionControl;
using AbstractCheckableMenuCommand = ICSharpCode.Core.AbstractCheckableMenuCommand;
using NcTune;
using NcTune.BusAdjust;
using NcTune.Center;
using NcTune.Delegate;
using NcTune.Monitor;
using Xunit;
using KChannel = Bravevia.Phoenix.MotionControl.Channel.Channel;
using ModeManager = NcTune.Delegate.ModeManager;

namespace Bravevia.Tests.NcTune
{
    public class Spindle
    {
        /// <summary>
        /// Under this rule, 100.0 is rejected and 0.0 accepted, as the ParameterContext test shows.
        /// </summary>
        [Attr("Check", "{LE=0, G=100}")]
        public double Speed { get; set; }

        /// <summary>
        /// The float display test expects this default of 1.5 to show as 1.500.
        /// </summary>
        public float Rate { get; set; } = 1.5f;
    }

    /// <summary>NcTune's pads and menu commands on channels of the simulated kernel.</summary>
    [Collection("Phoenix")]
    public class NcTuneTests
    {
        private static KChannel Boot()
        {
            Runtime.Boot(BootFolder.CopySample());
            var kernel = Kernel.Register(2)[0];
            ChannelManager.CurrentChannel = ChannelManager.Channels[0];
            // ManualFlag is static, so it is reset here to keep a value set by an earlier test out
            // of the next one.
            ModeManager.ManualFlag[0] = 0;
            return kernel;
        }

        /// <summary>A long task (each block waits 20 ms), started and running.</summary>
        private static void StartLongTask(KChannel kernel)
        {
            var lines = new List<string>();
            for (int i = 0; i < 200; i++) lines.Add("G1 X" + i);
            // At 20 ms a block, the 200 blocks take about 4 s, which is long enough to pause, stop
            // or check enablement mid-run.
            kernel.Auto.SleepInterval = 20;
            kernel.Auto.LoadFile = SimulatedRun.WriteFile(lines.ToArray());
            kernel.Auto.Start = true;
            WaitFor(() => ChannelManager.CurrentChannel.State == ChannelState.Running);
        }

        private static void WaitFor(Func<bool> condition)
        {
            var watch = Stopwatch.StartNew();
            while (!condition() && watch.ElapsedMilliseconds < 10000) Thread.Sleep(10);
            // The condition is checked again after the 10 s poll so that a timeout fails the test.
            Assert.True(condition());
        }

        [Fact]
        public void PauseHoldsTheRunningChannelAndStopEndsItsTask()
        {
            var kernel = Boot();
            var pause = new MachiningPauseMenuItem();
            var stop = new MachiningStopMenuItem();
            Assert.False(pause.IsEnabled);
            Assert.False(stop.IsEnabled);
            StartLongTask(kernel);

            Assert.True(pause.IsEnabled);
            pause.Run();
            WaitFor(() => ChannelManager.CurrentChannel.State == ChannelState.Hold);
            Assert.True(new MachiningStartMenuItem().IsEnabled);
            Assert.True(stop.IsEnabled);
            stop.Run();
            WaitFor(() => ChannelManager.CurrentChannel.State == ChannelState.Idle);
            // Stop ended the task before its last block, so X never reached 199.
            Assert.True(kernel.Axes[0].Position < 199);
        }

        [Fact]
        public void LoadUnloadResumeAndSimulateAreEnabledOnlyWhileTheChannelIsIdle()
        {
            var kernel = Boot();
            var items = new AbstractCheckableMenuCommand[] { new LoadFileMenuItem(), new UnloadFileMenuItem(), new MachiningResumeMenuItem(), new TaskSimuMenuItem() };
            Assert.All(items, item => Assert.True(item.IsEnabled));
            StartLongTask(kernel);
            Assert.All(items, item => Assert.False(item.IsEnabled));
            // The task is stopped so that it does not run on into the next test.
            kernel.Stop = true;
        }

        [Fact]
        public void TheStepRatioIsKeptApartFromTheManualMode()
        {
            var kernel = Boot();
            // The command changes the step ratio to 100, while the flag keeps 2 and the kernel
            // reports Inc.
            ModeManager.ManualFlag[0] = 2;
            new SetManualCommand(ChannelManager.CurrentChannel).Execute("100");
            Assert.Equal(100, ModeManager.MagnifyRatio[0]);
            Assert.Equal(2, ModeManager.ManualFlag[0]);
            Assert.Equal("Inc", kernel.Mode);
        }

        [Fact]
        public void CloseAndRestartAreDisabledWhileAChannelRuns()
        {
            var kernel = Boot();
            var close = new CloseMenuItem();
            var restart = new RestartMenuItem();
            Assert.True(close.IsEnabled);
            Assert.True(restart.IsEnabled);
            StartLongTask(kernel);
            Assert.False(close.IsEnabled);
            Assert.False(restart.IsEnabled);
            kernel.Stop = true;
            WaitFor(() => close.IsEnabled && restart.IsEnabled);
        }

        [Fact]
        public void ParameterContextRejectsAValuePastItsLimit()
        {
            Runtime.Boot(BootFolder.CopySample());
            // Registering the object under NcTuneSpindle lets the #NcTuneSpindle.Speed path
            // resolve.
            G.AddObject("NcTuneSpindle", new Spindle());
            var context = ParameterContext.Create("#NcTuneSpindle.Speed");
            string msg = null;
            Assert.False(context.ApplyCheck(100.0, ref msg));
            Assert.False(string.IsNullOrEmpty(msg));
            // msg is cleared so the test can see that the passing check leaves it null.
            msg = null;
            Assert.True(context.ApplyCheck(0.0, ref msg));
            Assert.Null(msg);
        }

        [Fact]
        public void TheSimulationItemIsUncheckedOnANewMenu()
        {
            Boot();
            Assert.False(new TaskSimuMenuItem().IsChecked);
        }

        [Fact]
        public void AFloatParameterIsShownWithThreeDecimals()
        {
            Runtime.Boot(BootFolder.CopySample());
            G.AddObject("NcTuneSpindle", new Spindle());
            Assert.Equal("1.500", ParameterContext.Create("#NcTuneSpindle.Rate").DisplayValue);
        }

        [Fact]
        public void TwoPointCentreWritesTheMidpointOfTheEdgesAsTheWorkOffset()
        {
            var kernel = Boot();
            // The public offset 1 is subtracted: edges at 10 and 30 have midpoint 20, so the work
            // offset becomes 19.
            kernel.WorkCoor.PublicOffsetEx[0] = 1;
            var center = new InnerCenterViewModel(ChannelManager.CurrentChannel);
            kernel.Axes[0].Position = 10;
            center.TwoPointRecordCommand.Execute(0);
            kernel.Axes[0].Position = 30;
            center.TwoPointCenterCommand.Execute(0);
            Assert.Equal("Jog", kernel.Mode);
            Assert.Equal(20 - 1, kernel.WorkCoor.Current.OffsetEx[0], 6);
            Assert.Equal(0, kernel.WorkCoor.Current.OffsetEx[1]);
        }

        [Fact]
        public void ThreePointCentreWritesTheCircleCentreAsTheWorkOffset()
        {
            var kernel = Boot();
            var center = new InnerCenterViewModel(ChannelManager.CurrentChannel);
            // The points (5, 17), (15, 7) and (-5, 7) are each 10 away from (5, 7), the centre
            // written below. The third point is taken from the axes when the circle command runs.
            foreach (var p in new[] { new[] { 5.0, 17.0 }, new[] { 15.0, 7.0 } })
            {
                kernel.Axes[0].Position = p[0];
                kernel.Axes[1].Position = p[1];
                center.ThreePointRecordCommand.Execute(p[0] == 5 ? 0 : 1);
            }
            kernel.Axes[0].Position = -5;
            kernel.Axes[1].Position = 7;
            center.ThreePointCircleCommand.Execute(null);
            Assert.Equal(5, kernel.WorkCoor.Current.OffsetEx[0], 6);
            Assert.Equal(7, kernel.WorkCoor.Current.OffsetEx[1], 6);
        }

        [Fact]
        public void AJogMovesTheAxisWhileHeld()
        {
            var kernel = Boot();
            var jog = ChannelManager.CurrentChannel.Jog;
            double x = kernel.Axes[0].Position, y = kernel.Axes[1].Position;
            // Once pressed, the jog runs until the release command below.
            new JogCommand(jog, 1, true, 0).Execute(null);
            Assert.Equal("Jog", kernel.Mode);
            WaitFor(() => kernel.Axes[0].Position > x + 0.2);
            new JogCommand(jog, 1, false, 0).Execute(null);
            double stopped = kernel.Axes[0].Position;
            // After release, 50 ms with no change shows that the axis has stopped.
            Thread.Sleep(50);
            Assert.Equal(stopped, kernel.Axes[0].Position);
            Assert.Equal(y, kernel.Axes[1].Position);
        }

        [Fact]
        public void AStepMovesTheAxisByItsDistance()
        {
            var kernel = Boot();
            var channel = ChannelManager.CurrentChannel;
            kernel.Axes[1].Position = 0;
            channel.Increase[1].Distance = 2.5;
            // Each Execute moves the axis by the distance in the negative direction: 0 - 2.5 - 2.5
            // = -5.
            var step = new IncreaseCommand(channel.Axes[1], channel.Increase, -1, 1);
            step.Execute(null);
            step.Execute(null);
            Assert.Equal(-5, kernel.Axes[1].Position, 6);
        }

        [Fact]
        public void ACentringsOffsetsAreSavedAndReadBackAfterAReload()
        {
            string folder = BootFolder.CopySample();
            Runtime.Boot(folder);
            var kernel = Kernel.Register(2)[0];
            var center = new InnerCenterViewModel(ChannelManager.CurrentChannel);
            kernel.Axes[0].Position = 10;
            center.TwoPointRecordCommand.Execute(0);
            kernel.Axes[0].Position = 30;
            center.TwoPointCenterCommand.Execute(0);

            // Booting the same folder again reloads the kernel from the saved settings. No public
            // offset was set here, so G54 gets the full 20.
            Runtime.Boot(folder);
            kernel = Kernel.Register(2)[0];
            Assert.Equal(20, kernel.WorkCoor.G54.OffsetEx[0], 6);
            Assert.Equal(0, kernel.WorkCoor.G55.OffsetEx[0]);
        }

        [Fact]
        public void PadEditsOfWorkOffsetsAndToolCompensationsAreReadBackAfterARestart()
        {
            string folder = BootFolder.CopySample();
            NcStudio.Startup.Boot(folder);
            var channel = ChannelManager.Channels[0];
            var coor = new WorkCoorDataContext(channel);
            coor.PublicOffsetList[0].OffsetDics["X"].DisplayValue = 1.5;
            var g55 = coor.WorkCoorOffsetList.Single(e => e.CoorName == "G55");
            g55.OffsetDics["Y"].DisplayValue = 3.0;
            // Y is set and then cleared, so G55's Y reads back as 0.
            g55.WorkCoorClearCommand.Execute("Y");
            coor.WorkCoorType = "G55";
            var tools = new InnerToolCompensationsViewModel(channel);
            Assert.Equal(20, tools.Source.Count);
            // Pad row 2 is read back as kernel compensation 3 after the restart.
            tools.Source[2].Items["Diameter"].DisplayValue = 6.0;

            NcStudio.Startup.Boot(folder);
            var kernel = Kernel.Channels[0];
            Assert.Equal(1.5, kernel.WorkCoor.PublicOffsetEx[0]);
            Assert.Equal(0, kernel.WorkCoor.G55.OffsetEx[1]);
            Assert.Equal("G55", kernel.WorkCoor.WorkCoorType);
            Assert.Equal(6, kernel.CutterCompensations.Compensations[3].Diameter);
        }

        [Fact]
        public void TheDataMonitorShowsTheCollectedPositions()
        {
            var kernel = Boot();
            var monitor = new MonitorDelegate();
            monitor.Reset();
            monitor.Axes[0].Items[0].Option = 161;
            monitor.Axes[0].Items[1].Option = 160;
            var info = new Info(new List<SelectOption>(), 0, monitor);
            kernel.Axes[0].Position = 12.5;
            monitor.Start();
            // Both configured items show X at 12.5, formatted to three decimals.
            WaitFor(() => info.Option1 == "12.500" && info.Option0 == "12.500");
            Assert.True(monitor.IsBusy);
            monitor.Stop();
            kernel.Axes[0].Position = 1;
            // After Stop, the display keeps the last collected value even though X moved to 1.
            Thread.Sleep(50);
            Assert.Equal("12.500", info.Option1);
        }

        [Fact]
        public void DriverParametersAreWrittenAndAnImportReportsItsEnd()
        {
            Boot();
            var servos = ServoManager.Instance;
            var done = new List<string>();
            // Each finished action is recorded as the axis name plus the action, so one import
            // gives X followed by ACT_IMPORT.
            servos.ParamExcuted += (s, axis, action) => done.Add(axis + action);
            Assert.True(servos.IsDriverConnected && servos[0].Comm.IsConnected);
            var param = servos[0].Param;
            int id = param.Params.Keys.First();
            string msg = null;
            Assert.True(new DriverParameterInfo(param, id).ApplyCheck("8", ref msg));
            Assert.Equal("8", param[id]);
            string file = Path.GetTempFileName();
            // The import file holds one line, id=3, and setting ImportEx reads it and writes 3.
            File.WriteAllText(file, id + "=3");
            param.ImportEx = file;
            Assert.Equal("3", param[id]);
            Assert.Equal(new[] { "X" + ServoManager.ACT_IMPORT }, done);
        }
    }
}
