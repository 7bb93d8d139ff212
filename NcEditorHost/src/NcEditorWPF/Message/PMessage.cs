/*
 * Defines the message objects exchanged as Lua tables. A request holds header, command and verify,
 * while an answer or notify holds header, content and verify. Attributes name the Lua table or
 * field that each class and property maps to. PParam.ParseParam fills parameter objects by handing
 * its subtable to LuaDeserializer. CommandType lists the known commands, each tagged with a group
 * that PCommand copies when built from an enum value.
 */
using System;
using System.Reflection;

namespace NcEditorWPF.Message
{
    public enum CommandType
    {
        [Group("Test")]
        RequestTest,

        [Group("Nest")]
        SetNestPreviewInfo,

        [Group("Nest")]
        GetPartInfo,

        [Group("Nest")]
        GetResultInfo,

        [Group("Nest")]
        ImportStandardPart,

        [Group("Nest")]
        EditPartInfo,

        [Group("Nest")]
        EditResultInfo,

        [Group("Nest")]
        RemoveResult,

        [Group("Nest")]
        ExportResult,

        [Group("Nest")]
        SetSelectedParts,

        [Group("Nest")]
        GetAdobeInfo,

        [Group("Nest")]
        RemoveAdobe,

        [Group("Nest")]
        AddAdobe,

        //视图相关

        [Group("View")]
        SetViewFactor,

        [Group("Edit")]
        EditViewInfo
    }

    [LuaTable("header")]
    public class PHeader
    {
        public PHeader() 
        { 
            // Time is the current time as a Windows file time, written as a decimal string.
            this.Guid = "FFFF-FFFF-FFFF-FFFF";
            this.Time = DateTime.Now.ToFileTime().ToString();
        }
        /// <summary>
        /// A null guid falls back to the same placeholder as the parameterless constructor.
        /// </summary>
        public PHeader(string guid)
        {
            if (guid != null)
            {
                this.Guid = guid;
            }
            else
            {
                this.Guid = "FFFF-FFFF-FFFF-FFFF";
            }

            this.Time = DateTime.Now.ToFileTime().ToString();
        }

        [LuaStringValueAttribute("guid")]
        public string Guid { get; set; }
        [LuaStringValueAttribute("time")]
        public string Time { get; set; }
    }

    [LuaTable("param")]
    public class PParam
    {
        public PParam() { }
        /// <summary>
        /// Enters the param subtable under the current table and fills this object's attributed
        /// properties from it; a missing param table leaves the object unchanged and still
        /// succeeds. Subclasses add attributed properties or override this to read the table
        /// another way.
        /// </summary>
        public virtual bool ParseParam(LuaNet.CLua lua)
        {
            if (lua.Enter("param"))
            {
                var serializer = new LuaDeserializer(lua, this);
                if (!serializer.Deserialize())
                {
                    lua.Leave();
                    return false;
                }
            }
            lua.Leave();
            return true;
        }
    }

    [LuaTable("command")]
    public class PCommand
    {
        public PCommand()
        {
            this.Param = new PParam();
        }
        /// <summary>
        /// Walks the enum until it reaches cmd, setting Name to each value on the way so that it
        /// ends as cmd's name. Group comes from cmd's GroupAttribute, so GetPartInfo gives group
        /// Nest and name GetPartInfo. A value outside the enum leaves Name as the last member and
        /// Group unset; only the parameterless constructor creates a Param.
        /// </summary>
        public PCommand(CommandType cmd)
        {
            var values = Enum.GetValues(typeof(CommandType));
            foreach (CommandType val in values)
            {
                this.Name = val.ToString();
                if (val == cmd)
                {//找到了
                    Type enumType = val.GetType();
                    var fieldinfo = enumType.GetField(val.ToString());
                    var attrs = fieldinfo.GetCustomAttributes(typeof(GroupAttribute), true);
                    if (attrs != null && attrs.Length > 0)
                    {
                        GroupAttribute groupAttribute = attrs[0] as GroupAttribute;
                        this.Group = groupAttribute.Group;
                    }
                    break;//break只会跳出Foreach最近的一个循环
                }
            }
        }

        public PCommand(string group, string name)
        {
            this.Group = group;
            this.Name = name;
        }

        /// <summary>
        /// Splits on dots: exactly one dot gives group and name, as Nest.AddAdobe does, while any
        /// other form keeps the whole string as Name with no group. A null cmd throws on Split.
        /// </summary>
        public PCommand(string cmd)
        {
            var names = cmd.Split('.');
            this.Name = cmd;
            if (names.Length == 2)
            {
                this.Group = names[0];
                this.Name = names[1];
            }
        }

        [LuaStringValueAttribute("group")]
        public string Group { get; set; }
        [LuaStringValueAttribute("name")]
        public string Name { get; set; }
        [LuaTable("param")]
        public PParam Param { get; set; }
    }

    //一些工艺参数
    [LuaTable("command")]
    public class PCustomCommand : PCommand
    {
        public PCustomCommand() { }
        public PCustomCommand(string cmd) : base(cmd)
        { }

        /// <summary>
        /// Hides the base Param with a string mapped as a plain Lua value under the same param key.
        /// </summary>
        [LuaValue("param")]
        public string Param { get; set; }
    }

    [LuaTable("content")]
    public class PContent
    {
        /// <summary>
        /// Starts with an empty PParam, so content whose param is not replaced still reads the
        /// param table and finds nothing to fill.
        /// </summary>
        public PContent()
        {
            this.Param = new PParam();
        }
        [LuaStringValue("notify_event")]
        public string NotifyEventName { get; set; }
        [LuaTable("param")]
        public PParam Param { get; set; }
        [LuaValue("err_code")]
        public int ErrCode { get; set; }
        [LuaStringValue("err_msg")]
        public string ErrMsg { get; set; }
    }

    [LuaTable("verify")]
    public class PVerify
    {
        public PVerify() { }
    }

    [LuaTable("request")]
    public class PRequest
    {
        public PRequest()
        {
            this.Header = new PHeader();
            this.Command = new PCommand();
            this.Verify = new PVerify();
        }

        [LuaTable("header")]
        public PHeader Header { get; set; }
        [LuaTable("command")]
        public PCommand Command { get; set; }
        [LuaTable("verify")]
        public PVerify Verify { get; set; }
    }

    [LuaTable("answer")]
    public class PAnswer
    {
        /// <summary>
        /// ParseAnswer writes into Content directly, so every part is created before parsing.
        /// </summary>
        public PAnswer()
        {
            this.Header = new PHeader();
            this.Content = new PContent();
            this.Verify = new PVerify();
        }

        [LuaTable("header")]
        public PHeader Header { get; set; }
        [LuaTable("content")]
        public PContent Content { get; set; }
        [LuaTable("verify")]
        public PVerify Verify { get; set; }
    }

    [LuaTable("notify")]
    public class PNotify
    {
        public PNotify()
        {
            this.Header = new PHeader();
            this.Content = new PContent();
            this.Verify = new PVerify();
        }

        [LuaTable("header")]
        public PHeader Header { get; set; }
        [LuaTable("content")]
        public PContent Content { get; set; }
        [LuaTable("verify")]
        public PVerify Verify { get; set; }
    }
}
