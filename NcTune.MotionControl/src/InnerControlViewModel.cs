/*
 * Presents one channel of the motion controller to a WPF control pad: per-axis coordinate and jog
 * entries, the incremental step length, the loaded program, mode and state, and commands for
 * loading, starting, pausing, stopping and homing. The constructor reads the WorkCoor, Increase,
 * Jog, Auto and Track components from the channel and builds one CoordinateInfo, JogCommandInfo,
 * IncreaseCommandInfo and JogInfo per axis. After that, the application's major timer drives
 * MajorTimer_Tick, which copies controller values into the bound properties. Commands write
 * request flags such as StartOrContinue, Pause or Stop back onto the components. Mode changes swap
 * each JogInfo's commands between the jog and increment sets.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq.Expressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using ICSharpCode.Core;
using ICSharpCode.SharpDevelop;
using NcTune.DialogBox;
using NcTune.DialogBox.ContinueWithoutAdvAuto;
using System.Windows.Forms;
using NcTune.Delegate;
using Bravevia.Phoenix.UI.Controls.CodeView;
using Bravevia.Phoenix.Framework;
using Runtime = Bravevia.Phoenix.Framework.Runtime;
using Bravevia.Phoenix.LogService;

namespace NcTune
{
    public class InnerControlViewModel : ViewModelBase
    {
        #region 成员变量
        private Channel channel;

        private WorkCoor coor;
        private Increase increase;
        private Jog jog;
        private Auto auto;
        /// <summary>
        /// These are parallel per-axis lists indexed like channel.Axes; Channel_ModeChanged copies
        /// commands from one of them into the JogInfo at the same index.
        /// </summary>
        List<JogCommandInfo> jogCommandInfoList;
        List<IncreaseCommandInfo> increaseCommandInfoList; 
        Statistics statistics;
        Track track;

        CodeView codeView;
        #endregion
        #region 属性

        public ObservableCollection<CoordinateInfo> CoordinateCollection { get; private set; }
        public ObservableCollection<JogInfo> JogCollection { get; private set; }
        public CodeView CodeView {
            get { return codeView; }
        }
        private string currentWorkCoor;
        /// <summary>
        /// The getter wraps the stored work coordinate name in a localized format string, so the
        /// bound text depends on the language; the constructor re-raises this property on
        /// LanguageChanged for that reason.
        /// </summary>
        public string CurrentWorkCoor {
            get {
                return string.Format(ResourceService.GetString("NcTune.MotionControl.ControlPad.CurrentWorkCoor"),
                                     currentWorkCoor);
            }
            set {
                if (currentWorkCoor == value) return;
                currentWorkCoor = value;

                RaisePropertyChanged(() => CurrentWorkCoor);
            }
        }

        private string filePath;
        /// <summary>
        /// Stores the full path but exposes only the file name part; the equality check compares
        /// against the full path.
        /// </summary>
        public string FileName {
            get {
                return System.IO.Path.GetFileName(filePath);
            }
            set {
                if (value == filePath) return;
                filePath = value;
                RaisePropertyChanged(() => FileName);
            }
        }

        private string mode;
        /// <summary>
        /// Each change also updates the manual flag through SetManualMode; the timer sets this from
        /// channel.Mode on every tick.
        /// </summary>
        public string Mode {
            get { return mode; }
            set {
                if (value == mode) return;
                mode = value;
                SetManualMode(mode);
                RaisePropertyChanged(() => Mode);
            }
        }

        private string autoPath;
        public string AutoPath {
            get { return autoPath; }
            set {
                if (autoPath == value) return;
                autoPath = value;
                RaisePropertyChanged(() => AutoPath);
            }
        }

        public ICommand FileLoadCommand { get; set; }
        public ICommand FileUnloadCommand { get; set; }

        public ICommand BackHomeCommand { get; set; }
        public ICommand BackFixedPositionCommand { get; set; }

        public ICommand StartCommand { get; set; }
        public ICommand PauseCommand { get; set; }
        public ICommand StopCommand { get; set; }
        public ICommand ResumeCommand { get; set; }

        public ICommand EnterSimuCommand { get; set; }
        public ICommand EnterGearCommand { get; set; }

        private bool isSimulation;
        public bool IsSimulation {
            get { return isSimulation; }
            set {
                if (isSimulation == value) return;
                isSimulation = value;
                RaisePropertyChanged(() => IsSimulation);
            }
        }
        private bool isHWGear;
        public bool IsHWGear {
            get { return isHWGear; }
            set {
                if (isHWGear == value) return;
                isHWGear = value;
                RaisePropertyChanged(()=> IsHWGear);
            }
        }


        private int manualFlag;
        public int ManualFlag {
            get { return manualFlag; }
            set {
                if (manualFlag == value) return;
                manualFlag = value;
                RaisePropertyChanged(() => ManualFlag);
            }
        }
        public ICommand SetManualModeCommand { get; set; }

        /// <summary>
        /// Forwards to the Jog component and raises no change notification; it reads false and
        /// ignores writes when Jog is missing.
        /// </summary>
        public bool Turbo {
            get {
                if (jog == null) return false;
                return jog.Turbo;
            }
            set {
                if (jog == null) return;
                jog.Turbo = value;
            }
        }
        private ChannelState state;
        public ChannelState State {
            get { return state; }
            set {
                if (value == state) return;
                state = value;
                RaisePropertyChanged(() => State);
            }
        }

        private double userDistance;
        /// <summary>
        /// A new value is written to the controller variable for this channel's
        /// Increase.UserDistance and to the Distance of every axis, then notified. The timer later
        /// reads it back from axis 0 alone, so axis 0 stands for all axes.
        /// </summary>
        public double UserDistance {
            get {
                return userDistance;
            }
            set {
                if (userDistance == value) return;
                PhoenixDelegate.Set(string.Format("{0}{1}.Increase.UserDistance", Bravevia.Phoenix.Framework.Phoenix.Prefix_Sharp, channel.Name), value);
                for (int i = 0; i < channel.Axes.Length; i++) {
                    increase[i].Distance = value;
                }
                userDistance = value;
                RaisePropertyChanged(() => UserDistance);
            }
        }
        private double oldDistance;
        /// <summary>
        /// Updates the backing field of UserDistance and raises its notification, without writing
        /// anything to the controller or the axes.
        /// </summary>
        [Obsolete("已过时")]
        public double OldDistance {
            get { return oldDistance; }
            set {
                if (oldDistance == value) return;
                oldDistance = value;
                userDistance = value;
                RaisePropertyChanged(() => UserDistance);
            }
        }

        public ICommand LostFocusCommand { get; set; }
        public ICommand RestoreStepLengthCommand { get; set; }
        public ICommand InitControlPadCommand { get; set; }
        #endregion
        #region 构造函数

        /// <summary>
        /// Each missing piece (channel, WorkCoor, Increase, Jog, Auto, Track) logs a warning and
        /// returns early. Such an instance has no commands, is not subscribed to the timer or mode
        /// changes, and has no CodeView. A null channel also leaves both collections null.
        /// </summary>
        public InnerControlViewModel(Channel c)
        {

            if (c == null) {
                Log.Warning("当前通道为空！");
                return;
            }
            channel = c;
            CoordinateCollection = new ObservableCollection<CoordinateInfo>();
            JogCollection = new ObservableCollection<JogInfo>();
            jogCommandInfoList = new List<JogCommandInfo>();
            increaseCommandInfoList = new List<IncreaseCommandInfo>(); 
            coor = channel["WorkCoor"] as WorkCoor;
            if (coor== null) {
                Log.Warning(string.Format("通道{0}WorkCoor为空！",channel.Index));
                return;
            }
            increase = channel["Increase"] as Increase;
            if (increase == null) {
                Log.Warning(string.Format("通道{0}Increase为空！", channel.Index));
                return;
            }

            jog = channel["Jog"] as Jog;
            if (jog == null) {
                Log.Warning(string.Format("通道{0}Jog为空！", channel.Index));
                return;
            }

            auto = channel["Auto"] as Auto;
            if (auto == null) {
                Log.Warning(string.Format("通道{0}Auto为空！", channel.Index));
                return;
            }

            track = channel["Track"] as Track;
            if (track == null) {
                Log.Warning(string.Format("通道{0}Track为空！", channel.Index));
                return;
            }
            statistics = auto.Statistics;
            CurrentWorkCoor = coor.WorkCoorType;
            for (int i = 0; i < channel.Axes.Length; i++) {
                var coordinateinfo = new CoordinateInfo(channel, coor, i);
                CoordinateCollection.Add(coordinateinfo);

                var jogCommandInfo = new JogCommandInfo(jog, i);
                var incCommandInfo = new IncreaseCommandInfo(channel.Axes[i],increase,i);
                jogCommandInfoList.Add(jogCommandInfo);
                increaseCommandInfoList.Add(incCommandInfo);
                var jogInfo = new JogInfo(channel.Axes[i], jogCommandInfo);
                JogCollection.Add(jogInfo);
            }
            SetManualModeCommand = new SetManualCommand(channel);
            ManualFlag = 0;
            this.State = default(ChannelState);
            // Reloads the step from the Increase component's UserDistance, and the setter pushes
            // it back to every axis. The extra notification fires even when the value is
            // unchanged.
            RestoreStepLengthCommand = new RelayCommand(() =>
            {
                UserDistance = increase.UserDistance;
                RaisePropertyChanged(() => UserDistance);
            });
            this.FileName = auto.FilePath;
            this.Mode = string.Empty;
            this.AutoPath = "#" + channel.Name + ".Auto";
            
            // Simulation entry is enabled only while the channel is Idle.
            EnterSimuCommand = new RelayCommand(TaskSimuMethod, IsIdle);
            // The gear toggle is enabled in every state except EStop and Fault.
            EnterGearCommand = new RelayCommand(TaskGearMethod, IsEstop);

            FileLoadCommand = new RelayCommand(FileLoad, IsIdle);
            FileUnloadCommand = new RelayCommand(FileUnload, IsIdle);
            ResumeCommand = new RelayCommand(Resume, IsIdle);
            BackHomeCommand = new RelayCommand(BackHome, CanExecuteBackHome);
            BackFixedPositionCommand = new RelayCommand(BackFixedPosition, CanExecuteBackFixedPosition);
            StartCommand = new RelayCommand(Start, CanExecuteStart);
            // Pause is enabled only in Running; Stop is enabled in any state other than Idle and
            // EStop.
            PauseCommand = new RelayCommand(Pause, () =>
            {
                if (channel.State != ChannelState.Running) return false;
                return true;
            });
            StopCommand = new RelayCommand(Stop, () =>
            {
                if (channel.State == ChannelState.Idle ||
                    channel.State == ChannelState.EStop) return false;
                return true;
            });

            // Outside Inc mode, every axis's Distance is reset to the stored UserDistance when the
            // view model is built.
            if (channel.Mode != "Inc") {
                for (int i = 0; i < channel.Axes.Length; i++) {
                    increase[i].Distance = increase.UserDistance;
                }
            }
            InitControlPadCommand = new RelayCommand(() =>
            {
                RaisePropertyChanged(() => ManualFlag);
            });
            // From here on the timer refreshes the bound properties; this point is reached only
            // when every component was found.
            Runtime.Instance.Application.MajorTimer.Tick += MajorTimer_Tick;
            channel.ModeChanged += Channel_ModeChanged;
            SD.ResourceService.LanguageChanged += (s, e) => { RaisePropertyChanged(() => CurrentWorkCoor); };
            // The CodeView follows AutoPath one-way; AutoPath is "#" plus the channel name plus
            // ".Auto", set earlier in the constructor.
            codeView = new CodeView();
            System.Windows.Data.Binding binding = new System.Windows.Data.Binding();
            binding.Source = this;
            binding.Path = new PropertyPath("AutoPath");
            binding.Mode = BindingMode.OneWay;
            codeView.SetBinding(CodeView.SourceProperty, binding);
        }

        /// <summary>
        /// The width is chosen from the axis count: 225 when count mod 6 is 1 or count mod 5 is 0,
        /// else 270. For example, 5 axes gives 225, 7 gives 225 (7 mod 6 = 1), and 4 gives 270. It
        /// is computed on each read with no change notification.
        /// </summary>
        public int AutoWidth { 
            get{

                if (JogCollection.Count % 6 == 1 || JogCollection.Count % 5 == 0) {
                    return 225;
                }
                return 270;
            }
        }
        #endregion
        #region 操作方法
        /// <summary>
        /// When the given TextBox has a validation error, puts the step length back to the Increase
        /// component's value and returns false; otherwise returns true and leaves the value alone.
        /// </summary>
        bool RestoreValue(object parameter) {
            var textBox = parameter as System.Windows.Controls.TextBox;
            if (Validation.GetHasError(textBox)) {
                UserDistance = increase.UserDistance;
                RaisePropertyChanged(() => UserDistance);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Enters simulation only after three checks in order: homing done if the channel needs it,
        /// a program path that is not blank or whitespace, and the channel in Auto mode or switched
        /// there successfully. Any failure logs or returns without setting SimuSwitch.
        /// </summary>
        void TaskSimuMethod() {
            if (Delegate.ModeManager.IsNeedBackHome(channel) && !Delegate.ModeManager.IsHomed(channel)) {
                Log.Warning(
                    ResourceService.GetString("NcTune.MotionControl.NeelBackHome"));
                return;
            }

            if (string.IsNullOrWhiteSpace(auto.FilePath)) {
                Log.Warning(
                    ResourceService.GetString("NcTune.MotionControl.CancelOperation"));
                return;
            }

            if (channel.Mode != "Auto") {
                if (!Delegate.ModeManager.ToAuto(channel)) {
                    return;
                }
            }
            auto.SimuSwitch = true;
        }
        /// <summary>
        /// Flips the gear flag from its current value; IsHWGear picks up the new value on the next
        /// timer tick.
        /// </summary>
        void TaskGearMethod() {
            auto.IsGearEntered = !auto.IsGearEntered;
        }
        bool IsIdle() {
            if (channel.State != ChannelState.Idle) {
                return false;
            }
            return true;
        }
        bool IsEstop() {
            if (channel.State == ChannelState.EStop || channel.State == ChannelState.Fault) {
                return false;
            }
            return true;
        }
        /// <summary>
        /// On OK the track is stopped before the selected path is handed to Auto; cancelling
        /// changes nothing.
        /// </summary>
        void FileLoad() {
            OpenFileDialog o = new OpenFileDialog();
            o.RestoreDirectory = true;
            o.Filter = ResourceService.GetString("NcTune.MotionControl.Menu.FileFilter");
            DialogResult d = o.ShowDialog();
            if (d == DialogResult.OK) {
                track.Stop = true;
                auto.LoadFile = o.FileName;
            }

        }

        /// <summary>
        /// The track is stopped first, then the unload is requested.
        /// </summary>
        void FileUnload() {
            track.Stop = true;
            auto.Unload = true;
        }

        /// <summary>
        /// There are three cases. Hold continues the paused program at once. Simulation asks for
        /// confirmation when ContinueWithoutAdvAuto is set to always show, then starts. Otherwise
        /// the method checks homing, switches to Auto, requires a loaded program and confirms
        /// before starting. Only the dialog answer "Yes" proceeds.
        /// </summary>
        void Start() {
            if (channel.State == ChannelState.Hold) {
                auto.Continue = true;
            }else if (auto.IsSimulation) {
                if (ContinueWithoutAdvAuto.IsAlwaysShowTheMessage) {
                    var result = Input.ShowDialog("NcTune", new ContinueWithoutAdvAuto(), null);
                    if (result != "Yes") {
                        return;
                    }
                }
                auto.StartOrContinue = true;
            } else {

                if (Delegate.ModeManager.IsNeedBackHome(channel) && !Delegate.ModeManager.IsHomed(channel)) {
                    Log.Warning(
                        ResourceService.GetString("NcTune.MotionControl.NeelBackHome"));
                    return;
                }

                // The mode switch happens before the file check, so with no program loaded the
                // channel is still left in Auto.
                if (channel.Mode != "Auto") {
                    if (!Delegate.ModeManager.ToAuto(channel)) {
                        return;
                    }

                }

                if (string.IsNullOrEmpty(auto.FilePath)) {
                    Log.Warning(
                        ResourceService.GetString("NcTune.MotionControl.NotLoadFile"));
                    return;
                }
                if (ContinueWithoutAdvAuto.IsAlwaysShowTheMessage) {
                    var result =Input.ShowDialog("NcTune", new ContinueWithoutAdvAuto(), null);
                    if (result != "Yes") {
                        return;
                    }
                }
                auto.StartOrContinue = true;
            }
        }
        bool CanExecuteStart() {
            if (channel.State == ChannelState.Idle || channel.State == ChannelState.Hold) {
                return true;
            }
            return false;
        }

        void Pause() {
            channel.Pause = true;
        }

        /// <summary>
        /// Checks homing and asks for confirmation when required, then switches the channel to Auto
        /// and sets Resume.
        /// </summary>
        void Resume() {
            if (Delegate.ModeManager.IsNeedBackHome(channel)) {
                if (!Delegate.ModeManager.IsHomed(channel)) {
                    Log.Warning(
                        ResourceService.GetString("NcTune.MotionControl.NeelBackHome"));
                    return;
                }
            }

            if (ContinueWithoutAdvAuto.IsAlwaysShowTheMessage) {
                var result = Input.ShowDialog("NcTune", new ContinueWithoutAdvAuto(), null);
                if (result != "Yes") {
                    return;
                }
            }
            Delegate.ModeManager.ToAuto(channel);
            auto.Resume = true;
        }
        bool CanExecuteResume() {
            if (channel.State != ChannelState.Idle) {
                return false;
            }
            return true;
        }

        void Stop() {
            channel.Stop = true;
        }

        /// <summary>
        /// Refused while homing is outstanding. A channel in Home mode is first moved to manual,
        /// and if that fails nothing runs. The move itself is a code line written to Auto, which is
        /// then told to start.
        /// </summary>
        void BackHome() {
            if (Delegate.ModeManager.IsNeedBackHome(channel)) {
                if (!Delegate.ModeManager.IsHomed(channel)) {
                    Log.Warning(
                        ResourceService.GetString("NcTune.MotionControl.NeelBackHome"));
                    return;
                }
            }
            if (channel.Mode =="Home") {
                if (!Delegate.ModeManager.ToManual(channel)) {
                    return;
                }
            }
            auto.Code = "%% Location.ToOrigin()";
            auto.StartCode = true;
        }
        bool CanExecuteBackHome() {
            return channel.State == ChannelState.Idle;
        }

        /// <summary>
        /// Same sequence as BackHome, with the fixed-position code line instead.
        /// </summary>
        void BackFixedPosition() {
            if (Delegate.ModeManager.IsNeedBackHome(channel)) {
                if (!Delegate.ModeManager.IsHomed(channel)) {
                    Log.Warning(
                        ResourceService.GetString("NcTune.MotionControl.NeelBackHome"));
                    return;
                }
            }
            if (channel.Mode == "Home") {
                if (!Delegate.ModeManager.ToManual(channel)) {
                    return;
                }
            }
            auto.Code = "%% Location.ToFixedPosition()";
            auto.StartCode = true;
        }

        bool CanExecuteBackFixedPosition() {
            return channel.State == ChannelState.Idle;
        }



        /// <summary>
        /// Maps Jog, HW and Inc to manual flags 0, 1 and 2 in ModeManager's per-channel table. Any
        /// other mode, such as Auto or the empty string set in the constructor, leaves the table
        /// entry alone, and ManualFlag then mirrors whatever the table holds.
        /// </summary>
        void SetManualMode(string mode) {
            switch (mode) {
                case "Jog":
                    Delegate.ModeManager.ManualFlag[channel.Index] = 0;
                    break;
                case "HW":
                    Delegate.ModeManager.ManualFlag[channel.Index] = 1;
                    break;
                case "Inc":
                    Delegate.ModeManager.ManualFlag[channel.Index] = 2;
                    break;
            }
            ManualFlag = Delegate.ModeManager.ManualFlag[channel.Index];
        }

        #endregion
        #region 事件
        /// <summary>
        /// For every axis, swaps the JogInfo's four commands to the increment set in Inc mode or
        /// the jog set in Jog mode. Other modes keep whichever set was last assigned, which starts
        /// as the jog set from the constructor.
        /// </summary>
        void Channel_ModeChanged(object sender, ChannelModeChangedEventArgs e) {
            for (int i = 0; i < channel.Axes.Length; i++) {
                JogInfo jogInfo = JogCollection[i];
                if (channel.Mode == "Inc") {
                    jogInfo.PositiveStart = increaseCommandInfoList[i].PositiveStart;
                    jogInfo.PositiveStop = increaseCommandInfoList[i].PositiveStop;
                    jogInfo.NegativeStart = increaseCommandInfoList[i].NegativeStart;
                    jogInfo.NegativeStop = increaseCommandInfoList[i].NegativeStop;
                } else if (channel.Mode == "Jog") {
                    jogInfo.PositiveStart = jogCommandInfoList[i].PositiveStart;
                    jogInfo.PositiveStop = jogCommandInfoList[i].PositiveStop;
                    jogInfo.NegativeStart = jogCommandInfoList[i].NegativeStart;
                    jogInfo.NegativeStop = jogCommandInfoList[i].NegativeStop;
                }
            }
        }
        /// <summary>
        /// Runs on each major timer tick and pulls controller state into the bound properties; each
        /// setter raises a notification only when its value changed.
        /// </summary>
        void MajorTimer_Tick(object sender, EventArgs e) {
            if (channel == null || coor == null) {
                return;
            }

            // The step is read from axis 0 only and assigned to the field directly, so the
            // setter's controller write is skipped and the value is not echoed back.
            if (userDistance != increase[0].Distance) {
                userDistance = increase[0].Distance;
                RaisePropertyChanged("UserDistance");
            }
            this.FileName = auto.FilePath;
            this.IsSimulation = auto.IsSimulation;
            this.IsHWGear = auto.IsGearEntered; 
            this.Mode = channel.Mode;
            this.State = channel.State;
            this.CurrentWorkCoor = coor.WorkCoorType;
            // Coordinates are refreshed in place per axis instead of rebuilding the collection.
            for (int i = 0; i < channel.Axes.Length; i++) {
                var coordinateInfo = CoordinateCollection[i];
                coordinateInfo.Update();
            }
        }

        #endregion


    }
}
