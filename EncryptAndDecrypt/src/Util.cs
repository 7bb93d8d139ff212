/*
 * Holds helpers shared by the encryption classes and the XML packaging: big-endian conversion
 * between an int and 4 bytes for the payload length prefixes, and writing or reading an XML file
 * whose root mcsfile holds HardWareType, FpgaVersion and Data elements. CreateXMLFile derives the
 * first two values from the source file name through GetHardWareType and GetVersion and stores the
 * given string as Data. LoadXMLFile hands all three values back through ref parameters.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Xml.Linq;
using System.Xml;


namespace EncryptAndDecrypt
{
    /// <summary>
    /// 加密、解密模式
    /// </summary>
    public enum ProcessMode
    {
        Encrypt, Decrypt
    }

    /// <summary>
    /// 全局函数类
    /// </summary>
    public class GlobalInEAndD
    {
        ///  int转字节数组
        public static byte[] IntToByteArray(int src)
        {
            // Splits src into base-256 digits, lowest first, then returns them highest first: 300
            // gives 0,0,1,44.
            int Data_int = src;
            byte length_0 = (byte)(Data_int % 256);
            Data_int = Data_int / 256;
            byte length_1 = (byte)(Data_int % 256);
            Data_int = Data_int / 256;
            byte length_2 = (byte)(Data_int % 256);
            byte length_3 = (byte)(Data_int / 256);

            byte[] length_byte = { length_3, length_2, length_1, length_0 };
            return length_byte;
        }

        //字节数组转int
        public static int ByteArrayToInt(byte[] src)
        {
            if (src.Length != 4)
            {
                throw new SystemException("错误的字节数组");
            }
            // Inverse of IntToByteArray: 0,0,1,44 gives 1*256 + 44 = 300; an array that is not
            // exactly 4 bytes long is rejected before this.
            return (src[0] * 256 * 256 * 256) + (src[1] * 256 * 256) + (src[2] * 256) + (src[3]);
        }

        public static void CreateXMLFile(string data,string sourcePath,string writeFile="")

        {
            string writePath = writeFile;
            // With no output path the file goes next to the source with "ex" appended, so a.mcs
            // becomes a.mcsex.
            if (writeFile == "")
            {
                writePath = sourcePath + "ex";
            }
            // Only backslash separators are recognised when taking the bare file name; a path with
            // none is used whole.
            string[] sourceName = sourcePath.Split(@"\".ToCharArray());
            string pureSourceName = sourceName[sourceName.Length-1];
            string hardWareType = GetHardWareType(pureSourceName);
            string fpgaVersion = GetVersion(pureSourceName);
     

            XElement Hardware = new XElement("HardWareType", hardWareType);
            XElement Version = new XElement("FpgaVersion", fpgaVersion);
            XElement Data = new XElement("Data", data);

            XElement mcs = new XElement("mcsfile", Hardware, Version, Data);
            XDocument XML = new XDocument();
            XDeclaration Declaration = new XDeclaration("1.0",Encoding.Default.ToString(), "yes");

            XML.Declaration = Declaration;
            XML.Add(mcs);
            XML.Save(writePath);
        }

        public static void LoadXMLFile(string filePath,ref string hardwareType,ref string fpgaVersion,ref string data)
        {
            XmlReader reader = XmlReader.Create(filePath);
            XDocument xml = XDocument.Load(reader);
            foreach (XElement one in xml.Descendants())
            {
                // Every descendant is checked, so if a name appears more than once the last one in
                // document order wins; a missing element leaves the caller's value unchanged.
                if (one.Name == "HardWareType")
                {
                    hardwareType = one.Value;
                }
                if (one.Name == "FpgaVersion")
                {
                    fpgaVersion = one.Value;
                }
                if (one.Name == "Data")
                {
                    data = one.Value;
                }
            }
        }

        /// <summary>
        /// 从文件名中抓取hardwaretype
        /// </summary>
        /// <param name="filename"></param>
        /// <returns></returns>
        public static string GetHardWareType(string filename)
        {

            // Returns the text before the first '-', e.g. "ABC" for "ABC-R1.2.3.mcs"; a name
            // without '-' is returned whole.
            return filename.Split('-')[0];
        }

        public static string GetVersion(string filename, int dotcount = 2)
        {
            string Version = string.Empty;
            int index = 0;
            bool start = false;
            bool found = false;
            // Collecting starts after an 'R' and keeps digits and up to dotcount dots; with
            // dotcount 2, "ABC-R1.2.3.mcs" yields 1.2.3, stopping at the third dot.
            for (int i = 0; i < filename.Length; i++)     //查找"Rxxxxxx"
            {
                char one = filename[i];
                // An 'R' seen while collecting continues without clearing Version, so the digits
                // after it join those gathered before it.
                if (one == 'R')
                {
                    start = true;
                    continue;
                }
                if (start)
                {
                    switch (one)
                    {
                        case '0':
                        case '1':
                        case '2':
                        case '3':
                        case '4':
                        case '5':
                        case '6':
                        case '7':
                        case '8':
                        case '9': Version += one.ToString(); break;
                        case '.':
                            if (index == dotcount)
                            {
                                found = true;
                                // This break only leaves the switch; the found check below ends
                                // the loop.
                                break;
                            }

                            Version += one.ToString();
                            index++;
                            break;
                        // Any other character discards the partial version and waits for the next
                        // 'R'; if none follows, an empty string is returned.
                        default:
                            start = false;
                            index = 0;
                            Version = string.Empty;
                            break;
                    }

                    if (found == true)
                    {
                        break;
                    }
                }

            }

            return Version;
        }
    }
}
