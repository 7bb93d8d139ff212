/*
 * Tests LuaNet.NLua, imported as Engine, through the calls other modules make. These are boot
 * statements with settings read by dotted or bracket path, enumeration of nested tables, functions
 * called by path or by object, .NET methods registered for Lua to call, errors thrown without
 * harming the engine's state, and counts of Lua references held from .NET.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xunit;
using Engine = LuaNet.NLua;

namespace Bravevia.Tests.LuaNet
{
    public class NLuaTests
    {
        [Fact]
        public void NcConfigBootScriptsRunAndSettingsReadBackByPath()
        {
            // The statements 007's Phoenix constructor runs, then a setting script.
            using (var lua = new Engine())
            {
                lua.DoString("Phoenix={}");
                lua.DoString("__G={}");
                lua.DoString("__Setting={}");
                lua.DoString("Phoenix.G=__G");
                lua.DoString("Phoenix.G.Setting=__Setting");
                lua.DoString("function Load_Assembly(aby) end");
                // Any later script that calls luanet.import_type gets the empty Load_Assembly
                // back.
                lua.DoString("luanet.import_type = function() return Load_Assembly end");
                lua.DoString("Phoenix.G.Setting.UnitType = 2 Phoenix.G.Setting.Name = 'M1'");

                Dictionary<object, object> setting = lua.GetTableItemsByPath("__Setting");
                // Lua numbers come back as double, so 2 reads as 2.0.
                Assert.Equal(2.0, setting["UnitType"]);
                Assert.Equal("M1", lua["Phoenix.G.Setting.Name"]);
                // A missing path gives null rather than an exception.
                Assert.Null(lua.GetTableItemsByPath("__Cache"));
                Assert.Null(lua["Phoenix.Missing.Name"]);
            }
        }

        [Fact]
        public void NestedTablesReadBackByPathAsTheDistributeMapIsRead()
        {
            using (var lua = new Engine())
            {
                lua.DoString("Worker = { Redist = { [0] = {1, 2}, [3] = {4} } }");

                // 061 Distribute.Initialize: keys and values arrive as double.
                var map = new Dictionary<int, List<int>>();
                foreach (var ax in lua.GetTableItemsByPath("Worker.Redist"))
                {
                    // Each value is itself a table, enumerated with GetTableItems; keys and items
                    // are cast from double to int, so key 3 maps to { 4 }.
                    map[(int)(double)ax.Key] = lua.GetTableItems(ax.Value).Values.Select(o => (int)(double)o).ToList();
                }
                Assert.Equal(new[] { 1, 2 }, map[0]);
                Assert.Equal(new[] { 4 }, map[3]);

                // 079 reads by bracket path.
                lua.DoString("LayerParams = { [7] = { Remark = 'r', TechnicRemarks = { 'a' } } }");
                Assert.Equal("r", lua.GetTableItemsByPath("LayerParams[7]")["Remark"]);
                // Array items are keyed from 1, and the key is the double 1.0.
                Assert.Equal("a", lua.GetTableItemsByPath("LayerParams[7].TechnicRemarks")[1.0]);
                Assert.True(Engine.IsLuaTable(lua["LayerParams[7]"]));
            }
        }

        [Fact]
        public void FunctionsAreCalledByPathAndByObjectWithTheirResults()
        {
            using (var lua = new Engine())
            {
                lua.DoString("Host = {} function Host.Check(v, prev, i) return v > prev, i end");

                object check = lua.GetFunction("Host.Check");
                Assert.True(Engine.IsLuaFunction(check));
                // CallFunction returns all results as an object array: 5 > 3 gives a bool true,
                // and i comes back as the double 2.0.
                object[] r = lua.CallFunction(check, 5, 3, 2);
                Assert.True((bool)r[0]);
                Assert.Equal(2.0, r[1]);
                Assert.False((bool)lua.CallFunction("Host.Check", 1, 3, 0)[0]);
                // Asking for a missing function gives null, not an exception.
                Assert.Null(lua.GetFunction("Host.Missing"));
            }
        }

        /// <summary>
        /// An instance field, because Print is registered with this test instance as its target.
        /// </summary>
        private string printed;

        private void Print(object v)
        {
            // 011's console: a table with __p prints its path.
            printed = Engine.IsLuaTable(v) ? "path " + lua.FindTable(v, "__p") : v.ToString();
        }

        /// <summary>
        /// Assigned by the using statement in RegisteredMethodsAreCalledBackFromLua, since Print
        /// reads it during the callback.
        /// </summary>
        private Engine lua;

        /// <summary>
        /// Public and static, so GetMethod("Twice") finds it without binding flags, and it is
        /// registered with a null target.
        /// </summary>
        public static double Twice(double v)
        {
            return v * 2;
        }

        [Fact]
        public void RegisteredMethodsAreCalledBackFromLua()
        {
            using (lua = new Engine())
            {
                lua.RegisterFunction("print", this, GetType().GetMethod("Print", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance));
                // Makes sure the NcEditor table exists before Twice is registered under that
                // dotted name.
                lua.DoString("if NcEditor==nil then NcEditor = {} end");
                lua.RegisterFunction("NcEditor.Twice", null, GetType().GetMethod("Twice"));

                lua.DoString("print({__p = 'Phoenix.G'})");
                Assert.Equal("path Phoenix.G", printed);
                // 3.5 doubled gives 7.0, returned to .NET as a double.
                Assert.Equal(7.0, lua.DoString("return NcEditor.Twice(3.5)")[0]);
            }
        }

        [Fact]
        public void ScriptErrorsAreThrownAndTheEngineGoesOn()
        {
            using (var lua = new Engine())
            {
                lua.DoString("x = 1");
                Assert.ThrowsAny<Exception>(() => lua.DoString("x = = 2"));
                Assert.ThrowsAny<Exception>(() => lua.DoString("error('stop')"));
                Assert.ThrowsAny<Exception>(() => lua.CallFunction("NotThere"));
                Assert.ThrowsAny<Exception>(() => lua.DoFile("/no/such/Setting.lua"));
                // After the four failures the global still reads 1.0, so the engine's state
                // survived each exception.
                Assert.Equal(1.0, lua["x"]);
            }
        }

        [Fact]
        public void ReferencesHeldByDotNetAreCountedAndReleasedAfterCollection()
        {
            using (var lua = new Engine())
            {
                lua.DoString("t = {} f = function() end");
                long tables = lua.TableRefCount;
                object held = lua["t"];
                // Holding t through the indexer adds one table reference.
                Assert.Equal(tables + 1, lua.TableRefCount);

                // The 100 function references are made in a separate, non-inlined frame, so none
                // stays reachable here when GC.Collect runs.
                MakeAndDropFunctionRef(lua);
                GC.Collect();
                GC.WaitForPendingFinalizers();
                // Finalizers queue the dropped references; Tick drains the queue, after which
                // RefCount equals TotalRefCount.
                Assert.True(lua.RefQueueLength > 0);
                Assert.True(lua.FuncRefCount > 0);
                lua.Tick();
                Assert.Equal(0, lua.RefQueueLength);
                Assert.Equal(lua.TotalRefCount, lua.RefCount);
                // Keeps held reachable until here, so its table reference is not released during
                // the checks above.
                GC.KeepAlive(held);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void MakeAndDropFunctionRef(Engine lua)
        {
            for (int i = 0; i < 100; i++)
            {
                Assert.NotNull(lua["f"]);
            }
        }
    }
}
