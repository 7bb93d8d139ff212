using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using ICSharpCode.Core;

namespace NcTune.BusAdjust
{
    /// <summary>
    /// The driver parameter pad's data: the bus axes to choose from ("all" first, index -1), the
    /// parameters of the chosen drive (Params), a grid of every parameter of every drive
    /// (AllParams, one column per axis), and the refresh/import/export/factory-reset commands.
    /// </summary>
    public class DriverParameterViewModel : INotifyPropertyChanged
    {
        private readonly ServoManager servos;
        private readonly Channels channels;
        private BusAxisEntity selectedBusAxis;

        public DriverParameterViewModel(ServoManager servos, Channels channels)
        {
            this.servos = servos;
            this.channels = channels;
            BusAxes = new ObservableCollection<BusAxisEntity> { new BusAxisEntity(-1, ResourceService.GetString("NcTune.BusAdjust.AllAxes")) };
            for (int i = 0; i < servos.Count; i++)
            {
                BusAxes.Add(new BusAxisEntity(i, servos[i].Axis.Name));
            }
            Params = new ObservableCollection<DriverParameterInfo>();
            AllParams = new ObservableCollection<ParamInfo>();
            RefreshCommand = new RefreshCommand(this, servos);
            ImportCommand = new ImportCommand(this, servos);
            ExportCommand = new ExportCommand(this, servos);
            FactoryResetCommand = new FactoryResetCommand(this, servos);
            SelectedBusAxis = BusAxes[0];
            servos.ParamValueChanged += (s, e) => OnPropertyChanged("Params");
        }

        public ObservableCollection<BusAxisEntity> BusAxes { get; private set; }

        /// <summary>The chosen drive; index -1 (all) leaves Params empty.</summary>
        public BusAxisEntity SelectedBusAxis
        {
            get { return selectedBusAxis; }
            set
            {
                selectedBusAxis = value;
                Params.Clear();
                var param = value != null && value.Index >= 0 ? servos[value.Index].Param : null;
                if (param != null)
                {
                    foreach (var id in param.Params.Keys.OrderBy(k => k)) Params.Add(new DriverParameterInfo(param, id));
                }
                OnPropertyChanged("SelectedBusAxis");
            }
        }

        public ObservableCollection<DriverParameterInfo> Params { get; private set; }

        public ObservableCollection<ParamInfo> AllParams { get; private set; }

        /// <summary>The value cell chosen in the all-drives grid.</summary>
        public DriverParameterInfo GdAllSelectedItem { get; set; }

        /// <summary>Set while an operation started from this pad runs (its progress is shown).</summary>
        public bool Tag { get; set; }

        public DriverParameterView OwnerView { get; set; }

        public ICommand RefreshCommand { get; private set; }

        public ICommand ImportCommand { get; private set; }

        public ICommand ExportCommand { get; private set; }

        public ICommand FactoryResetCommand { get; private set; }

        /// <summary>Drive parameters may be written only while no channel moves (each Idle or EStop).</summary>
        public bool CanAllCannelExecute()
        {
            return channels == null || channels.All(c => c.State == ChannelState.Idle || c.State == ChannelState.EStop);
        }

        /// <summary>
        /// Fills the all-drives grid: a row per parameter ID, a value column per drive (its axis
        /// name); also gives the view's axis chooser and single-drive grid their sources.
        /// </summary>
        public void UpdateAllResource(DataGrid grid)
        {
            AllParams.Clear();
            var rows = new SortedDictionary<int, ParamInfo>();
            for (int i = 0; i < servos.Count; i++)
            {
                var param = servos[i].Param;
                if (param == null) continue;
                foreach (var id in param.Params.Keys)
                {
                    ParamInfo row;
                    if (!rows.TryGetValue(id, out row)) rows[id] = row = new ParamInfo(param.Params[id]);
                    row.Params[servos[i].Axis.Name ?? i.ToString()] = new DriverParameterInfo(param, id);
                }
            }
            foreach (var row in rows.Values) AllParams.Add(row);

            if (grid != null)
            {
                grid.AutoGenerateColumns = false;
                grid.Columns.Clear();
                grid.Columns.Add(new DataGridTextColumn { Header = "ID", Binding = new Binding("IDStr"), IsReadOnly = true });
                grid.Columns.Add(new DataGridTextColumn { Header = ResourceService.GetString("NcTune.BusAdjust.Name"), Binding = new Binding("Name"), IsReadOnly = true });
                for (int i = 0; i < servos.Count; i++)
                {
                    string header = servos[i].Axis.Name ?? i.ToString();
                    grid.Columns.Add(new DataGridTextColumn { Header = header, Binding = new Binding("Params[" + header + "].ValStr") });
                }
                grid.ItemsSource = AllParams;
            }
            if (OwnerView != null)
            {
                OwnerView.cmbAxisIndex.DisplayMemberPath = "Value";
                OwnerView.cmbAxisIndex.ItemsSource = BusAxes;
                OwnerView.cmbAxisIndex.SetBinding(System.Windows.Controls.Primitives.Selector.SelectedItemProperty, new Binding("SelectedBusAxis") { Source = this, Mode = BindingMode.TwoWay });
                OwnerView.gd.ItemsSource = Params;
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }

    /// <summary>One parameter of the all-drives grid: its description and its value on each drive (by axis name).</summary>
    public class ParamInfo
    {
        public ParamInfo(Bravevia.Phoenix.MotionControl.BusServo.ServoParamInfo info)
        {
            IDStr = info.IDStr;
            Name = info.Name;
            Unit = info.Unit;
            Range = info.RangeStr;
            Params = new Dictionary<string, DriverParameterInfo>();
        }

        public string IDStr { get; private set; }

        public string Name { get; private set; }

        public string Unit { get; private set; }

        public string Range { get; private set; }

        public Dictionary<string, DriverParameterInfo> Params { get; private set; }
    }
}
