using System;
using System.Collections.Generic;
using System.Reflection;

namespace NcEditor
{
    /// <summary>
    /// Text key of an editor message (the name the Lua side and the menus use).
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class MSGAttribute : Attribute
    {
        public MSGAttribute(string key)
        {
            Key = key;
        }

        public string Key { get; private set; }
    }

    /// <summary>
    /// Number of the editor module that handles a message.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class TargetIdAttribute : Attribute
    {
        public TargetIdAttribute(int id)
        {
            Id = id;
        }

        public int Id { get; private set; }
    }

    public static class NcEditorMsgHelper
    {
        private static readonly Dictionary<string, NcEditorMsg> Messages = new Dictionary<string, NcEditorMsg>();

        static NcEditorMsgHelper()
        {
            foreach (var field in typeof(NcEditorMsg).GetFields(BindingFlags.Public | BindingFlags.Static))
            {
                var attr = field.GetCustomAttribute<MSGAttribute>();
                if (attr != null && !Messages.ContainsKey(attr.Key))
                    Messages.Add(attr.Key, (NcEditorMsg)field.GetValue(null));
            }
        }

        /// <summary>
        /// The message whose key is given; INVALID when no message has that key.
        /// </summary>
        public static NcEditorMsg GetMsg(string key)
        {
            NcEditorMsg msg;
            return key != null && Messages.TryGetValue(key, out msg) ? msg : NcEditorMsg.INVALID;
        }
    }
}
