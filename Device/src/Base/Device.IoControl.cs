using System;
using System.IO;

namespace Bravevia.MotionControl
{
    public enum DeviceOpenOrder
    {
        PhysicalDeviceFirst,
        PhysicalDeviceOnly,
        SimulatingDeviceFirst,
        SimulatingDeviceOnly,
    }

    public unsafe partial class Device
    {
        /// <summary>
        /// Sends one request to the driver of the open device (the board or the simulator). A
        /// request the driver refuses throws an IOException.
        /// </summary>
        internal void DeviceIoControl(FNAP_HEADER* header)
        {
            bool done = IsPhysicalDevice
                ? NativeMethods.DeviceIoControl(m_hDevice, header)
                : Simulator.DeviceIoControl(m_hDevice, header);
            if (!done)
            {
                throw new IOException("DeviceIoControl " + Helper.AsciizToString(header->szFunctionName, FNAP_HEADER.c_nFNAP_FUNNAME_LENGTH));
            }
        }

        /// <summary>
        /// Tells the driver which controller of which type sits on each bus.
        /// </summary>
        private void ConfigureControllerInfo(ControllerInfo[] info)
        {
            FNAP_CONTROLLER_INFO conf = new FNAP_CONTROLLER_INFO();
            FNAP_HEADER.Initialize(out conf.Header, sizeof(FNAP_CONTROLLER_INFO), 0, FnapName, "FnapConfigureControllerInfo");
            int count = info == null ? 0 : Math.Min(info.Length, FNAP_CONTROLLER_INFO.c_nMaxController);
            conf.nNumofController = count;
            for (int i = 0; i < count; i++)
            {
                CONTROLLER_TYPE* t = conf.Type(i);
                t->nBusNo = info[i].BusNo;
                t->nControllerNo = info[i].ControllerNo;
                Helper.StringToAsciiz(info[i].ControllerName ?? string.Empty, t->szTypeName, 32);
            }
            DeviceIoControl(&conf.Header);
        }

        /// <summary>
        /// Takes the device's and the adapter's driver areas and reads the registration.
        /// </summary>
        private void Configure()
        {
            FNAP_DEVICE_CONFIGURE conf = new FNAP_DEVICE_CONFIGURE();
            FNAP_HEADER.Initialize(out conf.Header, sizeof(FNAP_HEADER), sizeof(FNAP_DEVICE_CONFIGURE), FnapName, "FnapDeviceConfigure");
            DeviceIoControl(&conf.Header);
            m_pDeviceSW = conf.pDeviceSW;
            isEstop = (bool*)&m_pDeviceSW->bEstop;
            enablePrint = (bool*)&m_pDeviceSW->bEnablePrint;
            enablePlc = (bool*)&m_pDeviceSW->bEnablePlc;
            numOfBusController = &m_pDeviceSW->nNumOfBusController;

            pAdapter = GetAdapter(FnapName);
            AdapterSpace = new ConfigUserSpace(this, FnapName + ".UserSpace");
            RegInfo = new RegisterInfo(IsPhysicalDevice);
        }

        /// <summary>
        /// The native licence check of the axis, channel and module limits.
        /// </summary>
        private bool CheckPermission(int maxAxis, int maxChannel, string modules)
        {
            return NativeMethods.CheckPermission(maxAxis, maxChannel, modules);
        }
    }

    public unsafe partial class Adapter
    {
        public string TypeName
        {
            get { return Helper.AsciizToString(m_pAdapterSW->szTypeName, 32); }
        }

        /// <summary>
        /// After the driver was halted for a reconnect: the error counts start over.
        /// </summary>
        internal void OnReconnect()
        {
            logNumber = 0;
            updateCount = 0;
        }
    }
}
