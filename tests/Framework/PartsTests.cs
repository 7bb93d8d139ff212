/*
 * Boots NcStudio on a copied sample folder and checks that its parts come up together. Setting
 * layers and runtime objects must appear under their Phoenix.G keys. The valve library must
 * survive an add, delete, save and reload cycle. Flow steps must become Lua text that reads back
 * whole from chunks. Velocity-planning parameters must round-trip through Phoenix.G. Boot replaces
 * shared static state, so the class sits in the serial Phoenix collection.
 */
using System;
using System.IO;
using System.Linq;
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.MotionControl.Core;
using Bravevia.Tests.MotionControl;
using CustomFlowAction;
using ProcessStatistic.DataService;
using Valve;
using WaterPreVelocityPlanningParam;
using Xunit;

namespace Bravevia.Tests.Framework
{
    using Phoenix = Bravevia.Phoenix.Framework.Phoenix;

    [Collection("Phoenix")]
    public class PartsTests
    {
        [Fact]
        public void BootRunsTheSettingLayersAndRegistersTheRuntimeObjects()
        {
            string dir = BootFolder.CopySample();
            string active = Path.Combine(dir, "Config", "Machine");
            Directory.CreateDirectory(active);
            // An active-layer Setting.lua under Config/Machine. Boot is expected to run it, so
            // UnitSystem comes out as 1.
            File.WriteAllText(Path.Combine(active, "Setting.lua"), "Phoenix.G.Setting.UnitSystem = 1");
            try
            {
                NcStudio.Startup.Boot(dir);

                // The relative ValveLib.xml setting resolves into the active config folder.
                Assert.Equal(Path.Combine(active, "ValveLib.xml"), Path.GetFullPath((string)Phoenix.G.Setting.ValveLibXML));
                Assert.Equal(1, UnitService.UnitSystem);
                Assert.Equal("NcStudio", Phoenix.GetObject("#AppInfo.Name"));
                Assert.Equal("1.0.0", G.GetObject("AppInfo.Version"));
                Assert.Same(Valve.ValveControlLibList.Instance, Phoenix.GetObject("Phoenix.G.ValveControlLibList"));
                Assert.Contains("Setting", G.GetGKeys());
            }
            finally
            {
                // UnitSystem is static; leaving it at 1 would make later tests convert to imperial
                // units.
                UnitService.UnitSystem = 0;
            }
        }

        [Fact]
        public void BootJoinsTheRuntimePartsUnderTheirKeys()
        {
            // A fresh statistic database for each run, so the single row loaded below is the one
            // this run wrote.
            StatisticDbHelper.DbPath = Path.Combine(Path.GetTempPath(), "ps_" + Guid.NewGuid().ToString("N") + ".db");
            NcStudio.Startup.Boot(BootFolder.CopySample());
            string file = SimulatedRun.WriteFile("G1 X10 Y5");
            SimulatedRun.Run(Kernel.Channels[0], file);

            // The simulated run records one processing entry for today, named after the program
            // file.
            Assert.Equal(Path.GetFileName(file), new ProcessDataService().Load("", "", DateTime.Today, DateTime.Today).Single().Name);
            Assert.Equal(-1, Phoenix.GetObject("#ExternalDeviceMonitor[7].Passageway"));
            Assert.False((bool)Phoenix.GetObject("#SerialPortHelper.IsPortOpen"));
            Assert.False((bool)Phoenix.GetObject("#Device0.IsOpened"));
            Assert.IsType<Bravevia.Tocs.Jiggle>(Phoenix.GetObject("#Ch0[\"Jiggle\"]"));
            Assert.Equal(double.NaN, ((double[])Phoenix.GetObject("#AssignPointMachining.AssignPointIn"))[2]);
            Assert.IsType<global::Handset.Handset>(Phoenix.GetObject("#Handset"));
        }

        [Fact]
        public void ValveLibraryAddDeleteSaveAndReload()
        {
            NcStudio.Startup.Boot(BootFolder.CopySample());
            var lib = new ValveControlLibList();
            lib.Initialize = true;
            Assert.Empty(lib.ValveControlLibIns);
            // C is added twice and deleted once, yet A and B are left in insertion order. Either
            // the duplicate is refused or the delete removes every match.
            foreach (var name in new[] { "A", "C", "C", "B" })
            {
                lib.NewLibName = name;
                lib.AddItem = true;
            }
            lib.CurLibName = "C";
            lib.DeleteItem = true;
            Assert.Equal(new[] { "A", "B" }, lib.ValveControlLibIns.Select(v => v.ValveLibName));
            Assert.Equal(2, lib.ValveLibsCounts);
            lib.SaveToXml = true;

            var reloaded = new ValveControlLibList();
            reloaded.Initialize = true;
            Assert.Equal(new[] { "A", "B" }, reloaded.ValveControlLibIns.Select(v => v.ValveLibName));
            // After reload, CurLibName is B, the last name in the saved list.
            Assert.Equal("B", reloaded.CurLibName);
        }

        [Fact]
        public void FlowStepsBecomeLuaTextServedInChunks()
        {
            var control = new ControlFlow { ControlKey = "StartBefore", Flows = new System.Collections.Generic.List<VCFlow>() };
            for (int i = 0; i < 8; i++)
            {
                // Each pass edits the step at index 0 and commits it with SetFlow, giving PV steps
                // 1000 to 1007. The script opening with PV('1000') shows the first committed step
                // comes first.
                control.CurrentIndex = 0;
                control.CurrentFlow.FlowAction = "PV";
                control.CurrentFlow.ParamValue = (1000 + i).ToString();
                control.SetFlow = true;
            }
            Assert.StartsWith("local r  r = PV('1000') if r ~= nil", control.ControlScripts);
            // The script is longer than 256 characters, so reading it back spans several chunks.
            Assert.True(control.ControlScripts.Length > 256);
            Assert.Equal(control.ControlScripts, ReadChunks(control));

            // A plain 512-character script set directly must also come back whole.
            control.ControlScripts = new string('x', 512);
            Assert.Equal(control.ControlScripts, ReadChunks(control));
        }

        /// <summary>
        /// Reads ControlScriptsOnLua at SegIndex 0, 1, 2 and so on, and joins the pieces. The
        /// getter sets SegIndex to -1 after the last chunk, which ends the loop. The index is saved
        /// before the read so the next one counts from it and not from a value the getter changed.
        /// </summary>
        private static string ReadChunks(ControlFlow control)
        {
            string all = "";
            for (control.SegIndex = 0; control.SegIndex != -1; )
            {
                int index = control.SegIndex;
                all += control.ControlScriptsOnLua;
                if (control.SegIndex != -1) control.SegIndex = index + 1;
            }
            return all;
        }

        [Fact]
        public void VelocityPlanningInitAndSaveRoundTripThroughPhoenixG()
        {
            NcStudio.Startup.Boot(BootFolder.CopySample());
            LuaRuntime.MainLua.DoString(
                "Phoenix.G.Pmt = { Ch0 = { VelocityPlanning = { GxxSpeed = 20.0, PrePeekNum = 300 }, WaterPreVelocityPlanning = { Enabled = true, AccStep = 4.0 } } }" +
                " Phoenix.G.Pmts = { VelocityPlanning_Ch0 = {} }");
            var vp = VelocityPlanningParam.Instance;
            vp.Init();
            // GxxSpeed 20.0 in Phoenix.G reads back as 1200, a factor of 60. SaveData divides by
            // it again, so 600 is stored as 10.0.
            Assert.Equal(1200, vp.GxxSpeed);
            Assert.Equal(300, vp.PrePeekNum);
            Assert.True(vp.Enabled);
            Assert.Equal(4, vp.AccStep);

            vp.PrePeekNum = 50;
            vp.GxxSpeed = 600;
            string msg;
            Assert.True(vp.SaveData(out msg));
            object value;
            Assert.True(Phoenix.TryGetObject("#Pmts.VelocityPlanning_Ch0.GxxSpeed", out value));
            Assert.Equal(10.0, value);

            // Init now returns the saved 50 and 600, not the 300 and 1200 written to Pmt.
            vp.Init();
            Assert.Equal(50, vp.PrePeekNum);
            Assert.Equal(600, vp.GxxSpeed);
        }
    }
}
