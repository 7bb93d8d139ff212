/*
 * Shows a Lua runtime's reference counts and memory size in a WPF view, and manages the memory
 * snapshot files kept in a per-name folder under the temp directory. The constructor builds the
 * model around the same NLua instance and fills FileList from files already in that folder. The
 * count properties read straight from NLua without caching, so the view shows new values only
 * after Update raises change notifications. Commands run a refresh, a garbage collection, snapshot
 * dumps through the model, and deletion of every listed file.
 */
using Diagnosis.Model;
using Diagnosis.Util;
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Windows;
using FileInfo = Diagnosis.Model.FileInfo;

namespace Diagnosis.ViewModel {
    public class LuaDiagnosisViewModel : BaseViewModel {
        /// <summary>
        /// NLua实例
        /// </summary>
        private LuaNet.NLua nLua;

        private LuaDiagnosisModel model;
        private readonly string luaName = string.Empty;
        /// <summary>
        /// Set once in the constructor and passed to every model dump call, so snapshots are
        /// written to the same folder that FileList was loaded from.
        /// </summary>
        internal readonly string DumpDirectoyPath = string.Empty;

        public LuaDiagnosisViewModel(LuaNet.NLua nLua, string name) {
            this.nLua = nLua;
            luaName = name;

            model = new LuaDiagnosisModel(nLua);

            // The folder is the temp path, then the fixed subfolder, then luaName; for a name of
            // "main" the last segment is "main", so each Lua instance keeps its own snapshot
            // folder.
            DumpDirectoyPath = Path.Combine(Path.GetTempPath(), "Northwind\\NcStudio\\Diagnosis", luaName);
            FileList = new ObservableCollection<FileInfo>();
            // The folder is only read here, not created, so a missing folder leaves FileList empty
            // instead of throwing. GetFiles returns only top-level files.
            if (Directory.Exists(DumpDirectoyPath)) {
                var filePaths = Directory.GetFiles(DumpDirectoyPath);
                foreach (var path in filePaths) {
                    FileList.Add(new FileInfo(path));
                }
            }
        }

        /// <summary>
        /// Each getter asks NLua for the current value on every read; the binding re-reads only
        /// when Update raises the matching notification.
        /// </summary>
        public long TotalRefCount {
            get { return nLua.TotalRefCount; }
        }
        public long RefCount {
            get { return nLua.RefCount; }
        }

        public long FuncRefCount {
            get { return nLua.FuncRefCount; }
        }

        public long TableRefCount {
            get { return nLua.TableRefCount; }
        }

        public long UserDataRefCount {
            get { return nLua.UserDataRefCount; }
        }

        public long RefQueueLength {
            get { return nLua.RefQueueLength; }
        }

        public double LuaMemorySize {
            get { return nLua.Memory; }
        }

        public ObservableCollection<FileInfo> FileList { get; set; }

        private FileInfo selectedFile;
        public FileInfo SelectedFile {
            get {
                return selectedFile;
            }
            set {
                // The equality check skips a repeated assignment of the same selection. These
                // setters raise no change notification.
                if (selectedFile == value) {
                    return;
                }
                selectedFile = value;
            }
        }

        private FileInfo seletedBaseFile;
        public FileInfo SelectedBaseFile {
            get {
                return seletedBaseFile;
            }
            set {
                if (seletedBaseFile == value) {
                    return;
                }
                seletedBaseFile = value;
            }
        }

        private FileInfo selectedCompareFile;
        public FileInfo SelectedCompareFile {
            get {
                return selectedCompareFile;
            }
            set {
                if (selectedCompareFile == value) {
                    return;
                }
                selectedCompareFile = value;
            }
        }

        /// <summary>
        /// 更新属性
        /// </summary>
        internal void Update() {
            // Collection runs first, so the memory size and counts reported just after are the
            // values left after collection.
            nLua.GcCollect();
            // The strings must match the property names exactly, since the notification is raised
            // by name.
            NotifyPropertyChanged("LuaMemorySize");
            NotifyPropertyChanged("TotalRefCount");
            NotifyPropertyChanged("RefCount");
            NotifyPropertyChanged("FuncRefCount");
            NotifyPropertyChanged("TableRefCount");
            NotifyPropertyChanged("UserDataRefCount");
            NotifyPropertyChanged("RefQueueLength");
        }

        private System.Windows.Input.ICommand refreshCommand;
        public System.Windows.Input.ICommand RefreshCommand {
            get {
                return refreshCommand ?? (refreshCommand = new RelayCommand(
                       o => {
                           Update();
                       }));
            }
        }

        private System.Windows.Input.ICommand clearFileListCommand;
        public System.Windows.Input.ICommand ClearFileListCommand {
            get {
                return clearFileListCommand ?? (clearFileListCommand = new RelayCommand(
                    o => {
                        // Files are deleted from disk, then FileList and the selections are cleared
                        // so no entries for removed files stay in the view.
                        foreach (var fileInfo in FileList) {
                            // Each file is handled on its own and errors are swallowed, so one
                            // locked or missing file does not stop the rest. Clearing attributes
                            // first lets a read-only file be deleted. A file that fails to delete
                            // is still dropped from FileList below.
                            try {
                                if (File.Exists(fileInfo.FilePath)) {
                                    File.SetAttributes(fileInfo.FilePath, FileAttributes.Normal);
                                    File.Delete(fileInfo.FilePath);
                                }
                            } catch {
                            }
                        }
                        FileList.Clear();
                        SelectedFile = null;
                        SelectedBaseFile = null;
                        SelectedCompareFile = null;
                    }));
            }
        }

        private System.Windows.Input.ICommand dumpMemorySnapshotCommand;
        public System.Windows.Input.ICommand DumpMemorySnapshotCommand {
            get {
                return dumpMemorySnapshotCommand ?? (dumpMemorySnapshotCommand = new RelayCommand(
                    o => {
                        // Writes a new snapshot into the dump folder, passing null and -1 for the
                        // remaining arguments, unlike the compare command, which passes a name and
                        // two file paths.
                        model.DumpMemorySnapshot(DumpDirectoyPath, null, -1, null, null);
                    }));
            }
        }

        private System.Windows.Input.ICommand dumpMemorySnapshotComparedFileCommand;
        public System.Windows.Input.ICommand DumpMemorySnapshotComparedFileCommand {
            get {
                return dumpMemorySnapshotComparedFileCommand ?? (dumpMemorySnapshotComparedFileCommand = new RelayCommand(
                    o => {
                        string msg = string.Empty;
                        // Every combination of missing selections gets its own message, and the
                        // return below stops before the model call. This is what keeps the
                        // FilePath reads on the last line from running on a null selection.
                        if (SelectedBaseFile == null && SelectedCompareFile == null) {
                            msg = "请选择基准快照以及对比快照。";
                        } else if (SelectedBaseFile == null) {
                            msg = "请选择基准快照。";
                        } else if (SelectedCompareFile == null) {
                            msg = "请选择对比快照。"; 
                        }
                        if (!string.IsNullOrEmpty(msg)) {
                            MessageBox.Show(msg, "NcStudio");
                            return;
                        }
                        // The base and compare snapshot paths go to the model in that order, and
                        // the output goes to the same dump folder under the "Compared" name.
                        model.DumpMemorySnapshotComparedFile(DumpDirectoyPath, "Compared", -1, SelectedBaseFile.FilePath, SelectedCompareFile.FilePath);
                    }));
            }
        }

        private System.Windows.Input.ICommand gcCommand;
        public System.Windows.Input.ICommand GcCommand {
            get {
                return gcCommand ?? (gcCommand = new RelayCommand(
                    o => {
                        // Tick runs before Update, so the refreshed counts include its effects.
                        // Update also collects, so the final GcCollect is a second collection
                        // whose results appear only on the next refresh.
                        nLua.Tick();
                        Update();
                        nLua.GcCollect();
                    }));
            }
        }
    }
}
