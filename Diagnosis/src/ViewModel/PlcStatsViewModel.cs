/*
 * Drives the timer statistics screen for three precision levels (critical, normal, idle), each
 * with the same set of members backed by #PLC.Monitor paths. Setting a level's Enable flag writes
 * it to the PLC. Update, hooked to GeneralTimer ticks by AttachTimer, copies the PLC progress and
 * clears the flag at 100. Clearing the flag reads that level's report byte buffer and formats it
 * with ConvertBufferToReport. Address count and overflow time are not cached and go straight to
 * their PLC paths. Computer details are gathered once in the background and put into each report,
 * which the save command writes to a text file.
 */
using System;
using System.IO;
using System.Management;
using System.Net;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Input;
using Diagnosis.Util;
using WindowsForms = System.Windows.Forms;

namespace Diagnosis.ViewModel
{
    /// <summary>
    /// 高精度、普通精度、低精度定时器统计界面ViewModel类
    /// </summary>
    public class PlcStatsViewModel : BaseViewModel
    {
        /// <summary>
        /// 定时器统计的点数
        /// </summary>
        public int[] TimerStatsPerfCounts { get { return new int[] {100, 500, 1000, 5000, 10000, 50000, 100000, 500000, 1000000}; } }
        #region 高精度定时器统计报告

        /// <summary>
        /// Local copy of the critical flag; the getter never reads it back from the PLC.
        /// </summary>
        private bool enableCriticalStatsPerf;

        /// <summary>
        /// 启动关键定时器统计
        /// </summary>
        public bool EnableCriticalStatsPerf
        {
            get { return enableCriticalStatsPerf; }
            set
            {
                enableCriticalStatsPerf = value;
                //将定时器统计转换成报告
                if (!value)
                {
                    // Runs on every false assignment, not only on a change from true, so each stop
                    // rereads the critical report buffer; the report is built before the flag is
                    // written to the PLC.
                    CriticalStatsPerfReport = ConvertBufferToReport((byte[])"#PLC.Monitor.CriticalStatsPerfReportBuffer".GetPathValue(), "高精度");
                }
                NotifyPropertyChanged("EnableCriticalStatsPerf");
                "#PLC.Monitor.EnableCriticalStatsPerf".SetPathValue(enableCriticalStatsPerf);
                //开启统计严重数据的进度归零
                CriticalStatsPerfProgress = 0;
            }
        }

        /// <summary>
        /// 高精度定时器统计寻址个数
        /// </summary>
        public int CriticalStatsPerfCount
        {
            // No backing field: each read fetches the value from the PLC path and converts it to
            // int.
            get { return Convert.ToInt32("#PLC.Monitor.CriticalStatsPerfCount".GetPathValue()); }
            set
            {
                NotifyPropertyChanged("CriticalStatsPerfCount");
                "#PLC.Monitor.CriticalStatsPerfCount".SetPathValue(value);
            }
        }

        /// <summary>
        /// 高精度定时器统计超时时长
        /// </summary>
        public double CriticalStatsPerfOverflowTime
        {
            // Read straight from the PLC path on each get, converted to double.
            get { return Convert.ToDouble("#PLC.Monitor.CriticalStatsPerfOverflowTime".GetPathValue()); }
            set
            {
                // Non-positive thresholds are replaced by 1, so 0 or -2.5 are stored as 1;
                // positive values pass unchanged.
                if (value <= 0)
                    value = 1;
                NotifyPropertyChanged("CriticalStatsPerfOverflowTime");
                "#PLC.Monitor.CriticalStatsPerfOverflowTime".SetPathValue(value);
            }
        }

        /// <summary>
        /// Progress percent as last copied from the PLC by Update, set back to 0 whenever the flag
        /// is assigned.
        /// </summary>
        private int criticalStatsPerfProgress;

        /// <summary>
        /// 高精度定时器统计进度条
        /// </summary>
        public int CriticalStatsPerfProgress
        {
            get { return criticalStatsPerfProgress; }
            set
            {
                criticalStatsPerfProgress = value;
                NotifyPropertyChanged("CriticalStatsPerfProgress");
            }
        }

        /// <summary>
        /// Text of the last critical report; null until the flag is first set to false.
        /// </summary>
        private string criticalStatsPerfReport;

        /// <summary>
        /// 高精度定时器统计报告
        /// </summary>
        public string CriticalStatsPerfReport
        {
            get { return criticalStatsPerfReport; }
            set
            {
                criticalStatsPerfReport = value;
                NotifyPropertyChanged("CriticalStatsPerfReport");
            }
        }

        /// <summary>
        /// 启动定时器统计
        /// </summary>
        public ICommand StartCriticalStatsPerfCommand { get; }

        #endregion

        #region 普通精度定时器统计报告

        /// <summary>
        /// Normal-level flag; its setter takes the same steps as the critical one, using the normal
        /// paths.
        /// </summary>
        private bool enableNormalStatsPerf;

        /// <summary>
        /// 启动普通定时器统计
        /// </summary>
        public bool EnableNormalStatsPerf
        {
            get { return enableNormalStatsPerf; }
            set
            {
                enableNormalStatsPerf = value;
                //将定时器统计转换成报告
                if (!value)
                {
                    // Rereads the normal report buffer on each false assignment, before the flag
                    // is sent to the PLC.
                    NormalStatsPerfReport = ConvertBufferToReport((byte[])"#PLC.Monitor.NormalStatsPerfReportBuffer".GetPathValue(), "普通精度");
                }
                NotifyPropertyChanged("EnableNormalStatsPerf");
                "#PLC.Monitor.EnableNormalStatsPerf".SetPathValue(enableNormalStatsPerf);
                //开启统计严重数据的进度归零
                NormalStatsPerfProgress = 0;
            }
        }

        /// <summary>
        /// 普通精度定时器统计寻址个数
        /// </summary>
        public int NormalStatsPerfCount
        {
            // Fetched from the PLC path on every read; nothing is cached here.
            get { return Convert.ToInt32("#PLC.Monitor.NormalStatsPerfCount".GetPathValue()); }
            set
            {
                NotifyPropertyChanged("NormalStatsPerfCount");
                "#PLC.Monitor.NormalStatsPerfCount".SetPathValue(value);
            }
        }

        /// <summary>
        /// 普通精度定时器统计超时时长
        /// </summary>
        public double NormalStatsPerfOverflowTime
        {
            get { return Convert.ToDouble("#PLC.Monitor.NormalStatsPerfOverflowTime".GetPathValue()); }
            set
            {
                // Same clamp as the critical threshold: 0 or less becomes 1.
                if (value <= 0)
                    value = 1;
                NotifyPropertyChanged("NormalStatsPerfOverflowTime");
                "#PLC.Monitor.NormalStatsPerfOverflowTime".SetPathValue(value);
            }
        }

        /// <summary>
        /// Normal progress percent, filled by Update while the normal flag is on.
        /// </summary>
        private int normalStatsPerfProgress;

        /// <summary>
        /// 普通精度定时器统计进度条
        /// </summary>
        public int NormalStatsPerfProgress
        {
            get { return normalStatsPerfProgress; }
            set
            {
                normalStatsPerfProgress = value;
                NotifyPropertyChanged("NormalStatsPerfProgress");
            }
        }

        /// <summary>
        /// Last normal report text, null until the normal flag is first cleared.
        /// </summary>
        private string normalStatsPerfReport;

        /// <summary>
        /// 普通精度定时器统计报告
        /// </summary>
        public string NormalStatsPerfReport
        {
            get { return normalStatsPerfReport; }
            set
            {
                normalStatsPerfReport = value;
                NotifyPropertyChanged("NormalStatsPerfReport");
            }
        }

        /// <summary>
        /// 启动普通定时器统计
        /// </summary>
        public ICommand StartNormalStatsPerfCommand { get; }

        #endregion

        #region 低精度定时器统计报告
        /// <summary>
        /// Idle-level flag, handled like the other two levels but with the idle paths.
        /// </summary>
        private bool enableIdleStatsPerf;

        /// <summary>
        /// 启动定时器统计
        /// </summary>
        public bool EnableIdleStatsPerf
        {
            get { return enableIdleStatsPerf; }
            set
            {
                enableIdleStatsPerf = value;
                //将定时器统计转换成报告
                if (!value)
                {
                    // Rereads the idle report buffer on each false assignment, before the flag is
                    // sent to the PLC.
                    IdleStatsPerfReport = ConvertBufferToReport((byte[])"#PLC.Monitor.IdleStatsPerfReportBuffer".GetPathValue(), "低精度");
                }
                NotifyPropertyChanged("EnableIdleStatsPerf");
                "#PLC.Monitor.EnableIdleStatsPerf".SetPathValue(enableIdleStatsPerf);
                //开启统计严重数据的进度归零
                IdleStatsPerfProgress = 0;
            }
        }

        /// <summary>
        /// 低精度定时器统计寻址个数
        /// </summary>
        public int IdleStatsPerfCount
        {
            // Fetched from the PLC path on every read, converted to int.
            get { return Convert.ToInt32("#PLC.Monitor.IdleStatsPerfCount".GetPathValue()); }
            set
            {
                NotifyPropertyChanged("IdleStatsPerfCount");
                "#PLC.Monitor.IdleStatsPerfCount".SetPathValue(value);
            }
        }

        /// <summary>
        /// 低精度定时器统计超时时长
        /// </summary>
        public double IdleStatsPerfOverflowTime
        {
            get { return Convert.ToDouble("#PLC.Monitor.IdleStatsPerfOverflowTime".GetPathValue()); }
            set
            {
                // Same clamp: values of 0 or less are stored as 1.
                if (value <= 0)
                    value = 1;
                NotifyPropertyChanged("IdleStatsPerfOverflowTime");
                "#PLC.Monitor.IdleStatsPerfOverflowTime".SetPathValue(value);
            }
        }

        /// <summary>
        /// Idle progress percent, filled by Update while the idle flag is on.
        /// </summary>
        private int idleStatsPerfProgress;

        /// <summary>
        /// 低精度定时器统计进度条
        /// </summary>
        public int IdleStatsPerfProgress
        {
            get { return idleStatsPerfProgress; }
            set
            {
                idleStatsPerfProgress = value;
                NotifyPropertyChanged("IdleStatsPerfProgress");
            }
        }

        /// <summary>
        /// Last idle report text, null until the idle flag is first cleared.
        /// </summary>
        private string idleStatsPerfReport;

        /// <summary>
        /// 低精度定时器统计报告
        /// </summary>
        public string IdleStatsPerfReport
        {
            get { return idleStatsPerfReport; }
            set
            {
                idleStatsPerfReport = value;
                NotifyPropertyChanged("IdleStatsPerfReport");
            }
        }

        /// <summary>
        /// 启动定时器统计
        /// </summary>
        public ICommand StartIdleStatsPerfCommand { get; }

        /// <summary>
        /// 保存定时器统计报告
        /// </summary>
        public ICommand SaveTimerStatsPerfReportToFileCommand { get; }

        #endregion

        /// <summary>
        /// 保存计算机信息
        /// </summary>
        private readonly StringBuilder pcInfo = new StringBuilder(1024);

        /// <summary>
        /// 默认构造函数
        /// </summary>
        public PlcStatsViewModel()
        {
            // Collects computer details on a worker thread so the WMI queries do not hold up
            // construction; the text lands in pcInfo between two separator lines.
            Task.Run(() =>
            {
                pcInfo.AppendLine("==============================");
                // Host name as returned by DNS for the local machine.
                pcInfo.AppendLine("计算机名：" + Dns.GetHostName());
                pcInfo.AppendLine($"操作系统：{Environment.OSVersion}");
                // One line is added for each processor the query returns.
                using (var searcher = new ManagementObjectSearcher("select * from Win32_Processor"))
                    foreach (var ls in searcher.Get())
                        pcInfo.AppendLine($"处理器：{ls["Name"]}");
                using (var searcher = new ManagementObjectSearcher("select * from Win32_PhysicalMemory"))
                {
                    // Sums the Capacity bytes of every memory module, then converts to MB, e.g.
                    // two 8589934592-byte modules give 17179869184 / 1024 / 1024 = 16384MB.
                    var total = 0L;
                    foreach (var ls in searcher.Get())
                        total += long.Parse(ls["Capacity"].ToString());
                    pcInfo.AppendLine($"内存： {total / 1024 / 1024}MB");
                }
                pcInfo.Append("==============================");
            });

            // Each start command toggles its flag, so the same command also stops a running count,
            // and stopping produces the report.
            StartCriticalStatsPerfCommand = new RelayCommand(o => EnableCriticalStatsPerf = !EnableCriticalStatsPerf);
            StartNormalStatsPerfCommand = new RelayCommand(o => EnableNormalStatsPerf = !EnableNormalStatsPerf);
            StartIdleStatsPerfCommand = new RelayCommand(o => EnableIdleStatsPerf = !EnableIdleStatsPerf);
            SaveTimerStatsPerfReportToFileCommand = new RelayCommand(o =>
            {
                // The command parameter picks the report: "Critical", "Normal" or "Idle". Any
                // other value, null included, leaves content as an empty string.
                var paras = (string)o;
                var content = "";
                switch (paras)
                {
                    case "Critical":
                        content = CriticalStatsPerfReport;
                        break;
                    case "Normal":
                        content = NormalStatsPerfReport;
                        break;
                    case "Idle":
                        content = IdleStatsPerfReport;
                        break;
                }

                // Offers only .txt files; nothing is written if the dialog is not confirmed with
                // OK.
                var sfd = new WindowsForms.SaveFileDialog { Title = "保存统计报告", Filter = "文本文件|*.txt" };
                if (sfd.ShowDialog() == WindowsForms.DialogResult.OK)
                {
                    // Writes the chosen report as UTF-8, replacing any existing file.
                    File.WriteAllText(sfd.FileName, content, Encoding.UTF8);
                }
            });
        }

        /// <summary>
        /// 添加系统定时器
        /// </summary>
        public void AttachTimer()
        {
            // Subscribes Update to the shared timer so progress is polled; DetachTimer removes the
            // same handler.
            GeneralTimer.Instance.Tick += Update;
        }

        /// <summary>
        /// 删除系统定时器
        /// </summary>
        public void DetachTimer()
        {
            // Removes the handler added by AttachTimer; until then the view model keeps receiving
            // ticks.
            GeneralTimer.Instance.Tick -= Update;
        }

        /// <summary>
        /// 定时器更新
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void Update(object sender, EventArgs e)
        {
            // Polls only levels whose flag is on. At 100 percent the flag is cleared, which builds
            // that level's report and resets progress to 0, so later ticks skip it.
            if (EnableCriticalStatsPerf)
            {
                CriticalStatsPerfProgress = Convert.ToInt32("#PLC.Monitor.CriticalStatsPerfProgress".GetPathValue());
                if (CriticalStatsPerfProgress == 100)
                    EnableCriticalStatsPerf = false;
            }

            if (EnableNormalStatsPerf)
            {
                // Same polling for the normal level: copy the PLC percent, stop at 100.
                NormalStatsPerfProgress = Convert.ToInt32("#PLC.Monitor.NormalStatsPerfProgress".GetPathValue());
                if (NormalStatsPerfProgress == 100)
                    EnableNormalStatsPerf = false;
            }

            if (EnableIdleStatsPerf)
            {
                // Same polling for the idle level: copy the PLC percent, stop at 100.
                IdleStatsPerfProgress = Convert.ToInt32("#PLC.Monitor.IdleStatsPerfProgress".GetPathValue());
                if (IdleStatsPerfProgress == 100)
                    EnableIdleStatsPerf = false;
            }
        }

        /// <summary>
        /// 将字节流形式的定时器统计报告转换成有意义的字符串报告
        /// <para>再生成报告时需要处理计算机相关信息</para>
        /// </summary>
        /// <param name="buffer"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        private string ConvertBufferToReport(byte[] buffer, string name)
        {
            // The buffer is read in machine byte order: bytes 0-3 address count (int), 4-11
            // threshold ms (double), 12-15 timeout count, 16-19 total count, 20-27 timeout
            // percent. Nine doubles follow at 28, 36 … 92 for min/avg/max read, write and total
            // time. The buffer needs at least 100 bytes, or BitConverter throws.
            var report = new StringBuilder(1024);
            report.AppendLine(name + "定时器统计报告");
            // The creation time is the local time at conversion, not a time taken from the buffer.
            report.AppendLine("创建时间：" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
            // Includes the pcInfo block as it stands when the report is made.
            report.AppendLine(pcInfo.ToString());
            report.AppendLine($"寻址个数：{BitConverter.ToInt32(buffer, 0)}");
            report.AppendLine($"超时阈值(ms)：{BitConverter.ToDouble(buffer, 4)}");
            report.AppendLine($"超时次数：{BitConverter.ToInt32(buffer, 12)}");
            report.AppendLine($"总次数：{BitConverter.ToInt32(buffer, 16)}");
            // The percent is shown with one decimal, e.g. 12.46 as 12.5; the times below use six
            // decimals.
            report.AppendLine($"超时次数占比：{BitConverter.ToDouble(buffer, 20):F1}%");
            report.AppendLine($"最小读耗时(ms)：{BitConverter.ToDouble(buffer, 28):F6}");
            report.AppendLine($"平均读耗时(ms)：{BitConverter.ToDouble(buffer, 36):F6}");
            report.AppendLine($"最大读耗时(ms)：{BitConverter.ToDouble(buffer, 44):F6}");
            report.AppendLine($"最小写耗时(ms)：{BitConverter.ToDouble(buffer, 52):F6}");
            report.AppendLine($"平均写耗时(ms)：{BitConverter.ToDouble(buffer, 60):F6}");
            report.AppendLine($"最大写耗时(ms)：{BitConverter.ToDouble(buffer, 68):F6}");
            report.AppendLine($"最小总耗时(ms)：{BitConverter.ToDouble(buffer, 76):F6}");
            report.AppendLine($"平均总耗时(ms)：{BitConverter.ToDouble(buffer, 84):F6}");
            report.AppendLine($"最大总耗时(ms)：{BitConverter.ToDouble(buffer, 92):F6}");
            return report.ToString();
        }
    }
}
