/*
 * Holds PLC entries and global entries for a monitoring view. LoadData fills both lists once from
 * data source paths, wrapping each raw object in PlcInfo or GlobalInfo. While attached to
 * GeneralTimer, Update asks every wrapper to refresh itself on each tick. The three filter
 * criteria start with All set.
 */
using Diagnosis.Model;
using Diagnosis.Util;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Diagnosis.ViewModel {
    public class PlcDataViewModel : BaseViewModel {
        private ObservableCollection<GlobalInfo> globalDatas;
        public ObservableCollection<GlobalInfo> GlobalDatas {
            get { return globalDatas; }
        }

        private ObservableCollection<PlcInfo> plcDatas;
        public ObservableCollection<PlcInfo> PlcDatas {
            get { return plcDatas; }
        }

        public FilterAccessCriteria AccessCriteria { get; set; }
        public FilterAtomicCriteria AtomicCriteria { get; set; }
        public FilterNetworkCriteria NetworkCriteria { get; set; }

        public PlcDataViewModel() {
            plcDatas = new ObservableCollection<PlcInfo>();
            globalDatas = new ObservableCollection<GlobalInfo>();
            AccessCriteria = new FilterAccessCriteria { All = true };
            AtomicCriteria = new FilterAtomicCriteria { All = true };
            NetworkCriteria = new FilterNetworkCriteria { All = true };
        }

        private bool isInitialized = false;
        public void LoadData() {
            // The flag makes repeated calls add nothing, so entries are never duplicated. Because
            // it is set even when a source returns null, a missing list is not fetched again
            // later.
            if (!isInitialized) {
                var infos = (IEnumerable<object>)CNCDataSource.GetObject(CNCDataSource.Prefix_Sharp + "PLC.Monitor.PlcInfos");
                if (infos != null) {
                    foreach (var info in infos) {
                        plcDatas.Add(new PlcInfo(info));
                    }
                }

                var glbInfos = (IEnumerable<object>)CNCDataSource.GetObject(CNCDataSource.Prefix_Sharp + "PLC.Monitor.GlobalInfos");
                if (glbInfos != null) {
                    foreach (var info in glbInfos) {
                        globalDatas.Add(new GlobalInfo(info));
                    }
                }
                isInitialized = true;
            }
        }

        public void AttachTimer() {
            // Each call adds another handler, so pair it with DetachTimer to avoid refreshing
            // several times per tick.
            GeneralTimer.Instance.Tick += Update;
        }

        public void DetachTimer() {
            GeneralTimer.Instance.Tick -= Update;
        }

        public void Update(object sender, System.EventArgs e) {
            // Before LoadData both lists are empty, so a tick does nothing.
            foreach (var d in plcDatas) {
                d.Update();
            }

            foreach (var d in globalDatas) {
                d.Update();
            }
        }
    }
}
