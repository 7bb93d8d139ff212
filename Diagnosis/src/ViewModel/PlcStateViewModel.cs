/*
 * Shows scan performance samples for the critical, normal and idle PLC timers and edits monitor
 * settings stored under "#PLC.Monitor." paths. Once attached, GeneralTimer calls Update on each
 * tick. On every second tick, Update posts an action to the UI dispatcher. While sampling is
 * enabled, that action appends one sample to each list and trims each list to its 20 newest
 * entries. The overflow-time properties have no fields: they read and write the stored path values
 * directly.
 */
using System.Collections.ObjectModel;
using System.Windows;
using Diagnosis.Model;
using Diagnosis.Util;

namespace Diagnosis.ViewModel {
    public class PlcStateViewModel : BaseViewModel {
        public ObservableCollection<PlcTimerScanPerf> CriticalScanPerf { get; } = new ObservableCollection<PlcTimerScanPerf>();
        public ObservableCollection<PlcTimerScanPerf> NormalScanPerf { get; } = new ObservableCollection<PlcTimerScanPerf>();
        public ObservableCollection<PlcTimerScanPerf> IdleScanPerf { get; } = new ObservableCollection<PlcTimerScanPerf>();

        public bool EnableTimerScanPerf {
            get {
                // Returns the local field, not the stored path value, so the checkbox starts
                // unchecked until set through this property.
                return enableTimerScanPerf;
            }
            set {
                enableTimerScanPerf = value;
                NotifyPropertyChanged("EnableTimerScanPerf");
                "#PLC.Monitor.EnableTimerScanPerf".SetPathValue(enableTimerScanPerf);
            }
        }

        public double CriticalScanPerfOverflowTime {
            get {
                return System.Convert.ToDouble("#PLC.Monitor.CriticalScanPerfOverflowTime".GetPathValue());
            }
            set {
                // Zero or negative input is stored as 1; for example, -5 becomes 1.
                if (value <= 0) {
                    value = 1;
                }

                NotifyPropertyChanged("CriticalScanPerfOverflowTime");
                "#PLC.Monitor.CriticalScanPerfOverflowTime".SetPathValue(value);
            }
        }

        public double NormalScanPerfOverflowTime {
            get {
                return System.Convert.ToDouble("#PLC.Monitor.NormalScanPerfOverflowTime".GetPathValue());
            }
            set {
                if (value <= 0) {
                    value = 1;
                }

                NotifyPropertyChanged("NormalScanPerfOverflowTime");
                "#PLC.Monitor.NormalScanPerfOverflowTime".SetPathValue(value);
            }
        }

        public double IdleScanPerfOverflowTime {
            get {
                return System.Convert.ToDouble("#PLC.Monitor.IdleScanPerfOverflowTime".GetPathValue());
            }
            set {
                if (value <= 0) {
                    value = 1;
                }

                NotifyPropertyChanged("IdleScanPerfOverflowTime");
                "#PLC.Monitor.IdleScanPerfOverflowTime".SetPathValue(value);
            }
        }

        public System.Windows.Input.ICommand ResetTimerScanPerfCommand { get; }
        private bool enableTimerScanPerf;
        private int timerCounter;
        private System.Windows.Threading.Dispatcher dispatcher;
        private readonly System.Action dispatcherInvokeAction;

        public PlcStateViewModel(System.Windows.Threading.Dispatcher dispatcher) {
            this.dispatcher = dispatcher;

            // Built once and reused for every BeginInvoke. It runs on the dispatcher's thread, so
            // the collections bound to the view are changed on that thread.
            dispatcherInvokeAction = new System.Action(() => {
                if (EnableTimerScanPerf) {
                    CriticalScanPerf.Add(new PlcTimerScanPerf(TimerType.Critical));
                    NormalScanPerf.Add(new PlcTimerScanPerf(TimerType.Normal));
                    IdleScanPerf.Add(new PlcTimerScanPerf(TimerType.Idle));

                    // One sample is added per run, so once a list holds 20 entries each run takes
                    // it to 21 and removes the oldest at index 0, back to 20.
                    while (CriticalScanPerf.Count > 20) {
                        CriticalScanPerf.RemoveAt(0);
                    }
                    while (NormalScanPerf.Count > 20) {
                        NormalScanPerf.RemoveAt(0);
                    }
                    while (IdleScanPerf.Count > 20) {
                        IdleScanPerf.RemoveAt(0);
                    }
                }
            });

            ResetTimerScanPerfCommand = new RelayCommand(o => {
                // Removing "Command" from the name gives "ResetTimerScanPerf", so the path written
                // is "#PLC.Monitor.ResetTimerScanPerf".
                string command = "ResetTimerScanPerfCommand".Replace("Command", "");
                ("#PLC.Monitor." + command).SetPathValue(true);
            });
        }

        public void AttachTimer() {
            GeneralTimer.Instance.Tick += Update;
        }

        public void DetachTimer() {
            GeneralTimer.Instance.Tick -= Update;
        }

        public void Update(object sender, System.EventArgs e) {
            // The counter is incremented before the test, so the action is posted on ticks 2, 4, 6
            // and so on, half the timer rate.
            if (++timerCounter % 2 == 0) {
                // BeginInvoke queues the action without waiting, so the timer handler returns at
                // once.
                dispatcher.BeginInvoke(dispatcherInvokeAction);
            }
        }
    }
}
