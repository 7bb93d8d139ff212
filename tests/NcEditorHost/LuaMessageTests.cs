/*
 * Tests the Lua text that the NC editor host sends and reads back. A command request becomes a
 * `request={...}` table. An answer that LuaSerializer writes from a param class with LuaValue
 * attributes is parsed by MessageParse.ParseAnswer into a class with matching DeserializeLua
 * attributes. The Out and In classes share field keys, so the round trip can be compared value by
 * value. An answer missing a required field, even inside one element of a nested list, must make
 * ParseAnswer return false.
 */
using System.Collections.Generic;
using NcEditorWPF.Message;
using Xunit;

namespace Bravevia.Tests.NcEditorHost
{
    public class LuaMessageTests
    {
        // What the host sends: a parameter table as the serializer writes it.
        public class ViewFactorOut : PParam
        {
            [LuaValue("factor")] public float Factor { get; set; }
            [LuaValue("count")] public int Count { get; set; }
            /// <summary>
            /// String fields go out inside `[==[ ]==]` long brackets, as the expected text in
            /// CommandRequestIsLuaText shows, so the value itself may contain `]]`.
            /// </summary>
            [LuaStringValue("name")] public string Name { get; set; }
        }

        // What the host reads back from an answer with the same fields.
        public class ViewFactorIn : PParam
        {
            [DeserializeLuaValue("factor")] public float Factor { get; set; }
            [DeserializeLuaValue("count")] public int Count { get; set; }
            [DeserializeLuaStringValue("name")] public string Name { get; set; }
        }

        // An answer param with a nested table and a list of tables of the same fields.
        public class ViewsIn : PParam
        {
            [DeserializeLuaTable("main")] public ViewFactorIn Main { get; set; } = new ViewFactorIn();
            [DeserializeLuaTableArray("others")] public List<ViewFactorIn> Others { get; set; } = new List<ViewFactorIn>();
        }

        [Fact]
        public void CommandRequestIsLuaText()
        {
            // The part before the dot becomes the command group and the rest its name.
            string text = MessageParse.GetCmdMsgRequest(new PCommand("View.SetViewFactor"));

            // Only the prefix and suffix are compared, because the time value between them is not
            // fixed.
            Assert.StartsWith("request={header={guid=[==[FFFF-FFFF-FFFF-FFFF]==],time=[==[", text);
            Assert.EndsWith("]==],},command={group=[==[View]==],name=[==[SetViewFactor]==],},verify={},}", text);
        }

        [Fact]
        public void AnswerTextIsReadBackIntoItsParam()
        {
            var answer = new PAnswer();
            answer.Content.NotifyEventName = "SetViewFactor";
            answer.Content.ErrMsg = "";
            answer.Content.ErrCode = 2;
            // The name holds `]]` to check that it survives the level-2 long brackets the
            // serializer writes.
            answer.Content.Param = new ViewFactorOut { Factor = 1.5f, Count = 3, Name = "zoom ]] x" };
            string text = new LuaSerializer(typeof(PAnswer)).Serializer(answer);

            var read = new PAnswer();
            var param = new ViewFactorIn();
            read.Content.Param = param;
            // ParseAnswer fills the object already set as Content.Param, so the class chosen
            // before the call decides which keys are read.
            Assert.True(MessageParse.ParseAnswer(read, text));

            Assert.Equal(2, read.Content.ErrCode);
            Assert.Equal("SetViewFactor", read.Content.NotifyEventName);
            Assert.Equal(1.5f, param.Factor);
            Assert.Equal(3, param.Count);
            Assert.Equal("zoom ]] x", param.Name);
        }

        [Fact]
        public void AnswerWithoutItsRequiredFieldsIsRejected()
        {
            var read = new PAnswer();
            read.Content.Param = new ViewFactorIn();

            // The first answer has no notify_event or param; the second has both, but its param
            // lacks factor and name.
            Assert.False(MessageParse.ParseAnswer(read, "answer={header={},verify={},content={err_code=0,err_msg=[==[]==],},}"));
            Assert.False(MessageParse.ParseAnswer(read, "answer={header={},verify={},content={err_code=0,err_msg=[==[]==],notify_event=[==[a]==],param={count=1},},}"));
        }

        [Fact]
        public void NestedTablesAreReadIntoTheirOwnObjects()
        {
            // The head leaves the others, param, content and answer tables open, so each case can
            // append its own elements and closing braces.
            const string head = "answer={header={},verify={},content={err_code=0,err_msg=[==[]==],notify_event=[==[a]==],"
                + "param={main={factor=2,count=1,name=[==[m]==],},others={[0]={factor=3,count=2,name=[==[o]==],},";
            var read = new PAnswer();
            var param = new ViewsIn();
            read.Content.Param = param;
            // With only element [0] present, Others holds exactly one item.
            Assert.True(MessageParse.ParseAnswer(read, head + "},},},}"));
            Assert.Equal(2f, param.Main.Factor);
            Assert.Equal("o", Assert.Single(param.Others).Name);

            // An element without its count fails the answer instead of cutting the list there.
            read.Content.Param = new ViewsIn();
            // Element [1] has factor and name but no count.
            Assert.False(MessageParse.ParseAnswer(read, head + "[1]={factor=4,name=[==[p]==],},},},},}"));
        }
    }
}
