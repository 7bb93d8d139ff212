using System.Collections.Generic;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using ICSharpCode.Core.Presentation;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using System.IO;
using ICSharpCode.SharpDevelop;
using NcConfig.ConfigHelper;

namespace NcConfig
{
    /// <summary>
    /// Configuration File of controller.
    /// </summary>
    public class Controller : ObservableObject
    {
        /// <summary>
        /// Initialize a new instance of the <see cref="NcConfig.Controller"/> class.
        /// <param name="link">The link in which the controller is placed.</param>
        /// <param name="name">The assemble-name of the controller.</param>
        /// <param name="controllerInfo">The informatioin of the controller.</param>
        /// <param name="isNew">Whether the controller is new.</param>
        /// </summary>
        public Controller(Link link, string name, ControllerInfo controllerInfo, bool isNew)
        {
            Link = link;
            ControllerName = name;
            this.ControllerInfo = controllerInfo;
            // The ports are copies, so edits made to this controller do not change the shared port
            // tables.
            Ports = new List<BitPort>(100);
            DeleteCtrlCommand = new RelayCommand(DeleteCtrl);
            MoveUpCommand = new RelayCommand(MoveUp);
            MoveDownCommand = new RelayCommand(MoveDown);

            // Board cards and PS2 panels have no bit ports, so their port list stays empty.
            if (controllerInfo.Category == ControllerCategory.BOARDCARD ||
                controllerInfo.Category == ControllerCategory.PS2PANEL)
                return;

            // If no port info is found, the user is warned and the controller is kept with no
            // ports.
            if (!DeviceConfigViewModel.ControllerPorts.ContainsKey(name))
            {
                MessageBox.Show(ICSharpCode.Core.ResourceService.GetString("NcConfig.Topology.Controller.PortNoConfigInfo"), ConfigManager.ProcessName, MessageBoxButton.OK,
                  MessageBoxImage.Asterisk);
                return;
            }

            // A new controller takes the raw default ports; an existing one takes the configured
            // ports. Raw_ControllerPorts is not checked for the name, so indexing it throws if the
            // name is missing.
            var ports = isNew ? DeviceConfigViewModel.Raw_ControllerPorts[name] : DeviceConfigViewModel.ControllerPorts[name];
            foreach (var port in ports)
            {
                Ports.Add((BitPort)port.Clone());
            }
        }

        /// <summary>
        /// Initialize a new instance of the <see cref="NcConfig.Controller"/> class.
        /// <param name="link">The link in which the controller is placed.</param>
        /// <param name="name">The assemble-name of the controller.</param>
        /// <param name="controllerInfo">The informatioin of the controller.</param>
        /// <param name="ports">The port informatioin of the controller.</param>
        /// </summary>
        public Controller(Link link, string name, ControllerInfo controllerInfo, List<BitPort> ports)
        {
            Link = link;
            ControllerName = name;
            this.ControllerInfo = controllerInfo;
            Ports = new List<BitPort>(100);
            DeleteCtrlCommand = new RelayCommand(DeleteCtrl);
            MoveUpCommand = new RelayCommand(MoveUp);
            MoveDownCommand = new RelayCommand(MoveDown);

            if (controllerInfo.Category == ControllerCategory.BOARDCARD ||
                controllerInfo.Category == ControllerCategory.PS2PANEL)
                return;

            foreach (var port in ports)
            {
                Ports.Add((BitPort)port.Clone());
            }
        }

        internal ControllerInfo ControllerInfo
        {
            get;
            set;
        }

        public Link Link
        {
            get;
            set;
        }

        /// <summary>
        /// Gets the assemble-name of the controller.
        /// </summary>
        public string ControllerName
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets the port informatioin of the controller.
        /// </summary>
        public List<BitPort> Ports
        {
            get;
            private set;
        }

        private string controllerObjectName;
        public string ControllerObjectName
        {
            get
            {
                return controllerObjectName;
            }
            internal set
            {
                controllerObjectName = value;
                // The new name is pushed to every port, so their PortAddress values follow the
                // rename.
                Ports.ForEach(o => o.CtrlName = controllerObjectName);
                RaisePropertyChanged("ControllerObjectName");
            }
        }

        /// <summary>
        /// Gets the category of the controller.
        /// </summary>
        public ControllerCategory Category
        {
            get
            {
                return ControllerInfo.Category;
            }
        }

        /// <summary>
        /// Gets the icon of the controller.
        /// </summary>
        public BitmapSource Icon
        {
            get
            {
                return ControllerInfo.Icon;
            }
        }

        public ICommand DeleteCtrlCommand
        {
            get;
            private set;
        }

        private void DeleteCtrl()
        {
            Link.Controllers.Remove(this);
        }

        public ICommand MoveUpCommand
        {
            get;
            private set;
        }

        private void MoveUp()
        {
            int index = Link.Controllers.IndexOf(this);
            // Assumes this controller is in Link.Controllers; if IndexOf returns -1, the indexing
            // below throws.
            if (index == 0) return;
            var temp = Link.Controllers[index - 1];
            Link.Controllers[index - 1] = this;
            Link.Controllers[index] = temp;
        }

        public ICommand MoveDownCommand
        {
            get;
            private set;
        }

        private void MoveDown()
        {
            int index = Link.Controllers.IndexOf(this);
            // An index of -1 is not caught here either.
            if (index == Link.Controllers.Count - 1) return;
            var temp = Link.Controllers[index + 1];
            Link.Controllers[index + 1] = this;
            Link.Controllers[index] = temp;
        }
    }
}
