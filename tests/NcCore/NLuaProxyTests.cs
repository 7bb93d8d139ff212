/*
 * NcCore's internal NLua proxy is built by reflection around a new engine. It is tested through
 * the INLua interface for table reads by path and for recovery after a script error.
 */
using System;
using System.Collections.Generic;
using Bravevia.Phoenix.NcCore;
using Xunit;

namespace Bravevia.Tests.NcCore
{
    public class NLuaProxyTests
    {
        // NcCore hands its callers the NLua engine behind the INLua facade; the proxy is internal.
        static INLua Proxy()
        {
            var type = typeof(INLua).Assembly.GetType("Bravevia.Phoenix.NcCore.NLuaProxy");
            return (INLua)Activator.CreateInstance(type, new global::LuaNet.NLua());
        }

        [Fact]
        public void ScriptRunsAndNestedTableIsReadByPath()
        {
            var lua = Proxy();
            lua.DoString("Dist = { Map = { [0] = 2, [1] = -1 } }");
            Dictionary<object, object> map = lua.GetTableItemsByPath("Dist.Map");
            // Lua numbers come back as doubles, so keys and values are 0.0, 2.0 and so on.
            Assert.Equal(2.0, map[0.0]);
            Assert.Equal(-1.0, map[1.0]);
            Assert.Null(lua.GetTableItemsByPath("Dist.None"));
            lua.Dispose();
        }

        [Fact]
        public void LuaErrorSurfacesAndTheEngineGoesOn()
        {
            var lua = Proxy();
            Assert.ThrowsAny<Exception>(() => lua.DoString("x = = 1"));
            // After the syntax error, the same engine still runs scripts.
            lua.DoString("x = 3");
            Assert.Equal(3.0, lua["x"]);
            lua.Dispose();
        }
    }
}
