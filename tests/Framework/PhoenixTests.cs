/*
 * Exercises the Phoenix object paths. Objects registered with G.AddObject are reached by #Key,
 * G.Key and Phoenix.G.Key paths, from .NET and from Lua, through accessors cached by path. The
 * tests cover boot failures, failing paths, ValueChanged events and attribute-driven parameter
 * checks. They also cover layered parameter saving with backup, unit conversion and the major
 * timer. Machine, Axis and Holder are small model types shaped for these paths. Most tests boot a
 * fresh copy of the sample folder first, and the class is serial because the registry is static.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using Bravevia.Phoenix.Framework;
using Xunit;

namespace Bravevia.Tests.Framework
{
    using Phoenix = Bravevia.Phoenix.Framework.Phoenix;

    public class Axis
    {
        public double LowerLimit { get; set; }
    }

    /// <summary>
    /// A registrable model covering the path cases: a read-write value, an object array, a string
    /// list, getter-only members and parameters described by attributes. Its Load flag, from
    /// SerializableObjectBase, reads stored parameters in the save test.
    /// </summary>
    public class Machine : SerializableObjectBase
    {
        public Machine()
        {
            Axes = new[] { new Axis(), new Axis() };
            Modes = new List<string> { "Auto", "Jog" };
        }

        public string Name { get { return "Machine"; } }

        public int Speed { get; set; }

        public Axis[] Axes { get; private set; }

        public List<string> Modes { get; private set; }

        public string Version { get { return "1"; } }

        /// <summary>
        /// Check {LE=0, G=Owner.Speed} parses as a Limit with LE "0" and a bound taken from the
        /// owner's Speed. With Speed 100, values 0 and 99.9 pass, while -0.1 and 100 fail. The
        /// ${LS:...} name yields "Feed rate", and the Tag text splits into Operator and OT.
        /// </summary>
        [Param("Control")]
        [Attr("Name", "${LS:Param.Feed, Feed rate}")]
        [Attr("Unit", "mm/min")]
        [Attr("Tag", "Operator, OT")]
        [Attr("Check", "{LE=0, G=Owner.Speed}")]
        public double Feed { get; set; }

        /// <summary>
        /// A plain list check, {0, 1}, parses as a Range of allowed values: 1 passes and 2 fails.
        /// </summary>
        [Param("Control")]
        [Attr("Check", "{0, 1}")]
        public int Head { get; set; }

        /// <summary>
        /// A Lua function check returns the verdict and a message; 20 fails with "too big". It
        /// parses with CheckType Other even without a Param attribute.
        /// </summary>
        [Attr("Check", "function(v) return v < 10, 'too big' end")]
        public int Small { get; set; }
    }

    public class Holder
    {
        /// <summary>
        /// NoCache keeps accessors for paths through Current out of G's cache, so a replaced Axis
        /// is seen on the next read.
        /// </summary>
        [NoCache]
        public Axis Current { get; set; }
    }

    [Collection("Phoenix")]
    public class PhoenixTests
    {
        /// <summary>
        /// Boots the runtime on a fresh sample copy and returns the folder, so callers can add
        /// config layers beneath it.
        /// </summary>
        private static string Boot()
        {
            string dir = BootFolder.CopySample();
            Runtime.Boot(dir);
            return dir;
        }

        [Fact]
        public void BrokenSettingLuaStopsTheBootNamingTheFile()
        {
            string dir = BootFolder.CopySample();
            // A Lua syntax error in Setting.lua must surface as InvalidDataException naming the
            // file, and a missing folder as DirectoryNotFoundException.
            File.WriteAllText(Path.Combine(dir, "Setting.lua"), "Phoenix.G.Setting.X = ");
            var ex = Assert.Throws<InvalidDataException>(() => Runtime.Boot(dir));
            Assert.Contains("Setting.lua", ex.Message);
            Assert.Throws<DirectoryNotFoundException>(() => Runtime.Boot(Path.Combine(dir, "missing")));
        }

        [Fact]
        public void BothPathStylesReachTheSameMembersOfLuaAndNetObjects()
        {
            Boot();
            var m = new Machine();
            G.AddObject("Machine", m);

            // The three prefixes name the same G key. A double set on an int property is
            // converted, so 120.0 becomes 120.
            Phoenix.SetObject("#Machine.Speed", 120.0);
            Assert.Equal(120, m.Speed);
            Assert.Equal(120, Phoenix.GetObject("Phoenix.G.Machine.Speed"));
            Assert.True(Phoenix.TrySetObject("Phoenix.G.Machine.Axes[1].LowerLimit", -5.5));
            Assert.Equal(-5.5, m.Axes[1].LowerLimit);
            Assert.Equal("Jog", Phoenix.GetObject("G.Machine.Modes[1]"));
            // Read from Lua, the int comes back as the double 120.0.
            Assert.Equal(120.0, LuaNetMain("return Phoenix.G.Machine.Speed"));

            // Setting is a Lua table, not a .NET object: paths add fields to it, and Lua's
            // __Setting is the same table.
            Assert.True(Phoenix.TrySetObject("#Setting.Rate", 2.5));
            Assert.Equal(2.5, Phoenix.GetObject("Phoenix.G.Setting.Rate"));
            // Phoenix.G also works dynamically, writing through to the Lua table and to .NET
            // properties alike.
            Phoenix.G.Setting.Rate = 3.5;
            Assert.Equal(3.5, LuaNetMain("return __Setting.Rate"));
            Phoenix.G.Machine.Speed = 7;
            Assert.Equal(7, m.Speed);

            // A dotted key registers the object beneath nested tables and returns the same
            // instance.
            G.AddObject("Pmt.Ch0.Machine", m);
            Assert.Same(m, Phoenix.GetObject("#Pmt.Ch0.Machine"));
        }

        private static object LuaNetMain(string chunk)
        {
            return LuaRuntime.MainLua.DoString(chunk)[0];
        }

        [Fact]
        public void MissingMalformedNilAndReadOnlyPathsFail()
        {
            Boot();
            G.AddObject("Machine", new Machine());
            object value;

            // TryGetObject returns false for an unknown member, an index out of range, a nil Lua
            // field and an empty path segment. GetObject returns null for these instead of
            // throwing.
            Assert.False(Phoenix.TryGetObject("#Machine.NoSuch", out value));
            Assert.False(Phoenix.TryGetObject("#Machine.Axes[5].LowerLimit", out value));
            Assert.False(Phoenix.TryGetObject("#Setting.NotSet", out value));
            Assert.Null(Phoenix.GetObject("#Setting.NotSet"));
            Assert.Null(Phoenix.GetAccessor("#Nothing.Here"));
            Assert.Null(Phoenix.GetObject("#Machine.NoSuch"));
            // A path without #, G. or Phoenix.G. is rejected with ArgumentException, not null.
            Assert.Throws<ArgumentException>(() => Phoenix.GetAccessor("Setting.BootDir"));
            Assert.False(Phoenix.TryGetObject("#Machine..Speed", out value));
            // A set fails for a getter-only property and for a value that cannot be converted to
            // int.
            Assert.False(Phoenix.TrySetObject("#Machine.Version", "2"));
            Assert.False(Phoenix.TrySetObject("#Machine.Speed", "fast"));
        }

        [Fact]
        public void ValueChangedCarriesThePathAndTheRawPathOfTheFirstKey()
        {
            Boot();
            var m = new Machine();
            G.AddObject("Machine", m);
            // The same Machine is registered under two keys. Events report the path that was used,
            // and RawPath reports the path under the first key.
            G.AddObject("Ch0", m);
            var seen = new List<Phoenix.ValueChangedEventArgs>();
            EventHandler handler = (s, e) => seen.Add((Phoenix.ValueChangedEventArgs)e);
            Phoenix.ValueChanged += handler;
            try
            {
                Phoenix.SetObject("#Ch0.Axes[0].LowerLimit", 1.0);
                Phoenix.G.Setting.Mode = "Jog";
                // A failed set raises no event, so exactly two events are seen.
                Assert.False(Phoenix.TrySetObject("#Ch0.NoSuch", 1));
            }
            finally
            {
                Phoenix.ValueChanged -= handler;
            }

            Assert.Equal(2, seen.Count);
            Assert.Equal("Phoenix.G.Ch0.Axes[0].LowerLimit", seen[0].Path);
            Assert.Equal("Phoenix.G.Machine.Axes[0].LowerLimit", seen[0].RawPath);
            Assert.Equal("Phoenix.G.Setting.Mode", seen[1].Path);
            // RefAccessorList links an alias path's accessor to the accessor under the first key.
            Assert.Equal("Phoenix.G.Machine.Axes[0].LowerLimit", Phoenix.GetAccessor("#Ch0.Axes[0].LowerLimit").RefAccessorList.Single().PhoenixPath);
        }

        [Fact]
        public void AccessorParsesLimitsRangesAndLuaChecks()
        {
            Boot();
            G.AddObject("Machine", new Machine { Speed = 100 });

            var feed = Phoenix.GetAccessor("Phoenix.G.Machine.Feed");
            // ParseParameter fills ParameterInfo from the Param and Attr attributes, so it runs
            // before the info is read.
            feed.ParseParameter();
            var info = feed.ParameterInfo;
            Assert.Equal(ParameterInfo.CType.Limit, info.CheckType);
            Assert.Equal("0", info.LE);
            Assert.Null(info.GE);
            Assert.Equal(new[] { "Operator", "OT" }, info.Tags);
            Assert.Equal("mm/min", info.Unit);
            Assert.Equal("Feed rate", info.Name);
            string msg;
            Assert.True(info.CheckInput(0, out msg));
            Assert.True(info.CheckInput(99.9, out msg));
            Assert.False(info.CheckInput(100, out msg));
            Assert.False(info.CheckInput(-0.1, out msg));

            var head = G.GetAccessor("Machine.Head");
            head.ParseParameter();
            Assert.Equal(ParameterInfo.CType.Range, head.ParameterInfo.CheckType);
            Assert.True(head.ParameterInfo.CheckInput(1, out msg));
            Assert.False(head.ParameterInfo.CheckInput(2, out msg));

            var small = G.GetAccessor("Machine.Small");
            small.ParseParameter();
            Assert.Equal(ParameterInfo.CType.Other, small.ParameterInfo.CheckType);
            Assert.True(small.ParameterInfo.CheckInput(3, out msg));
            Assert.False(small.ParameterInfo.CheckInput(20, out msg));
            Assert.Equal("too big", msg);
            // IsSimpleType is true for an int member and false for an array.
            Assert.True(G.GetAccessor("Machine.Speed").IsSimpleType);
            Assert.False(G.GetAccessor("Machine.Axes").IsSimpleType);
        }

        [Fact]
        public void AccessorSaveKeepsParamsInTheActiveLayerOverTheDefaultOne()
        {
            string dir = Boot();
            // Config/Default/Pmts is the default layer; its Machine.xml sets Feed to 5 and Head to
            // 1.
            string defaults = Path.Combine(dir, "Config", "Default", "Pmts");
            Directory.CreateDirectory(defaults);
            File.WriteAllText(Path.Combine(defaults, "Machine.xml"),
                "<Params Name=\"Machine\"><Param Name=\"Feed\">5</Param><Param Name=\"Head\">1</Param></Params>");
            var m = new Machine();
            m.Load = true;
            Assert.Equal(5, m.Feed);
            G.AddObject("Machine", m);

            var feed = Phoenix.GetAccessor("#Machine.Feed");
            feed.ParameterInfo.Value = 12.5;
            // The saved Feed comes back as 12.5 on a fresh load, while Head still reads 1 from the
            // default file.
            feed.ParameterInfo.Save();

            var loaded = new Machine();
            loaded.Load = true;
            Assert.Equal(12.5, loaded.Feed);
            Assert.Equal(1, loaded.Head);
            // The parameter's Param group is kept under Items["Group"].
            Assert.Equal("Control", DataManager.ParameterManager.ParameterItems["Phoenix.G.Machine.Feed"].Items["Group"]);

            string package = Path.Combine(dir, "backup.userpkg");
            // Backup writes a zip package: it starts with the PK signature and names Machine.xml
            // among its entries.
            DataManager.Backup(package);
            string zip = Encoding.ASCII.GetString(File.ReadAllBytes(package));
            Assert.StartsWith("PK", zip);
            Assert.Contains("Machine.xml", zip);
        }

        [Fact]
        public void AccessorsAreKeptByPathButNotBelowNoCacheMembers()
        {
            Boot();
            var holder = new Holder { Current = new Axis { LowerLimit = 1 } };
            G.AddObject("Holder", holder);
            G.AddObject("Machine", new Machine());

            Assert.Equal(1.0, Phoenix.GetObject("#Holder.Current.LowerLimit"));
            holder.Current = new Axis { LowerLimit = 2 };
            Assert.Equal(2.0, Phoenix.GetObject("#Holder.Current.LowerLimit"));

            // The accessor type follows the last path step: the bare key, a property, an array
            // element, or a list element reached by its indexer.
            Assert.IsType<TopAccessor>(Phoenix.GetAccessor("#Machine"));
            Assert.IsType<PropertyAccessor>(Phoenix.GetAccessor("#Machine.Speed"));
            Assert.IsType<ArrayAccessor>(Phoenix.GetAccessor("#Machine.Axes[1]"));
            Assert.IsType<IndexAccessor>(Phoenix.GetAccessor("#Machine.Modes[0]"));
            // G's private static objectCache is read directly to see which paths were kept.
            var cache = (IEnumerable<KeyValuePair<string, MemberAccessor>>)typeof(G).GetField("objectCache", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).GetValue(null);
            Assert.Contains(cache, c => c.Key == "Phoenix.G.Machine.Speed");
            // GetAccessor cached the path for Speed above, but the path below the NoCache Current
            // is absent.
            Assert.DoesNotContain(cache, c => c.Key == "Phoenix.G.Holder.Current.LowerLimit");
        }

        [Fact]
        public void UnitServiceConvertsLengthUnitsOnlyUnderImperial()
        {
            // With UnitSystem 0, values pass through unchanged.
            Assert.Equal(25.4, UnitService.MetricToSLU(25.4, "mm"));
            UnitService.UnitSystem = 1;
            try
            {
                // Under UnitSystem 1, 25.4 mm becomes 1, mm/min becomes inch/min, and 3.048 m/min
                // becomes 10 (3.048 / 0.3048).
                Assert.Equal(1, UnitService.MetricToSLU(25.4, "mm"), 9);
                Assert.Equal(25.4, UnitService.MetricFromSLU(1, "mm/min"), 9);
                Assert.Equal(10, UnitService.MetricToSLU(3.048, "m/min"), 9);
                Assert.Equal("inch/min", UnitService.MetricToSLU_Unit("mm/min"));
                // Time units are left alone, and NeedToSLU is false for them.
                Assert.Equal(5, UnitService.MetricToSLU(5, "s"));
                Assert.False(UnitService.NeedToSLU("ms"));
                // Length figures inside a message are rewritten, so 0~254mm becomes 0~10inch,
                // while "3 times" is untouched.
                Assert.Equal("range 0~10inch, 3 times", UnitService.MetricToSLU_Msg("range 0~254mm, 3 times"));
            }
            finally
            {
                UnitService.UnitSystem = 0;
            }
        }

        [Fact]
        public void MajorTimerTicksAndSendMajorRunsTheWork()
        {
            var timer = Runtime.Instance.Application.MajorTimer;
            var ticked = new ManualResetEventSlim();
            EventHandler handler = (s, e) => ticked.Set();
            timer.Tick += handler;
            timer.Start();
            try
            {
                Assert.True(ticked.Wait(5000));
            }
            finally
            {
                timer.Stop();
                // The timer is stopped and the handler removed in finally, so later tests see no
                // stray ticks.
                timer.Tick -= handler;
            }
            int done = 0;
            // SendMajor passes 3 as the state, and the work has run by the time it returns, since
            // done already holds 3.
            Runtime.Instance.Application.SendMajor(s => done = (int)s, 3);
            Assert.Equal(3, done);
        }
    }
}
