/*
 * Workbench view that hosts the port configuration control and tracks whether any bit port has
 * unsaved changes. Every BitPort change recomputes the flag by scanning all ports of all
 * controllers in DeviceConfigViewModel.BusLinks for IsModified, then notifies the workbench. Save
 * writes the active bit port file through the view model and recomputes the flag the same way.
 */
using System;
using System.Linq;

namespace NcConfig
{
    /// <summary>
    /// ViewContent for the port configuration.
    /// </summary>
    public class DeviceConfigViewContent : ICSharpCode.SharpDevelop.Workbench.AbstractViewContentWithoutFile
    {
        private PortConfig view ;
        private bool isDirry = false;
        public override object Control
        {
            // Created on first access and reused afterwards.
            get { return view ?? (view = new PortConfig()); }
        }

        public DeviceConfigViewContent() {
            BitPort.PortPropertyChanged -= BitPort_PortPropertyChanged;
            BitPort.PortPropertyChanged += BitPort_PortPropertyChanged;
        }

        private void BitPort_PortPropertyChanged(object sender,PortChangedArgs e)
        {
            CheckIsDirty();
            // Raised after every port change, even when the flag did not change.
            base.RaiseIsDirtyChanged();
        }

        public override void Load()
        {
      
        }

        public override void Save()
        {
           DeviceConfigViewModel.SavePortConfigInObject();
            CheckIsDirty();
            base.RaiseIsDirtyChanged();
        }

        public override bool IsDirty {
            get {
                return isDirry;
            }
        }

        public override bool IsReadOnly {
            get {
                return false;
            }
        }

        public override bool IsViewOnly
        {
            get
            {
               return false;
            }
        }

        private void CheckIsDirty()
        {
            isDirry = false;
            foreach (var businfo in DeviceConfigViewModel.BusLinks)
            {
                foreach (var controller in businfo.Value.Controllers)
                {
                    // One modified port is enough, but the scan still visits the remaining
                    // controllers.
                    if (controller.Ports.Where(port => { return port.IsModified; }).Count() > 0)
                    {
                        isDirry = true;
                    }

                }
            }
        }
    }
}
