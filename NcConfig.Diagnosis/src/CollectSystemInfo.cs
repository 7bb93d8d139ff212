/*
 * Samples CPU usage and gathers machine, event log and process details, saving them as XML files
 * in a SystemInfo folder under the diagnosis directory. Execute must call GetCPU first: it fills
 * systemCPU and processCPU, which GetComputerInfo and GetProcessInfo later write into System.info
 * and Process.info. GetSystemLog writes recent Application event log entries to System.log. Each
 * step catches its own errors and sets hasError, so one failure does not stop the others and
 * Execute chooses the final status once. GetComputerInfo also copies the OS and framework details
 * into packageInfo.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Management;
using System.Text.RegularExpressions;
using System.Threading;
using System.Xml.Linq;

using ICSharpCode.Core;

using Microsoft.VisualBasic.Devices;

namespace NcConfig
{
    /// <summary>
    /// 获取系统信息(包括电脑信息、系统log)
    /// </summary>
    public class CollectSystemInfo : PackageEntity
    {
        // 日志最大数
        private const int LOG_LIMIT = 1000;

        // 日志时间限制
        private const int TIME_LIMIT = 7;

        // CPU 获取的时间间隔，毫秒
        private const int SLEEP_INTERVAL = 500;

        /// <summary>
        /// Last system-wide CPU reading as text, set by GetSystemCPU; stays empty if sampling fails
        /// or is cancelled.
        /// </summary>
        private string systemCPU = "";

        /// <summary>
        /// Last per-process CPU estimate in percent, set by GetSoftwareCPU; GetProcessInfo writes
        /// this one value for every process.
        /// </summary>
        private string processCPU = "";

        private readonly string systemInfoPath = string.Empty;

        /// <summary>
        /// 获取系统信息(包括电脑信息、系统log)
        /// </summary>
        public CollectSystemInfo()
        {
            SetLocalizeKeyForName("NcConfig.Package.CollectSystemInformation");
            systemInfoPath = Path.Combine(packageInfo.DiagnosisInfoDir, "SystemInfo");
        }

        /// <summary>
        /// Progress runs 5, then +10 and +10 from CPU sampling (25), 50 set by GetComputerInfo, +20
        /// (70), then 100; skipped steps leave gaps. Sampling sleeps about 1.5 seconds for the
        /// system counter and again per process.
        /// </summary>
        public override void Execute()
        {
            try
            {
                Status = PackStatus.Ongoing;
                progressInfo.Message = ResourceService.GetString("NcConfig.Package.StartCollectSystemInformation");
                ProgressValue = 5;

                GetCPU();
                // Created after sampling, which only fills fields, but before any of the three
                // files is saved.
                Directory.CreateDirectory(systemInfoPath);
                GetComputerInfo();
                GetSystemLog();
                ProgressValue += 20;

                GetProcessInfo();
                ProgressValue = 100;

                if (hasError)
                {
                    Status = PackStatus.Failed;
                    progressInfo.Message = ResourceService.GetString("NcConfig.Package.FailedToCollectSystemInformation");
                }
                else
                {
                    Status = PackStatus.Completed;
                    progressInfo.Message = ResourceService.GetString("NcConfig.Package.CollectSystemInformationCompleted");
                }
            }
            catch (Exception ex)
            {
                progressInfo.WriteError(ResourceService.GetString("NcConfig.Package.FailedToCollectSystemInformation"), ex);
                ProgressValue = 100;
                Status = PackStatus.Failed;
            }
        }

        /// <summary>
        /// 获取电脑配置信息
        /// </summary>
        private void GetComputerInfo()
        {
            try
            {
                if (DiagnosisPackViewModel.IsCancel) return;
                progressInfo.Message = ResourceService.GetString("NcConfig.Package.CollectComputorInformation");

                //获取CPU名称
                ManagementClass managementClass = new ManagementClass("Win32_Processor");
                // If several processor instances exist, the loop keeps only the last name.
                ManagementObjectCollection queryCollection = managementClass.GetInstances();
                string processor = "";

                foreach (ManagementObject item in queryCollection)
                {
                    processor = item.Properties["Name"].Value.ToString();
                }
                managementClass.Dispose();
                queryCollection.Dispose();

                //系统信息
                string osArchitecture = "";
                string osVersion = "";
                string osFullName = "";

                ManagementClass managementSystem = new ManagementClass("Win32_OperatingSystem");
                ManagementObjectCollection osCollection = managementSystem.GetInstances();
                // Likewise only the last operating system instance's values are kept.
                foreach (ManagementObject item in osCollection)
                {
                    osArchitecture = item.Properties["OSArchitecture"].Value.ToString();
                    osVersion = item.Properties["Version"].Value.ToString();
                    osFullName = item.Properties["Caption"].Value.ToString();
                }

                managementSystem.Dispose();
                osCollection.Dispose();

                XElement configString = new XElement("SystemInfo");

                FileHelper.AddXml(configString, "OSFullName", osFullName);
                // The OS and framework values are also stored on packageInfo, not only in the XML.
                packageInfo.OSFullName = osFullName;

                FileHelper.AddXml(configString, "OSVersion", osVersion);
                packageInfo.OSVersion = osVersion;

                string frameworkVersion = GetFrameworkVersion();
                FileHelper.AddXml(configString, "FrameworkVersion", frameworkVersion);
                packageInfo.FrameworkVersion = frameworkVersion;

                FileHelper.AddXml(configString, "OSArchitecture", osArchitecture);
                packageInfo.OSArchitecture = osArchitecture;

                FileHelper.AddXml(configString, "ProcessorName", processor);

                // ComputerInfo reports memory sizes in bytes; they are written as plain numbers.
                ComputerInfo computerInfo = new ComputerInfo();
                FileHelper.AddXml(configString, "InstalledUICulture", computerInfo.InstalledUICulture.Name);
                FileHelper.AddXml(configString, "CPU", systemCPU);
                FileHelper.AddXml(configString, "AvailablePhysicalMemory", computerInfo.AvailablePhysicalMemory.ToString());
                FileHelper.AddXml(configString, "TotalPhysicalMemory", computerInfo.TotalPhysicalMemory.ToString());
                FileHelper.AddXml(configString, "AvailableVirtualMemory", computerInfo.AvailableVirtualMemory.ToString());
                FileHelper.AddXml(configString, "TotalVirtualMemory", computerInfo.TotalVirtualMemory.ToString());

                // A cancel here skips the save, so no System.info is written.
                if (DiagnosisPackViewModel.IsCancel) return;
                configString.Save(Path.Combine(systemInfoPath, "System.info"));
                // Sets progress to 50 outright rather than adding to it.
                ProgressValue = 50;
            }
            catch (Exception ex)
            {
                hasError = true;
                progressInfo.WriteError(ResourceService.GetString("NcConfig.Package.FailedToCollectComputorInformation"), ex);
            }
        }

        /// <summary>
        /// 获取CPU占用率
        /// </summary>
        private void GetCPU()
        {
            if (DiagnosisPackViewModel.IsCancel) return;
            GetSystemCPU();
            GetSoftwareCPU();
        }

        /// <summary>
        /// 获取系统CPU占用率
        /// </summary>
        private void GetSystemCPU()
        {
            try
            {
                progressInfo.Message = ResourceService.GetString("NcConfig.Package.GetSystemCPUusage");
                int ii = 0;
                // The _Total instance of % Processor Time covers all processors. Its first
                // NextValue returns 0, so three reads 500 ms apart are taken and the third,
                // covering the last interval, is kept.
                PerformanceCounter cpuProc = new PerformanceCounter("Processor", "% Processor Time", "_Total");
                while (ii < 3)
                {
                    // Cancelling disposes the counter and skips the progress increment.
                    if (DiagnosisPackViewModel.IsCancel)
                    {
                        cpuProc.Dispose();
                        return;
                    }
                    systemCPU = cpuProc.NextValue().ToString();
                    ii++;
                    Thread.Sleep(SLEEP_INTERVAL);
                }
                cpuProc.Dispose();
                ProgressValue += 10;
            }
            catch (Exception ex)
            {
                hasError = true;
                progressInfo.WriteError(ResourceService.GetString("NcConfig.Package.FailedToGetCPUusage"), ex);
            }
        }

        /// <summary>
        /// 获取机床监控软件CPU占用率
        /// </summary>
        private void GetSoftwareCPU()
        {
            try
            {
                // No running process under the application name leaves processCPU empty and adds
                // no progress.
                Process[] name = Process.GetProcessesByName(packageInfo.AppName);
                if (name == null || name.Length == 0)
                {
                    return;
                }

                progressInfo.Message = ResourceService.GetString("NcConfig.Package.GetingSoftwareCPUusage");

                int ii = 0;

                foreach (Process process in name)
                {
                    // Each process starts from zero, so its first sample is its whole CPU time
                    // since start; only later samples measure a 500 ms interval.
                    TimeSpan lastProcessorTime = TimeSpan.Zero;
                    ii = 0;
                    while (ii < 3)
                    {
                        // Cancelling returns before the progress increment.
                        if (DiagnosisPackViewModel.IsCancel) return;

                        TimeSpan currentProcessorTime = process.TotalProcessorTime;
                        // CPU time used over the 500 ms sleep, spread across all cores: 250 ms of
                        // CPU time on 4 cores gives 250 / 500 / 4 × 100 = 12.5 percent. The
                        // literal 500 matches SLEEP_INTERVAL.
                        double usage = (currentProcessorTime - lastProcessorTime).TotalMilliseconds / 500 / Environment.ProcessorCount *
                            100;
                        lastProcessorTime = currentProcessorTime;
                        // Overwritten on each sample, so after the loops it holds the last sample
                        // of the last process.
                        processCPU = usage.ToString();

                        ii++;
                        Thread.Sleep(SLEEP_INTERVAL);
                    }
                }
                ProgressValue += 10;
            }
            catch (Exception ex)
            {
                hasError = true;
                progressInfo.WriteError(ResourceService.GetString("NcConfig.Package.FailedToGetSoftwareCPUusage"), ex);
            }
        }

        /// <summary>
        /// 获取已安装的CLR版本
        /// </summary>
        /// <returns></returns>
        private string GetFrameworkVersion()
        {
            // clrver.exe is looked for in the add-in package's Resources folder; if it is absent
            // the method returns an empty string.
            string path = Path.Combine(packageInfo.AddInPackagePath, "Resources", "clrver.exe");

            string str = "";
            if (File.Exists(path))
            {
                if (DiagnosisPackViewModel.IsCancel) return "";
                Process process = new Process();
                ProcessStartInfo psi = new ProcessStartInfo(path);

                psi.UseShellExecute = false;
                psi.RedirectStandardOutput = true;
                psi.CreateNoWindow = true;

                process.StartInfo = psi;
                process.Start();
                // Waits up to two seconds for exit, then ReadToEnd reads the redirected output
                // until the stream closes.
                process.WaitForExit(2000);
                str = process.StandardOutput.ReadToEnd();
                process.Close();
                process.Dispose();
            }

            // 以v开头到空白前的字符串
            string regexStr = "\\bv\\S*";
            // Every word starting with v is taken, all v characters are stripped and the rest
            // joined with commas, so output listing v2.0.50727 and v4.0.30319 becomes
            // 2.0.50727,4.0.30319.
            MatchCollection matchCollection = Regex.Matches(str, regexStr);
            string version = "";
            foreach (var objMatch in matchCollection)
            {
                version += objMatch.ToString().Replace("v", "").Trim() + ",";
            }
            // Removes the trailing comma left by the loop; an empty result stays empty.
            if (!string.IsNullOrWhiteSpace(version) && version[version.Length - 1] == ',')
            {
                version = version.Remove(version.Length - 1);
            }
            return version;
        }

        /// <summary>
        /// 获取系统log日志
        /// </summary>
        private void GetSystemLog()
        {
            try
            {
                if (DiagnosisPackViewModel.IsCancel) return;
                progressInfo.Message = ResourceService.GetString("NcConfig.Package.GetingSystemLog");

                // Reads the Application log of the local machine.
                EventLog eventLog = new EventLog();
                eventLog.Log = "Application";

                // An empty log writes no System.log and is not an error.
                if (eventLog.Entries.Count == 0)
                {
                    return;
                }

                // 保存日志时间范围7天，记录数不超过1000
                DateTime now = DateTime.Now;
                XElement xmlnode = new XElement("SystemLog");

                // Walks from the last entry backwards, so the last entries come first in the XML.
                for (int ii = eventLog.Entries.Count - 1; ii >= 0; ii--)
                {
                    if (DiagnosisPackViewModel.IsCancel)
                    {
                        eventLog.Dispose();
                        return;
                    }

                    EventLogEntry i = eventLog.Entries[ii];
                    // Only entries written less than seven days ago are added; older ones are
                    // skipped but the loop keeps going.
                    if (now.Subtract(i.TimeWritten).TotalDays < TIME_LIMIT)
                    {
                        XElement item = new XElement("Item");
                        item.SetAttributeValue("EntryType", i.EntryType);
                        item.SetAttributeValue("TimeWritten", i.TimeWritten);
                        item.SetAttributeValue("Source", i.Source);
                        item.SetAttributeValue("InstanceId", i.InstanceId);
                        item.SetAttributeValue("CategoryNumber", i.CategoryNumber);
                        item.SetAttributeValue("Message", i.Message);
                        xmlnode.Add(item);

                        // Checked only after an entry is added, and it counts positions from the
                        // end rather than entries added: with 5000 entries it first holds at index
                        // 4001 (5000 − 4001 + 1 = 1000), so at most 999 entries are written before
                        // the loop stops.
                        if (eventLog.Entries.Count - ii + 1 >= LOG_LIMIT)
                        {
                            break;
                        }
                    }
                }

                // Saved only after the loop; a cancel inside it returns without writing.
                xmlnode.Save(Path.Combine(systemInfoPath, "System.log"));
                eventLog.Dispose();
            }
            catch (Exception ex)
            {
                hasError = true;
                progressInfo.WriteError(ResourceService.GetString("NcConfig.Package.FailedToGetSystemLog"), ex);
            }
        }

        /// <summary>
        /// 获取进程信息
        /// </summary>
        private void GetProcessInfo()
        {
            try
            {
                // No running process means no Process.info is written.
                Process[] name = Process.GetProcessesByName(packageInfo.AppName);
                if (name == null || name.Length == 0)
                {
                    return;
                }

                progressInfo.Message = ResourceService.GetString("NcConfig.Package.GetingSoftwareProcessInformation");
                XElement process = new XElement("ProcessInfo");

                // All processes share one root: each adds a ProcessName element followed by CPU,
                // Memory, Handle and Threads elements, so entries are grouped only by their order.
                foreach (Process item in name)
                {
                    if (DiagnosisPackViewModel.IsCancel) return;
                    FileHelper.AddXml(process, "ProcessName", item.ProcessName);

                    XElement cpuInfo = new XElement("CPU");
                    // The same processCPU value, the last sample from GetSoftwareCPU, is written
                    // for every process.
                    cpuInfo.SetAttributeValue("Value", processCPU);
                    FileHelper.AddXml(cpuInfo, "BasePriority", item.BasePriority.ToString());
                    FileHelper.AddXml(cpuInfo, "StartTime", item.StartTime.ToString());
                    FileHelper.AddXml(cpuInfo, "TotalTime", item.TotalProcessorTime.ToString());
                    FileHelper.AddXml(cpuInfo, "UserTime", item.UserProcessorTime.ToString());
                    FileHelper.AddXml(cpuInfo, "KernelTime", item.PrivilegedProcessorTime.ToString());

                    XElement memInfo = new XElement("Memory");
                    FileHelper.AddXml(memInfo, "PrivateMemorySize", item.PrivateMemorySize64.ToString());
                    FileHelper.AddXml(memInfo, "PeakVirtualMemorySize", item.PeakVirtualMemorySize64.ToString());
                    FileHelper.AddXml(memInfo, "VirtualMemorySize", item.VirtualMemorySize64.ToString());
                    FileHelper.AddXml(memInfo, "PagedMemorySize", item.PagedMemorySize64.ToString());
                    FileHelper.AddXml(memInfo, "PagedSystemMemorySize", item.PagedSystemMemorySize64.ToString());
                    FileHelper.AddXml(memInfo, "WorkingSet", item.WorkingSet64.ToString());

                    XElement handInfo = new XElement("Handle");
                    FileHelper.AddXml(handInfo, "HandleCount", item.HandleCount.ToString());

                    XElement threadInfo = new XElement("Threads");
                    threadInfo.SetAttributeValue("Count", item.Threads.Count);
                    // One Thread element per thread from GetThreadInfo; the Count attribute is
                    // read before the loop.
                    foreach (ProcessThread thread in item.Threads)
                    {
                        if (DiagnosisPackViewModel.IsCancel) return;
                        threadInfo.Add(GetThreadInfo(thread));
                    }

                    process.Add(cpuInfo);
                    process.Add(memInfo);
                    process.Add(handInfo);
                    process.Add(threadInfo);
                }

                string xmlPath = Path.Combine(systemInfoPath, "Process.info");
                // A cancel in either loop, or here, leaves Process.info unwritten.
                if (DiagnosisPackViewModel.IsCancel) return;
                process.Save(xmlPath);
            }
            catch (Exception ex)
            {
                hasError = true;
                progressInfo.WriteError(ResourceService.GetString("NcConfig.Package.FailedToGetProcessInformation"), ex);
            }
        }

        /// <summary>
        /// 获取线程信息
        /// </summary>
        /// <param name="thread"></param>
        /// <returns></returns>
        private XElement GetThreadInfo(ProcessThread thread)
        {
            // Builds one Thread element with every value as a string attribute; StartAddress is
            // the pointer's numeric text.
            XElement item = new XElement("Thread");
            item.SetAttributeValue("Id", thread.Id.ToString());
            item.SetAttributeValue("ThreadState", thread.ThreadState.ToString());
            item.SetAttributeValue("BasePriority", thread.BasePriority.ToString());
            item.SetAttributeValue("CurrentPriority", thread.CurrentPriority.ToString());
            item.SetAttributeValue("PriorityLevel", thread.PriorityLevel.ToString());
            item.SetAttributeValue("StartAddress", thread.StartAddress.ToString());
            item.SetAttributeValue("StartTime", thread.StartTime.ToString());
            item.SetAttributeValue("PrivilegedProcessorTime", thread.PrivilegedProcessorTime.ToString());
            item.SetAttributeValue("TotalProcessorTime", thread.TotalProcessorTime.ToString());
            item.SetAttributeValue("UserProcessorTime", thread.UserProcessorTime.ToString());
            return item;
        }
    }
}
