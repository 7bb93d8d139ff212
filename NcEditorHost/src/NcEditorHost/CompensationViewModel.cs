/*
 * Backs a compensation settings dialog. Its type and width live in a static CompensationModel
 * shared by every instance. A lazily created singleton loads that model and watches type changes
 * to enable or disable the width box. On OK it saves the model and then either sends a clear
 * message through NcEditorMessenger or passes a side code and a formatted parameter string to the
 * editor adapter. Closing the dialog closes whichever application window is active.
 */
using System;
using System.ComponentModel;
using WaterJetControls;
using System.Windows.Input;
using System.Windows;
using System.Runtime.InteropServices;

namespace NcEditorHost
{
    class CompensationViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Set only by Instance; the constructor checks it so that later constructions reload data.
        /// </summary>
        private static CompensationViewModel instance = null;
        private static CompensationModel Model { get; set; } = new CompensationModel();

        public CompensationViewModel()
        {
            // While Instance is building the singleton this is still null, so loading is left to
            // Initialize. Any later construction refreshes the shared model through the singleton
            // instead.
            if (instance != null)
            {
                Instance.LoadData();
            }
        }
        public static CompensationViewModel GetObject()
        {
            return Instance;
        }
        public void Initialize()
        {
            // Subscribing to its own event keeps TextBoxEnabled in step with CompensationType from
            // this point on.
            this.PropertyChanged += ViewModel_PropertyChanged;
            Instance.LoadData();
        }
        public static CompensationViewModel Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new CompensationViewModel();
                    instance.Initialize();
                }
                return instance;
            }
        }
        
        public int CompensationType
        {
            get { return Model.CompensationType; }
            set
            {
                Model.CompensationType = value;
                this.OnPropertyChanged("CompensationType");
            }
        }
        public double CompensationWidth
        {
            get { return Model.CompensationWidth; }
            set
            {
                Model.CompensationWidth = value;
                this.OnPropertyChanged("CompensationWidth");
            }
        }

        private bool textBoxEnabled = true;
        public bool TextBoxEnabled
        {
            get { return textBoxEnabled; }
            set
            {
                textBoxEnabled = value;
                this.OnPropertyChanged("TextBoxEnabled");
            }
        }
        public void LoadData()
        {
            Model.LoadData();
            // Sets the singleton's flag, not necessarily this object's; the width box is disabled
            // only for TypeNone.
            Instance.TextBoxEnabled = !(CompensationType == (int)CompensationModel.CompensationTypeEnum.TypeNone);  
        }
        public void Save()
        {
            Model.SaveData();
        }
        #region 点击事件
        /// <summary>
        /// Saving comes first so the stored settings match what is sent; this expression-bodied
        /// property builds a new command on each read.
        /// </summary>
        public ICommand OKClicked =>
            new EventCommand<object>(o =>
            {
                Save();
                if (CompensationType == (int)CompensationModel.CompensationTypeEnum.TypeNone)
                {
                    NcEditorMessenger.SendNcEditorMessage("ClearCrc");
                }
                else
                {
                    SendNcEditorMsg();
                }
                Close();
            });

        public ICommand CancelClicked =>
            new EventCommand<object>(o =>
            {
                Close();
            });

        #endregion
        private void Close()
        {
            // Only the window that is currently active is closed.
            foreach (var item in Application.Current.Windows)
            {
                if ((item as Window).IsActive)
                {
                    (item as Window).Close();
                }
            }
        }
        public Array TypesSource
        {
            get
            {
                string[] arrayType = new string[]{
                    CompensationModel.CompensationTypeAuto,
                    CompensationModel.CompensationTypeLeft,
                    CompensationModel.CompensationTypeRight,
                    CompensationModel.CompensationTypeNone
                };
                return arrayType;
            }
        }
        private void SendNcEditorMsg()
        {
            // The side code is passed both as the pointer-sized argument and inside the text
            // buffer; SendAllNcEditorMsg differs only in the message name.
            NcEditorMainViewHost.Instance.Adapter.SendNcEditorMsg("AutoAddCrcBySideforSelect", new IntPtr(TranslateIntoInt()), FormMessageBuffer());
        }
        private void SendAllNcEditorMsg()
        {
            NcEditorMainViewHost.Instance.Adapter.SendNcEditorMsg("AutoAddCrcBySideforAll", new IntPtr(TranslateIntoInt()), FormMessageBuffer());
        }
        private IntPtr FormMessageBuffer()
        {
            // Doubled braces are literal braces in string.Format. The width is halved into both
            // radii, so a width of 0.4 gives OutRadius=0.2 and InRadius=0.2. The text is copied as
            // ANSI into unmanaged memory, and its pointer goes to the adapter.
            return Marshal.StringToHGlobalAnsi(string.Format("T={{Crc={{Type={0},TransType={1},OutRadius={2},InRadius={3},ApplyToUnclose={4},TechnicMethod=1,NarrowSlit=0,}},}}", TranslateIntoInt(), 1, CompensationWidth / 2, CompensationWidth / 2, 1));
        }
        public bool AutoSetCompensation
        {
            set
            {
                // Only true sends the message; false does nothing, and the property has no getter.
                if(value == true)
                {
                    SendAllNcEditorMsg();
                }
            }
        }
        private int TranslateIntoInt()
        {
            // Starting at 0 means TypeNone, or any value not listed, maps to the same code as
            // TypeRight; for example TypeLeft yields 2 and TypeAuto yields 1.
            int number = 0;
            switch (CompensationType)
            {
                case (int)CompensationModel.CompensationTypeEnum.TypeLeft:
                    number=2;
                    break;
                case (int)CompensationModel.CompensationTypeEnum.TypeRight:
                    number=0;
                    break;
                case (int)CompensationModel.CompensationTypeEnum.TypeAuto:
                    number=1;
                    break;
            }
            return number;
        }
        public event PropertyChangedEventHandler PropertyChanged;
        public void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged.Invoke(this, new PropertyChangedEventArgs(propertyName));
            }

        }
        private void ViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only type changes matter here; setting TextBoxEnabled raises its own notification,
            // which this check then ignores.
            if (e.PropertyName == "CompensationType")
            {
                if (CompensationType == (int)CompensationModel.CompensationTypeEnum.TypeNone)
                {
                    TextBoxEnabled = false;
                }
                else
                {
                    TextBoxEnabled = true;
                }
            }
        }

    }
}
