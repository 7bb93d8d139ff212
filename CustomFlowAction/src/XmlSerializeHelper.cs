/*
 * Converts objects to and from XML with XmlSerializer, through either a string or a file. Both
 * serialize paths go through XmlSerializeInternal, which writes indented XML with four-space
 * indents and CRLF line breaks in the given encoding. String deserialization catches any parse
 * failure and returns the type's default value. Reading from a missing file falls back to built-in
 * XML holding two controls, StartBefore and StopAfter, each with a single 1000 delay step.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace CustomFlowAction
{
    public static class XmlSerializeHelper
    {
        /// <summary>
        /// Fallback data whose root element, ArrayOfCustomFlowAction, is the name XmlSerializer
        /// gives a list or array of CustomFlowAction; for a T with a different root, the failure is
        /// caught and default(T) is returned.
        /// </summary>
        private static readonly string defaultXML = @"<?xml version=""1.0"" encoding=""utf - 8""?>
                                                    <ArrayOfCustomFlowAction xmlns:xsi=""http://www.w3.org/2001/XMLSchema-instance"" xmlns:xsd=""http://www.w3.org/2001/XMLSchema"">
                                                        <CustomFlowAction>
                                                            <Controls>
                                                                <Control Key=""StartBefore"" Name=""CustomFlowAction.Start"" Script=""PV('1000');"" >
                                                                  <Flows>
                                                                    <Flow Index = ""1"" FlowAction=""PV"" ActionObject=""Number"" ParamValue=""1000"" Script="" r = PV('1000') if r ~= nil and r ~= '' then return r end;"" Description=""延时 1000"" />
                                                                  </Flows>
                                                                </Control>
                                                                <Control Key = ""StopAfter"" Name=""CustomFlowAction.End"" Script=""PV('1000');"">
                                                                  <Flows>
                                                                    <Flow Index = ""1"" FlowAction=""PV"" ActionObject=""Number"" ParamValue=""1000"" Script="" r = PV('1000') if r ~= nil and r ~= '' then return r end;"" Description=""延时 1000"" />
                                                                  </Flows>
                                                                </Control>
                                                            </Controls>
                                                        </CustomFlowAction>
                                                    </ArrayOfCustomFlowAction>";


        private static void XmlSerializeInternal(Stream stream, object o, System.Text.Encoding encoding)
        {
            if (o == null)
                throw new ArgumentNullException("o");

            if (encoding == null)
                throw new ArgumentNullException("encoding");

            // The serializer is built from the runtime type, so a derived object is written as its
            // own type rather than the declared one.
            XmlSerializer serializer = new XmlSerializer(o.GetType());

            XmlWriterSettings settings = new XmlWriterSettings();
            settings.Indent = true;
            settings.NewLineChars = "\r\n";
            settings.Encoding = encoding;
            settings.IndentChars = "    ";

            // The writer emits an XML declaration naming the given encoding; disposing it flushes
            // output into the stream, which stays open for the caller.
            using (XmlWriter writer = XmlWriter.Create(stream, settings))
            {
                serializer.Serialize(writer, o);
                writer.Close();
            }
        }

        //序列化对象至内存
        public static string XmlSerialize(object o, System.Text.Encoding encoding)
        {
            using (MemoryStream stream = new MemoryStream())
            {
                XmlSerializeInternal(stream, o, encoding);

                // Rewinds the stream, which the writer left at its end, so the reader sees the
                // whole document; the reader uses the same encoding and skips a byte-order mark if
                // one was written.
                stream.Position = 0;
                using (StreamReader reader = new StreamReader(stream, encoding))
                {
                    return reader.ReadToEnd();
                }
            }
        }

        //序列化对象至文件
        public static void XmlSerializeToFile(object o, string path, System.Text.Encoding encoding)
        {
            if (string.IsNullOrEmpty(path))
                throw new ArgumentNullException("path");

            // FileMode.Create truncates an existing file, so a failure partway through leaves only
            // what was written so far.
            using (FileStream file = new FileStream(path, FileMode.Create, FileAccess.Write))
            {
                XmlSerializeInternal(file, o, encoding);
            }
        }

        #region 反序列化
        //反序列化XML字符串
        public static T XmlDeserialize<T>(string s, System.Text.Encoding encoding)
        {
            // Empty input throws before the try block, so it is reported rather than turned into
            // default(T).
            if (string.IsNullOrEmpty(s))
                throw new ArgumentNullException("s");

            if (encoding == null)
                throw new ArgumentNullException("encoding");

            XmlSerializer mySerializer = new XmlSerializer(typeof(T));
            try
            {
                // The string is encoded and decoded with the same encoding, so its characters
                // reach the serializer unchanged.
                using (MemoryStream ms = new MemoryStream(encoding.GetBytes(s)))
                {
                    using (StreamReader sr = new StreamReader(ms, encoding))
                    {
                        return (T)mySerializer.Deserialize(sr);
                    }
                }
            }
            catch (Exception)
            {
                // Any failure, including malformed XML or a mismatched root element, yields
                // default(T), which is null for classes, so callers must check the result.
                return default(T);
            }
        }

        //反序列化XML文件
        public static T XmlDeserializeFromFile<T>(string path, System.Text.Encoding encoding)
        {
            if (encoding == null)
                throw new ArgumentNullException("encoding");
            // A missing path or file is not an error: it yields the built-in default data, while
            // an existing file that cannot be read still throws from ReadAllText.
            if (string.IsNullOrEmpty(path) || !File.Exists(path))
                return XmlDeserialize<T>(defaultXML, encoding);
            return XmlDeserialize<T>(File.ReadAllText(path, encoding), encoding);
        }
        #endregion
    }
}
