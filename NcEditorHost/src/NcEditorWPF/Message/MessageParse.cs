/*
 * Converts messages exchanged as Lua source text to and from the message objects. An outgoing
 * command is wrapped in a PRequest and serialized. An incoming answer or notification is run as a
 * Lua chunk in one shared CLua state. Its global answer or notify table is then checked for header
 * and verify, and its content is read. ParseContent passes the param subtable to the PParam chosen
 * for it, which reads it through LuaDeserializer and the list and string helpers here. Each parse
 * saves the Lua stack height in StackTop and restores it on both success and failure.
 */
using LuaNet;
using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace NcEditorWPF.Message
{
    public static class MessageParse
    {
        /// <summary>
        /// Returns null for a null command; otherwise the command is wrapped with a fresh header
        /// stamped with the current time and an empty verify.
        /// </summary>
        public static string GetCmdMsgRequest(PCommand cmd)
        {
            if (cmd == null)
            {
                return null;
            }
            var request = new PRequest();
            request.Command = cmd;
            var serializer = new LuaSerializer(typeof(NcEditorWPF.Message.PRequest));
            return serializer.Serializer(request);
        }

        /// <summary>
        /// The single Lua state created here, together with StackTop, serves every parse and helper
        /// call in the process.
        /// </summary>
        static MessageParse()
        {
            Lua = new LuaNet.CLua();
            StackTop = 0;
            MaxBufferSize = 1024;
        }

        public static LuaNet.CLua Lua { get; private set; }
        public static int StackTop { get; private set; }
        /// <summary>
        /// Passed as the buffer size to every string read, including err_msg, notify_event and each
        /// string array element.
        /// </summary>
        public static int MaxBufferSize { get; private set; }

        /// <summary>
        /// The content must be a Lua chunk that defines a global named answer; the method fails
        /// without touching the stack when answer is null or the chunk fails to run.
        /// </summary>
        public static bool ParseAnswer(PAnswer answer, string content)
        {
            if (answer == null
                || !DoString(content))
            {
                return false;
            }

            // The height is recorded before the global is pushed, so LuaSetTop below pops the
            // answer table and anything else the parsers left on the stack.
            StackTop = LuaNet.CLuaDLL.LuaGetTop(Lua.LuaState);
            LuaNet.CLuaDLL.GetGlobal(Lua.LuaState, "answer");

            //answer {header, content, verify}
            if(!ParseHeader(answer.Header)
                || !ParseVerify(answer.Verify)
                || !ParseContent(answer.Content))
            {
                // The first failing part, checked in the order header, verify, content, ends the
                // parse with the stack restored.
                LuaNet.CLuaDLL.LuaSetTop(Lua.LuaState, StackTop);
                return false;
            }

            LuaNet.CLuaDLL.LuaSetTop(Lua.LuaState, StackTop);
            return true;
        }

        /// <summary>
        /// Runs the same sequence as ParseAnswer for a global named notify, except that content
        /// picks its param object by the notify_event name.
        /// </summary>
        public static bool ParseNotify(PNotify notify, string content)
        {
            if (notify == null
                || !DoString(content))
            {
                return false;
            }

            StackTop = LuaNet.CLuaDLL.LuaGetTop(Lua.LuaState);
            LuaNet.CLuaDLL.GetGlobal(Lua.LuaState, "notify");

            if (!ParseHeader(notify.Header)
                || !ParseVerify(notify.Verify)
                || !ParseContent(notify.Content, true))
            {
                LuaNet.CLuaDLL.LuaSetTop(Lua.LuaState, StackTop);
                return false;
            }

            LuaNet.CLuaDLL.LuaSetTop(Lua.LuaState, StackTop);
            return true;
        }

        /// <summary>
        /// Leaves value unchanged and returns false when the field can't be read or the read
        /// throws.
        /// </summary>
        public static bool ParseLuaString(CLua lua, string name, ref string value)
        {
            if (lua == null)
            {
                return false;
            }
            try
            {
                string val = "";
                if (!lua.Read(ref val, MessageParse.MaxBufferSize, name))
                {
                    return false;
                }
                value = val;
                return true;
            }
            catch (Exception e)
            {
                return false;
            }

        }

        /// <summary>
        /// Appends to array without clearing it, reading indexes 0, 1, 2 and so on until a read
        /// fails; an existing but empty table returns true with nothing added. A missing table
        /// still gets a Leave to match the failed Enter.
        /// </summary>
        public static bool ParseLuaIntArray(CLua lua, string name, List<int> array)
        {
            if (lua == null || array == null)
            {
                return false;
            }
            if (!lua.Enter(name))
            {
                lua.Leave();
                return false;
            }
            int index = 0;
            int val = 0;
            while (lua.Read(ref val, index))
            {
                ++index;
                array.Add(val);
            }
            lua.Leave();
            return true;
        }

        public static bool ParseLuaStrArray(CLua lua, string name, List<string> array)
        {
            if (lua == null || array == null)
            {
                return false;
            }
            if (!lua.Enter(name))
            {
                lua.Leave();
                return false;
            }
            try
            {
                int index = 0;
                string val = "";
                // val is cleared after each element, so every read starts from an empty string.
                while (lua.Read(ref val, MessageParse.MaxBufferSize, index))
                {
                    ++index;
                    array.Add(val);
                    val = "";
                }
                lua.Leave();
                return true;
            }
            catch (Exception e)
            {
                lua.Leave();
                return false;
            }
        }

        /// <summary>
        /// A non-zero result from running the chunk counts as failure and is traced.
        /// </summary>
        private static bool DoString(string content)
        {
            if (LuaNet.CLuaDLL.DoString(Lua.LuaState, content) != 0)
            {
                Trace.WriteLine("Parse: Do Lua String Error!");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Succeeds when a header table can be entered under the current table; none of its fields
        /// are copied into header.
        /// </summary>
        private static bool ParseHeader(PHeader header)
        {
            if (!Lua.Enter("header"))
            {
                Lua.Leave();
                Trace.WriteLine("Parse header Error!");
                return false;
            }
            Lua.Leave();
            return true;
        }

        /// <summary>
        /// Like ParseHeader, this only checks that a verify table can be entered.
        /// </summary>
        private static bool ParseVerify(PVerify verify)
        {
            if (!Lua.Enter("verify"))
            {
                Lua.Leave();
                Trace.WriteLine("Parse verify Error!");
                return false;
            }
            Lua.Leave();
            return true;
        }

        /// <summary>
        /// Requires err_code, err_msg and notify_event in the content table and copies each into
        /// content as it is read, so a later failure can leave earlier fields set.
        /// </summary>
        private static bool ParseContent(PContent content, bool notify = false)
        {
            if (!Lua.Enter("content"))
            {
                Lua.Leave();
                Trace.WriteLine("Parse content Error!");
                return false;
            }

            int errorcod = 0;
            if (!Lua.Read(ref errorcod, "err_code"))
            {
                Lua.Leave();
                Trace.WriteLine("Parse content err_code Error!");
                return false;
            }
            content.ErrCode = errorcod;

            string errorMsg = "";
            if (!MessageParse.ParseLuaString(Lua, "err_msg", ref errorMsg))
            {
                Lua.Leave();
                Trace.WriteLine("Parse content err_msg Error!");
                return false;
            }
            content.ErrMsg = errorMsg;

            errorMsg = "";
            if (!MessageParse.ParseLuaString(Lua, "notify_event", ref errorMsg))
            {
                Lua.Leave();
                Trace.WriteLine("Parse content notify_event Error!");
                return false;
            }
            content.NotifyEventName = errorMsg;

            // For notifications, the PParam registered for the event replaces the one on content.
            // The registered instance itself is filled, so the same object receives each
            // notification of that name. An unknown event keeps the param already on content.
            if (notify && NotifyMessage.NotifyParams.ContainsKey(content.NotifyEventName))
            {
                content.Param = NotifyMessage.NotifyParams[content.NotifyEventName];
            }

            // ParseParam enters the param subtable itself; a plain PParam with no attributed
            // properties reads nothing and succeeds.
            if (content.Param != null
                && !content.Param.ParseParam(Lua))
            {
                Lua.Leave();
                Trace.WriteLine("Parse content param Error!");
                return false;
            }

            Lua.Leave();

            return true;
        }
    }
}
