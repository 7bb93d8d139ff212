/*
 * Runs the address-path diagnosis and reports it through IScanItem as a progress value, a summary
 * string and an XML detail tree. Scan first takes every prefixed path found in Lua, .ncprog,
 * .target and PLC files and checks each against the running system for a null or missing object, a
 * LuaTable member on its path and a slow read. It then flags PLC paths under the UI branch.
 * Finally it repeats the null, LuaTable and timing checks for every key from G.GetGKeys. Results
 * go into an Analyze element holding one Option per phase, each with Item children carrying Desc,
 * Result and Detail attributes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Bravevia.Phoenix.UI;
using System.Xml.Linq;
using Bravevia.Phoenix.Framework;
using System.Diagnostics;
using Bravevia.Phoenix.Log;
using Bravevia.Phoenix.Localization;

namespace Diagnosis
{
    /// <summary>
    /// 寻址异常
    /// </summary>
    public class Address : IScanItem
    {
        /// <summary>
        /// Summary returned by GetResult; Clear sets it to the localized not-analyzed text and Scan
        /// replaces it with the overall error count.
        /// </summary>
        private string result = string.Empty;
        /// <summary>
        /// Root Analyze element; null after Clear until Scan recreates it, then filled with one
        /// Option per phase.
        /// </summary>
        internal XElement detail;
        /// <summary>
        /// Scan sets this to 0 at the start, 50 after the file phase and 100 when done.
        /// </summary>
        private int progressValue;
        public XElement GetDetail()
        {
            return detail;
        }

        public string GetResult()
        {
            return result;
        }

        public int Progress()
        {
            return progressValue;
        }

        public void Scan()
        {
            Clear();
            //1. 静态分析文件
            var List = CNCDataSource.PathPhoenixFromFiles();
            //2. 动态分析内存
            var memoryList = this.DynamicScan();
            int errorCount = 0;

            detail = new XElement("Analyze");
            detail.SetAttributeValue("Name", Localizer.LS("Diagnosis.AddressAnalyze","寻址异常"));
            XElement item = new XElement("Option");
            item.SetAttributeValue("Name", Localizer.LS("Diagnosis.CheckFilePath", "检查文件中的寻址"));

            // Ignored paths are gathered in their own Option, which is later nested inside the
            // file Option rather than added to the root.
            XElement itemSkip = new XElement("Option");
            itemSkip.SetAttributeValue("Name", Localizer.LS("Diagnosis.UncheckPath", "已忽略检查"));

            int uncheckCount = 0;
            foreach (var key in List.Keys)//遍历文件中的路径
            {
                var addrs = new List<PathItem>();
                // Paths that fail the format check, contain OwnerChannel or .., or have a digit
                // right after the sharp prefix are listed as ignored and skip every runtime check.
                if (!CNCDataSource.IsPathFormatCorrect(key, ref addrs) ||
                    key.Contains("OwnerChannel") ||
                    key.Contains("..") ||
                    CNCDataSource.IsSharpVar(key))
                {
                    var newItem = new XElement("Item");
                    newItem.SetAttributeValue("Desc", key);
                    newItem.SetAttributeValue("Result", Localizer.LS("Diagnosis.UncheckPath", "已忽略检查"));
                    newItem.SetAttributeValue("Detail", "");
                    itemSkip.Add(newItem);
                    uncheckCount++;
                    continue;
                }

                StringBuilder sb = new StringBuilder();
                // Paths naming an event on their parent object are exempt from the null report.
                if (CNCDataSource.IsInvalidKey(key) && !CNCDataSource.IsEventPath(key))
                {
                    sb.Append(Localizer.LS("Diagnosis.ObjectIsNull", "对象为 null"));
                }

                //如果出现LuaTable对象，可能发生多线程访问问题
                if (CNCDataSource.CheckPathIsLuaTableType(key))
                {
                    sb.Append(Localizer.LS("Diagnosis.PathIsLuaTable", "LuaTable 类型，存在多线程访问安全问题"));
                }

                //是否遍历整个路径很耗时
                double time = 0;
                // TestGet stores the total of ten reads in whole milliseconds, so the average
                // reaches 5 only from 50 ms in total: 52 ms gives 5.2 and is flagged, 49 ms gives
                // 4.9 and is not. A path with no accessor leaves time at 0.
                TestGet(10, ref time, key);
                if (time / 10.0 >= 5) //经验值为5ms
                {
                    sb.Append(Localizer.LS("Diagnosis.PathIsTimeOut", "访问超过 5ms"));
                }

                if (sb.Length > 0)
                {
                    // Adds one Item and one error per file occurrence, so a faulty path used on
                    // three lines adds 3 to errorCount. The messages found here are joined without
                    // a separator.
                    foreach (GFileInfo g in List[key])
                    {
                        errorCount++;
                        var newItem = new XElement("Item");
                        newItem.SetAttributeValue("Desc", key);
                        newItem.SetAttributeValue("Result", sb.ToString());
                        newItem.SetAttributeValue("Detail", "(" + g.ToString() + ")");
                        item.Add(newItem);
                    }
                }
            }

            //检查UI路径是否安全
            var plcList = CNCDataSource.PathPhoenixFromPlcFiles();
            foreach (var key in plcList.Keys)
            {
                // PLC paths under the UI branch of either prefix are listed as Items but are not
                // added to errorCount.
                if (key.StartsWith(CNCDataSource.Prefix_G + "UI") || key.StartsWith(CNCDataSource.Prefix_Sharp + "UI"))
                {
                    XElement newItem = new XElement("Item");
                    newItem.SetAttributeValue("Desc", key);
                    newItem.SetAttributeValue("Result", Localizer.LS("Diagnosis.UIPath", "UI 寻址"));
                    newItem.SetAttributeValue("Detail", Localizer.LS("Diagnosis.UIPathMsg", "存在多线程访问问题"));
                    item.Add(newItem);
                }
            }

            // Items are counted before the ignored Option is appended, so ignored paths are not
            // part of this number.
            var resultStr = string.Format(Localizer.LS("Diagnosis.DetailResult", "检测到 {0} 个待处理项"), item.Elements().Count());
            itemSkip.SetAttributeValue("Result", string.Format(Localizer.LS("Diagnosis.UucheckOption", " {0} 项"), uncheckCount));
            item.Add(itemSkip);
            UpdateDetial(item, resultStr);
            progressValue = 50;

            //内存检测结果
            item = new XElement("Option");
            item.SetAttributeValue("Name", Localizer.LS("Diagnosis.DynamicScanTitle", "检查内存中的寻址"));
            foreach (var key in memoryList)
            {
                StringBuilder sb = new StringBuilder();
                bool invalid = false;
                if (CNCDataSource.IsInvalidKey(key) && !CNCDataSource.IsEventPath(key))
                {
                    sb.Append(Localizer.LS("Diagnosis.ObjectIsNull", "对象为 null"));
                    invalid = true;
                }

                //如果出现LuaTable对象，可能发生多线程访问问题
                if (!invalid && CNCDataSource.CheckPathIsLuaTableType(key))
                {
                    sb.Append(Localizer.LS("Diagnosis.PathIsLuaTable", "LuaTable 类型，存在多线程访问安全问题"));
                }

                //是否遍历整个路径很耗时
                double time = 0;
                TestGet(10, ref time, key);
                if (time / 10.0 >= 5) //经验值为5ms
                {
                    // Separates the timeout message from an earlier message with ;.
                    if (sb.Length > 0)
                    {
                        sb.Append(";");
                    }
                    sb.Append(Localizer.LS("Diagnosis.PathIsTimeOut", "访问超过 5ms"));
                }

                if (sb.Length > 0)
                {
                    errorCount++;
                    var newItem = new XElement("Item");
                    newItem.SetAttributeValue("Desc", key);
                    newItem.SetAttributeValue("Result", sb.ToString());
                    newItem.SetAttributeValue("Detail", "");
                    item.Add(newItem);
                }
            }
            UpdateDetial(item, string.Format(Localizer.LS("Diagnosis.DetailResult", "检测到 {0} 个待处理项"), item.Elements().Count()));
            progressValue = 100;
            // The overall summary uses errorCount, not the per-Option Item counts, so UI path
            // Items are left out of it.
            string msg = string.Format(Localizer.LS("Diagnosis.Result", "检测到 {0} 个影响系统稳定的待处理项"), errorCount);

            result = msg;
        }

        /// <summary>
        /// Sets the Option's Result and attaches the Option to detail; detail must already exist,
        /// which Scan ensures by creating it first.
        /// </summary>
        private void UpdateDetial(XElement xElement, string r)
        {
            xElement.SetAttributeValue("Result", r);
            detail.Add(xElement);
        }

        /// <summary>
        /// Memory keys are the names from G.GetGKeys, sorted and carrying the sharp prefix.
        /// </summary>
        private List<string> DynamicScan()
        {
            return CNCDataSource.GetGKeys();
        }

        public void Clear()
        {
            progressValue = 0;
            detail = null;
            result = Localizer.LS("Diagnosis.UnAnalyzer","未分析");
        }

        /// <summary>
        /// The stopwatch starts before the accessor lookup, so the lookup time is included. Returns
        /// false for a non-positive count, and returns true with time untouched when no accessor is
        /// found. Otherwise it returns true only if every read reports success. A member that
        /// cannot be read is timed for the lookup alone.
        /// </summary>
        private static bool TestGet(int times, ref double time, string item)
        {
            bool returnValue = true;
            if (times <= 0)
            {
                return false;
            }

            var sw = new Stopwatch();
            object t = null;
            sw.Start();
            var mem = Phoenix.GetAccessor(item);
            if (mem == null) 
                return true;
            if (mem.CanRead)
            {
                for (int i = 0; i < times; i++)
                {
                    returnValue &= mem.GetMemberValue(out t);
                }
            }
            sw.Stop();
            time = sw.ElapsedMilliseconds;

            return returnValue;
        }
    }
}
