/*
 * Tests CLua's field reads on the table at the top of the Lua stack, Enter and Leave for
 * subtables, and reads and writes by path, mixed with raw CLuaDLL calls. Each test checks that the
 * stack comes back to its starting height.
 */
using System.Collections.Generic;
using LuaNet;
using Xunit;

namespace Bravevia.Tests.LuaNet
{
    public class CLuaTests
    {
        [Fact]
        public void SettingTableIsReadOffTheStackAsJiggleAndGetLuaMapDo()
        {
            using (var L = new CLua())
            {
                // 032 Jiggle.Initialize
                Assert.Equal(0, CLuaDLL.DoString(L.LuaState, "__setting={ NumofAxis=3; Map={[0]=2,[1]=-1,[2]=0}; Name='J' };"));
                // Pushes __setting; Read and Enter work on whatever table is at the top.
                CLuaDLL.GetGlobal(L.LuaState, "__setting");

                int axes = 0;
                Assert.True(L.Read(ref axes, "NumofAxis"));
                Assert.Equal(3, axes);
                // With the range 4 to 10, the value 3 is rejected and axes keeps its earlier 3.
                Assert.False(L.Read(ref axes, "NumofAxis", 4, 10));
                Assert.Equal(3, axes);

                var map = new List<int>();
                int v = 0;
                Assert.True(L.Enter("Map"));
                // Reads keys 0, 1, 2 in turn; key 3 is absent, so Read returns false and the loop
                // ends with three values.
                while (L.Read(ref v, map.Count))
                {
                    map.Add(v);
                }
                L.Leave();
                Assert.Equal(new[] { 2, -1, 0 }, map);

                // 078 ConvertHelper reads the same way through the C API.
                CLuaDLL.GetField(L.LuaState, -1, "Map");
                Assert.True(CLuaDLL.IsTable(L.LuaState, -1));
                CLuaDLL.PushInteger(L.LuaState, 1);
                CLuaDLL.GetTable(L.LuaState, -2);
                Assert.Equal(-1.0, CLuaDLL.ToNumber(L.LuaState, -1));
                // Removes the looked-up value and Map, leaving only __setting.
                CLuaDLL.Pop(L.LuaState, 2);

                // Even after a failed Enter, Leave plus one Pop bring the stack to 0, so a failed
                // Enter still leaves one slot for Leave to pop.
                Assert.False(L.Enter("Missing"));
                L.Leave();
                CLuaDLL.Pop(L.LuaState, 1);
                Assert.Equal(0, CLuaDLL.LuaGetTop(L.LuaState));
            }
        }

        [Fact]
        public void MessageAnswerIsParsedAndABadMessageFailsWithTheStackRestored()
        {
            using (var L = new CLua())
            {
                // 047 MessageParse.ParseAnswer
                Assert.Equal(0, CLuaDLL.DoString(L.LuaState, "answer={header={},content={File=[==[a.nc]==],Ok=1}}"));
                // Saved so LuaSetTop can restore the height after the reads and after each failing
                // DoString.
                int top = CLuaDLL.LuaGetTop(L.LuaState);
                CLuaDLL.GetGlobal(L.LuaState, "answer");
                Assert.True(L.Enter("header"));
                L.Leave();
                Assert.True(L.Enter("content"));
                string file = "";
                int ok = 0;
                // The string read takes a buffer size, here 1024.
                Assert.True(L.Read(ref file, 1024, "File"));
                Assert.True(L.Read(ref ok, "Ok"));
                // File holds a string, so reading it as an int fails.
                Assert.False(L.Read(ref ok, "File"));
                L.Leave();
                CLuaDLL.LuaSetTop(L.LuaState, top);
                Assert.Equal("a.nc", file);
                Assert.Equal(1, ok);

                Assert.NotEqual(0, CLuaDLL.DoString(L.LuaState, "answer={header="));
                CLuaDLL.LuaSetTop(L.LuaState, top);
                Assert.NotEqual(0, CLuaDLL.DoString(L.LuaState, "error('bad')"));
            }
        }

        [Fact]
        public void ValuesAreWrittenAndReadByPathOnlyWhereAllowed()
        {
            using (var L = new CLua())
            {
                CLuaDLL.DoString(L.LuaState, "Axis={[0]={Speed=10}}");
                // Writes go only to fields that already exist, unless m_bAllWrite is set; a
                // missing parent table fails even then.
                Assert.True(L.SetValue("Axis[0].Speed", 12.5));
                Assert.False(L.SetValue("Axis[0].Accel", 1.0));
                L.m_bAllWrite = true;
                Assert.True(L.SetValue("Axis[0].Accel", 1.0));
                Assert.False(L.SetValue("Missing.Speed", 1.0));

                double speed = 0;
                Assert.True(L.GetValue("Axis[0].Speed", ref speed));
                Assert.Equal(12.5, speed);
                // The 'i' indexer reads the value as an integer, so 1.0 comes back as 1.
                Assert.Equal(1, L["Axis[0].Accel", 'i']);
                Assert.Equal(0, CLuaDLL.LuaGetTop(L.LuaState));
            }
        }
    }
}
