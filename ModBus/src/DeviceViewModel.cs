using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Text;
using System.Xml.Serialization;

namespace ModBus
{
    /// <summary>Serial settings of one inverter.</summary>
    public class DeviceSettingViewModel
    {
        public byte SlaveAddress { get; set; } = 1;
        public string PortName { get; set; }
        public int BaudRate { get; set; } = 9600;
        public string Parity { get; set; } = "None";
        public int DataBits { get; set; } = 8;
        public int StopBits { get; set; } = 2;
    }

    /// <summary>
    /// One inverter: how it is reached (CommMode 0 TCP at IP:Port, else serial by DeviceSetting),
    /// its parameter list (ParamFile, CSV) and the parameters waiting to be read or written.
    /// </summary>
    public class DeviceViewModel : INotifyPropertyChanged
    {
        private bool isConnected;

        public int DeviceNo { get; set; }
        public string DeviceName { get; set; }
        public int CommMode { get; set; } = 1;
        public string IP { get; set; } = "127.0.0.1";
        public int Port { get; set; } = 5020;
        public bool Enable { get; set; }
        public DeviceSettingViewModel DeviceSetting { get; set; } = new DeviceSettingViewModel();
        public string ParamFile { get; set; }
        public string AlarmFile { get; set; }
        public string ControlFile { get; set; }

        [XmlIgnore]
        public bool IsConnected
        {
            get { return isConnected; }
            set
            {
                isConnected = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("IsConnected"));
            }
        }

        [XmlIgnore]
        public ModBusRtu ModbusRtu { get; set; }

        [XmlIgnore]
        public ObservableCollection<ParamViewModel> ParamInfos { get; } = new ObservableCollection<ParamViewModel>();

        /// <summary>Parameters to read; the read timer takes them from the end.</summary>
        [XmlIgnore]
        public List<ParamViewModel> ReadControls { get; } = new List<ParamViewModel>();

        /// <summary>Edited parameters to write, in order.</summary>
        [XmlIgnore]
        public List<ParamViewModel> WriteControls { get; } = new List<ParamViewModel>();

        [XmlIgnore]
        public ParamViewModel CurParam { get; set; }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>Makes the driver for the device's mode and loads its parameter list.</summary>
        public void Init()
        {
            ModbusRtu = new ModBusRtu(this);
            ParamInfos.Clear();
            if (string.IsNullOrEmpty(ParamFile) || !File.Exists(ParamFile)) return;
            foreach (var p in ReadParams(ParamFile)) ParamInfos.Add(p);
        }

        /// <summary>
        /// Parameters of a CSV file as Export writes it: a header line, then RegAddr, ParamNo,
        /// Name, CurValue, DefaultV, MinV, MaxV, Unit, Attri, Multiple, Desc.
        /// </summary>
        public static List<ParamViewModel> ReadParams(string file)
        {
            var list = new List<ParamViewModel>();
            string[] lines = File.ReadAllLines(file, Encoding.Default);
            for (int i = 1; i < lines.Length; i++)
            {
                string[] d = lines[i].Trim().Split(',');
                if (d.Length <= 10) continue;
                list.Add(new ParamViewModel
                {
                    RegAddr = d[0], ParamNo = d[1], Name = d[2], CurValue = d[3], DefaultV = d[4], MinV = d[5],
                    MaxV = d[6], Unit = d[7], Attri = d[8], Multiple = d[9], Desc = d[10],
                });
            }
            return list;
        }

        /// <summary>Writes the parameter list with its current values as CSV.</summary>
        public bool SaveParam(string file)
        {
            try
            {
                var sb = new StringBuilder();
                sb.AppendLine("RegAddr,ParamNo,Name,CurValue,DefaultV,MinV,MaxV,Unit,Attri,Multiple,Desc");
                foreach (var p in ParamInfos)
                {
                    sb.AppendLine(string.Join(",", p.RegAddr, p.ParamNo, p.Name, p.CurValue, p.DefaultV, p.MinV, p.MaxV, p.Unit, p.Attri, p.Multiple, p.Desc));
                }
                File.WriteAllText(file, sb.ToString(), Encoding.Default);
                return true;
            }
            catch (Exception ex)
            {
                Bravevia.Phoenix.LogService.Log.Error(ex.ToString());
                return false;
            }
        }
    }
}
