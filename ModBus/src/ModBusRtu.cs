/*
 * Reads and writes single holding registers on a device reached over TCP/IP or a serial line,
 * through the WSMBT or WSMBS control picked by the device's CommMode. The constructor creates one
 * control. Connect configures and opens it, or borrows the controls of another connected device
 * with the same port name. TestConnect wraps Connect and sets the device's IsConnected flag, which
 * ReadData and WriteData require before they pause the manager's timers and call ExecuteFunction.
 * ExecuteFunction parses the hex register address, scales values by the parameter's Multiple,
 * stores read results back into CurValue and maps each library result to an ErrorCodeFlag. The
 * address and buffer fields are instance state, rewritten on every call.
 */
using System;
using System.Linq;
using System.Text;
using WSMBS;
using WSMBT;

namespace ModBus
{
    /// <summary>
    /// One instance per device; after Connect its control fields may point at the same controls as
    /// another device's instance.
    /// </summary>
    public class ModBusRtu
    {
        /// <summary>
        /// Serial settings copied from DeviceSetting in Connect and pushed onto the serial control
        /// just before it opens.
        /// </summary>
        string portName;
        int baudRate;
        WSMBS.Parity parity;
        int dataBits;
        int stopBits;
        /// <summary>
        /// Defaults only; Connect overwrites both from device.IP and device.Port in TCP/IP mode.
        /// </summary>
        public string Ip = "127.0.0.1";     //IP地址
        public int Port = 5020;             //端口号
        /// <summary>
        /// The constructor creates only the control that matches CommMode; the other stays null
        /// unless Connect copies it from another device.
        /// </summary>
        public WSMBTControl tcpip;       //TCPIP
        public WSMBSControl serial;      //串口

        /// <summary>
        /// Overwritten by Connect from DeviceSetting.SlaveAddress and used as the unit address in
        /// every read and write.
        /// </summary>
        byte slaveAddress = 1;        //从机地址

        bool[] coilsBuffer;           //开关量状态(线圈)
        /// <summary>
        /// Reallocated with one element in each ExecuteFunction call, matching numberOfPoints.
        /// </summary>
        short[] registerBuffer;       //寄存器状态(寄存器)
        ushort startAddress;          //寄存器起始地址

        /// <summary>
        /// Kept at 1 so each read fills exactly registerBuffer[0].
        /// </summary>
        ushort numberOfPoints = 1;    //读取寄存器个数
        /// <summary>
        /// Milliseconds slept before and after each exchange in ReadData and WriteData.
        /// </summary>
        int timeOut = 10;             //通讯响应超时时间

        /// <summary>
        /// Filled by GetTxBuffer/GetRxBuffer after a write so the frames can be logged; the count
        /// each call returns limits how many bytes are printed.
        /// </summary>
        byte[] byteTx = new byte[255];    //TCP协议-发送数据
        byte[] byteRx = new byte[255];    //TCP协议-接收数据

        //构造函数
        public ModBusRtu(DeviceViewModel device)
        {
            // With a null device neither control is created.
            if (device == null) return;
            // CommMode 0 selects TCP/IP; any other value selects the serial control.
            if (device.CommMode == 0)  //TCPIP
            {
                tcpip = new WSMBTControl();
                tcpip.LicenseKey("YOUR_WSMBT_LICENSE_KEY");
                tcpip.ConnectTimeout = 200;  //连接超时
                tcpip.ResponseTimeout = 200;  //响应超时
            }
            else
            {

                serial = new WSMBSControl();
                serial.LicenseKey("YOUR_WSMBS_LICENSE_KEY");
                serial.ResponseTimeout = 200;  //响应超时
            }
        }

        //连接设备
        public bool Connect(DeviceViewModel device)
        {
            // The slave address is taken before the IsConnected check, so it is refreshed even for
            // a device that is already connected.
            if (device == null || device.ModbusRtu == null) return false;
            this.slaveAddress = device.DeviceSetting.SlaveAddress;

            // Connect itself does not set IsConnected; TestConnect sets it and DisConnect clears
            // it.
            if (device.IsConnected)
                return true;

            // A device whose port name matches an already connected one reuses that device's
            // controls and reports success without opening anything or reading a test register.
            // The comparison uses PortName in both modes.
            foreach (var usedDevice in DeviceManager.Instance.UsedDevices)
            {
                if (usedDevice.IsConnected && usedDevice.DeviceSetting.PortName == device.DeviceSetting.PortName)
                {
                    device.ModbusRtu.serial = usedDevice.ModbusRtu.serial;
                    device.ModbusRtu.tcpip = usedDevice.ModbusRtu.tcpip;
                    return true;
                }
            }
            portName = device.DeviceSetting.PortName;
            baudRate = device.DeviceSetting.BaudRate;
            // Only "Odd", "Even" and "None" are mapped; any other string leaves parity at its
            // previous value.
            switch (device.DeviceSetting.Parity)
            {
                case "Odd":
                    parity = WSMBS.Parity.Odd;
                    break;
                case "Even":
                    parity = WSMBS.Parity.Even;
                    break;
                case "None":
                    parity = WSMBS.Parity.None;
                    break;
            }
            dataBits = device.DeviceSetting.DataBits;
            stopBits = device.DeviceSetting.StopBits;

            try
            {
                switch (device.CommMode)
                {
                    case 0:               //TCPIP
                        Ip = device.IP;
                        Port = device.Port;
                        // A zero result from Connect counts as connected; no probe read is made in
                        // this mode.
                        if (tcpip.Connect(Ip, Port) == 0)
                        {
                            return true;
                        }
                        else
                        {
                            return false;
                        }
                    default:              //SerialPort
                        serial.PortName = portName;
                        serial.BaudRate = baudRate;
                        serial.Parity = parity;
                        serial.DataBits = dataBits;
                        serial.StopBits = stopBits;

                        WSMBS.Result result = serial.Open();
                        ErrorCodeFlag testResult = ErrorCodeFlag.SUCCESS;
                        // When the device has parameters, the first one is read as a probe. Only
                        // ISCLOSED fails the connect, so a timeout or a Modbus exception still
                        // counts as connected if the port opened. A good probe also overwrites
                        // that parameter's CurValue.
                        if (device.ParamInfos.Count > 0)
                        {
                            testResult = ExecuteFunction(device, FunctionCodeFlag.ReadHoldingRegisters, device.ParamInfos[0]);
                        }

                        if (result == WSMBS.Result.SMBS_OK && testResult != ErrorCodeFlag.ISCLOSED)
                        {
                            return true;
                        }
                        return false;
                }
            }
            catch (Exception exp)
            {
                // Exceptions from either library are logged and reported as a failed connect.
                Bravevia.Phoenix.LogService.Log.Error(exp.ToString());
                return false;
            }
        }


        //测试连接
        public bool TestConnect(DeviceViewModel device)
        {
            if (device == null || device.ModbusRtu == null) return false;

            // An already connected device is only reported; Connect is not called again.
            if (device.IsConnected)
            {
                Bravevia.Phoenix.LogService.Log.Information(string.Format(Bravevia.Phoenix.Localization.Localizer.LS("ModBus.UI.Connected", "[{0}]{1}:变频器已连接."), device.DeviceNo, device.DeviceName));
                return true;
            }
            bool result = false;
            if (Connect(device))
            {
                Bravevia.Phoenix.LogService.Log.Information(string.Format(Bravevia.Phoenix.Localization.Localizer.LS("ModBus.UI.ConnectOk", "[{0}]{1}:变频器连接成功."), device.DeviceNo, device.DeviceName));
                // This is where IsConnected becomes true; ReadData and WriteData return false
                // until it does.
                device.IsConnected = true;
                result = true;
            }
            else
            {
                Bravevia.Phoenix.LogService.Log.Error(string.Format(Bravevia.Phoenix.Localization.Localizer.LS("ModBus.UI.ConnectFail", "[{0}]{1}:变频器连接失败！"), device.DeviceNo, device.DeviceName));
                device.IsConnected = false;
                result = false;
            }
            return result;
        }

        //关闭连接
        public void DisConnect(DeviceViewModel device)
        {
            if (device == null || device.ModbusRtu == null) return;

            // Closes the control held by this instance, which Connect may have handed to other
            // devices with the same port name; only this device's IsConnected flag is cleared.
            if (device.CommMode == 0)  //TCPIP
            {
                tcpip.Close();
            }
            else
            {
                serial.Close();
            }
            device.IsConnected = false;
        }

        //读取数据
        public bool ReadData(DeviceViewModel device, FunctionCodeFlag functionCode, ParamViewModel param)
        {
            if (device == null || device.ModbusRtu == null) return false;

            if (!device.IsConnected) return false;

            bool isSuccess = false;
            try
            {
                // Both timers are stopped so that timer-driven reads and writes don't run during
                // this exchange. They are restarted after a second pause of timeOut milliseconds.
                DeviceManager.Instance.WriteTimer.Stop();
                DeviceManager.Instance.ReadTimer.Stop();

                System.Threading.Thread.Sleep(this.timeOut);
                ErrorCodeFlag errorCode = ExecuteFunction(device, functionCode, param);
                switch (errorCode)
                {
                    case ErrorCodeFlag.SUCCESS:  //操作成功
                        isSuccess = true;
                        break;
                    // CRC counts as success because, for reads, ExecuteFunction has already
                    // rebuilt the register value from the raw receive bytes in that case.
                    case ErrorCodeFlag.CRC:  //CRC校验错误
                        isSuccess = true;
                        break;
                    // An address error is logged at Information level with the register address;
                    // other failures are logged through Inner together with the error code.
                    case ErrorCodeFlag.ILLEGAL_DATA_ADDRESS:  //Code:2=无效地址
                        isSuccess = false;
                        Bravevia.Phoenix.LogService.Log.Information(string.Format(Bravevia.Phoenix.Localization.Localizer.LS("ModBus.UI.InvalidAddress", "[{0}{1}],{2}:变频器无效地址！"), device.DeviceNo, device.DeviceName, param.RegAddr));
                        break;
                    // Covers timeouts, a closed port, NOT_AVAILABLE and every other Modbus
                    // exception code.
                    default:
                        Bravevia.Phoenix.LogService.Log.Inner(string.Format(Bravevia.Phoenix.Localization.Localizer.LS("ModBus.UI.ReadFail", "[{0}]{1},{2},{3}:变频器读取失败！"), device.DeviceNo, device.DeviceName, param.RegAddr, errorCode));
                        isSuccess = false;
                        break;
                }
                System.Threading.Thread.Sleep(this.timeOut);
                DeviceManager.Instance.WriteTimer.Start();
                DeviceManager.Instance.ReadTimer.Start();
            }
            catch (Exception exp)
            {
                isSuccess = false;
                Bravevia.Phoenix.LogService.Log.Error(exp.ToString());
            }
            return isSuccess;
        }

        /// <summary>
        /// Appends every parameter to ReadControls in reverse order: parameters A, B, C are added
        /// as C, B, A. Nothing is cleared first, so each call appends the full set again.
        /// </summary>
        public void ReadParamInfo(DeviceViewModel device)
        {
            for (int i = device.ParamInfos.Count - 1; i >= 0; i--)
            {
                device.ReadControls.Add(device.ParamInfos[i]);
            }
        }

        //写入数据
        public bool WriteData(DeviceViewModel device, FunctionCodeFlag functionCode, ParamViewModel param)
        {
            bool isSuccess = false;
            if (device == null || device.ModbusRtu == null) return false;

            try
            {
                if (!device.IsConnected) return false;

                // Only the read timer is paused here; the write timer keeps running.
                DeviceManager.Instance.ReadTimer.Stop();
                System.Threading.Thread.Sleep(this.timeOut);
                ErrorCodeFlag errorCode = ExecuteFunction(device, functionCode, param);
                // As in ReadData, a CRC result counts as a successful write. The log shows
                // CurValue as given, before scaling.
                if (errorCode == ErrorCodeFlag.SUCCESS || errorCode == ErrorCodeFlag.CRC)//CRC校验错误
                {
                    Bravevia.Phoenix.LogService.Log.Inner(string.Format(Bravevia.Phoenix.Localization.Localizer.LS("ModBus.UI.WriteOk", "[{0}]{1},{2}={3}:写入成功."), device.DeviceNo, device.DeviceName, param.RegAddr, param.CurValue));
                    isSuccess = true;
                }
                else
                {
                    Bravevia.Phoenix.LogService.Log.Inner(string.Format(Bravevia.Phoenix.Localization.Localizer.LS("ModBus.UI.WriteFail", "[{0}]{1},{2}={3},{4}:写入失败！"), device.DeviceNo, device.DeviceName, param.RegAddr, param.CurValue, errorCode));
                    isSuccess = false;
                }
                System.Threading.Thread.Sleep(this.timeOut);
                DeviceManager.Instance.ReadTimer.Start();
            }
            catch (Exception exp)
            {
                Bravevia.Phoenix.LogService.Log.Error(exp.ToString());
                isSuccess = false;
            }
            return isSuccess;
        }

        //执行功能
        public ErrorCodeFlag ExecuteFunction(DeviceViewModel device, FunctionCodeFlag functionCode, ParamViewModel param)
        {
            // Returns NOT_AVAILABLE without touching the bus when the device, the control for its
            // mode, or RegAddr is missing.
            if (device == null || device.ModbusRtu == null) return ErrorCodeFlag.NOT_AVAILABLE;
            if (device.CommMode == 0)
            {
                if (device.ModbusRtu.tcpip == null)
                    return ErrorCodeFlag.NOT_AVAILABLE;
            }
            else if (device.CommMode == 1)
            {
                if (device.ModbusRtu.serial == null)
                    return ErrorCodeFlag.NOT_AVAILABLE;
            }
            if (string.IsNullOrEmpty(param.RegAddr))
            {
                return ErrorCodeFlag.NOT_AVAILABLE;
            }
            try
            {
                // RegAddr is hex without a prefix: "1000" gives 4096 and "0A" gives 10. A
                // malformed value or one above FFFF throws and is caught below as NOT_AVAILABLE.
                startAddress = ushort.Parse(param.RegAddr, System.Globalization.NumberStyles.HexNumber);

                coilsBuffer = new bool[1];
                registerBuffer = new short[1];

                // multiple starts at 1, but TryParse resets it to 0 when Multiple doesn't parse.
                // curValue likewise becomes 0 when CurValue doesn't parse.
                float multiple = 1;
                float curValue = 0;
                float.TryParse(param.CurValue, out curValue);
                // Both results start as a response timeout, so a function code with no case below
                // returns RESPONSE_TIMEOUT.
                WSMBS.Result result = WSMBS.Result.SMBS_RESPONSE_TIMEOUT;
                WSMBT.Result resultT = WSMBT.Result.SMBT_RESPONSE_TIMEOUT;
                switch (functionCode)
                {
                    case FunctionCodeFlag.ReadHoldingRegisters:  //读寄存器
                        if (device.CommMode == 0)
                        {
                            resultT = tcpip.ReadHoldingRegisters(slaveAddress, startAddress, numberOfPoints, registerBuffer);
                            // On a zero result the raw register is scaled into CurValue: raw 1234
                            // with Multiple "0.1" gives about 123.4, and a Multiple that doesn't
                            // parse gives "0".
                            if (resultT == 0)
                            {
                                float.TryParse(param.Multiple, out multiple);
                                param.CurValue = (registerBuffer[0] * multiple).ToString();
                            }
                            // On a CRC result the value is rebuilt from bytes 4 and 5 of the
                            // receive buffer, high byte first: 0x04 and 0xD2 give "04D2", which is
                            // 1234. The byteRx declared here is local, so the field of the same
                            // name is left untouched.
                            if (resultT == WSMBT.Result.SMBT_CRC) //CRC
                            {
                                float.TryParse(param.Multiple, out multiple);
                                byte[] byteRx = new byte[255];

                                tcpip.GetRxBuffer(byteRx);
                                string hex = byteRx[4].ToString("X2") + byteRx[5].ToString("X2");

                                registerBuffer[0] = (short)Convert.ToInt32(hex, 16);
                                param.CurValue = (registerBuffer[0] * multiple).ToString();
                            }
                        }
                        else
                        {
                            result = serial.ReadHoldingRegisters(slaveAddress, startAddress, numberOfPoints, registerBuffer);
                            if (result == 0)
                            {
                                float.TryParse(param.Multiple, out multiple);
                                param.CurValue = (registerBuffer[0] * multiple).ToString();
                            }
                            if (result == WSMBS.Result.SMBS_CRC) //CRC
                            {
                                float.TryParse(param.Multiple, out multiple);
                                serial.GetRxBuffer(byteRx);
                                // This is a raw-byte rebuild like the TCP branch, from RTU bytes 3-4. It writes
                                // into the shared receive field, so the buffer used for the write
                                // log is overwritten by this read.
                                string hex = byteRx[3].ToString("X2") + byteRx[4].ToString("X2");//data substring(6,4)
                                registerBuffer[0] = (short)Convert.ToInt32(hex, 16);
                                param.CurValue = (registerBuffer[0] * multiple).ToString();
                            }
                        }
                        break;
                    case FunctionCodeFlag.WriteSingleRegisters:  //写寄存器
                        // Writes divide by Multiple, the reverse of the read scaling, and the cast
                        // truncates toward zero: CurValue "50" with Multiple "0.5" sends 100. When
                        // Multiple is 0 or doesn't parse, the value is sent unscaled.
                        float.TryParse(param.Multiple, out multiple);
                        if (multiple != 0)
                        {
                            curValue = (short)(curValue / multiple);
                        }
                        if (device.CommMode == 0)
                        {
                            resultT = tcpip.WriteSingleRegister(slaveAddress, startAddress, (short)curValue);
                            // After the write both frames are copied out and logged as hex,
                            // whatever the result.
                            int TxN = tcpip.GetTxBuffer(byteTx);

                            int RxN = tcpip.GetRxBuffer(byteRx);
                            Bravevia.Phoenix.LogService.Log.Inner(string.Format("[{0}]{1},Tx:{2}", device.DeviceNo, device.DeviceName, ToHexStrFromByte(byteTx, TxN)));
                            Bravevia.Phoenix.LogService.Log.Inner(string.Format("[{0}]{1},Rx:{2}", device.DeviceNo, device.DeviceName, ToHexStrFromByte(byteRx, RxN)));
                        }
                        else
                        {
                            result = serial.WriteSingleRegister(slaveAddress, startAddress, (short)curValue);
                            int TxN = serial.GetTxBuffer(byteTx);
                            int RxN = serial.GetRxBuffer(byteRx);
                            Bravevia.Phoenix.LogService.Log.Inner(string.Format("[{0}]{1},Tx:{2}", device.DeviceNo, device.DeviceName, ToHexStrFromByte(byteTx, TxN)));
                            Bravevia.Phoenix.LogService.Log.Inner(string.Format("[{0}]{1},Rx:{2}", device.DeviceNo, device.DeviceName, ToHexStrFromByte(byteRx, RxN)));
                        }
                        break;
                }
                // Each listed library result is mapped onto the ErrorCodeFlag of the same meaning;
                // any result not listed becomes NOT_AVAILABLE.
                if (device.CommMode == 0)
                {
                    switch (resultT)
                    {
                        case WSMBT.Result.SMBT_OK:
                            return ErrorCodeFlag.SUCCESS;
                        case WSMBT.Result.SMBT_ILLEGAL_DATA_ADDRESS:
                            return ErrorCodeFlag.ILLEGAL_DATA_ADDRESS;
                        case WSMBT.Result.SMBT_ILLEGAL_DATA_VALUE:
                            return ErrorCodeFlag.ILLEGAL_DATA_VALUE;
                        case WSMBT.Result.SMBT_SLAVE_DEVICE_FAILURE:
                            return ErrorCodeFlag.SLAVE_DEVICE_FAILURE;
                        case WSMBT.Result.SMBT_ACKNOWLEDGE:
                            return ErrorCodeFlag.ACKNOWLEDGE;
                        case WSMBT.Result.SMBT_SLAVE_DEVICE_BUSY:
                            return ErrorCodeFlag.SLAVE_DEVICE_BUSY;
                        case WSMBT.Result.SMBT_NEGATIVE_ACKNOWLEDGE:
                            return ErrorCodeFlag.NEGATIVE_ACKNOWLEDGE;
                        case WSMBT.Result.SMBT_MEMORY_PARITY_ERROR:
                            return ErrorCodeFlag.MEMORY_PARITY_ERROR;
                        case WSMBT.Result.SMBT_RESPONSE_TIMEOUT:
                            return ErrorCodeFlag.RESPONSE_TIMEOUT;
                        case WSMBT.Result.SMBT_IS_CLOSED:
                            return ErrorCodeFlag.ISCLOSED;
                        case WSMBT.Result.SMBT_CRC:
                            return ErrorCodeFlag.CRC;
                        case WSMBT.Result.SMBT_RESPONSE:
                            return ErrorCodeFlag.RESPONSE;
                        case WSMBT.Result.SMBT_BYTECOUNT:
                            return ErrorCodeFlag.BYTECOUNT;
                        case WSMBT.Result.SMBT_QUANTITY:
                            return ErrorCodeFlag.QUANTITY;
                        case WSMBT.Result.SMBT_FUNCTION:
                            return ErrorCodeFlag.FUNCTION;
                        case WSMBT.Result.SMBT_WRITE:
                            return ErrorCodeFlag.WRITE;
                        case WSMBT.Result.SMBT_READ:
                            return ErrorCodeFlag.READ;
                        case WSMBT.Result.SMBT_DEMO_TIMEOUT:
                            return ErrorCodeFlag.DEMO_TIMEOUT;
                        default:
                            return ErrorCodeFlag.NOT_AVAILABLE;
                    }
                }
                else
                {
                    // The same mapping for the serial library, reached by every CommMode other
                    // than 0.
                    switch (result)
                    {
                        case WSMBS.Result.SMBS_OK:
                            return ErrorCodeFlag.SUCCESS;
                        case WSMBS.Result.SMBS_ILLEGAL_DATA_ADDRESS:
                            return ErrorCodeFlag.ILLEGAL_DATA_ADDRESS;
                        case WSMBS.Result.SMBS_ILLEGAL_DATA_VALUE:
                            return ErrorCodeFlag.ILLEGAL_DATA_VALUE;
                        case WSMBS.Result.SMBS_SLAVE_DEVICE_FAILURE:
                            return ErrorCodeFlag.SLAVE_DEVICE_FAILURE;
                        case WSMBS.Result.SMBS_ACKNOWLEDGE:
                            return ErrorCodeFlag.ACKNOWLEDGE;
                        case WSMBS.Result.SMBS_SLAVE_DEVICE_BUSY:
                            return ErrorCodeFlag.SLAVE_DEVICE_BUSY;
                        case WSMBS.Result.SMBS_NEGATIVE_ACKNOWLEDGE:
                            return ErrorCodeFlag.NEGATIVE_ACKNOWLEDGE;
                        case WSMBS.Result.SMBS_MEMORY_PARITY_ERROR:
                            return ErrorCodeFlag.MEMORY_PARITY_ERROR;
                        case WSMBS.Result.SMBS_RESPONSE_TIMEOUT:
                            return ErrorCodeFlag.RESPONSE_TIMEOUT;
                        case WSMBS.Result.SMBS_IS_CLOSED:
                            return ErrorCodeFlag.ISCLOSED;
                        case WSMBS.Result.SMBS_CRC:
                            return ErrorCodeFlag.CRC;
                        case WSMBS.Result.SMBS_RESPONSE:
                            return ErrorCodeFlag.RESPONSE;
                        case WSMBS.Result.SMBS_BYTECOUNT:
                            return ErrorCodeFlag.BYTECOUNT;
                        case WSMBS.Result.SMBS_QUANTITY:
                            return ErrorCodeFlag.QUANTITY;
                        case WSMBS.Result.SMBS_FUNCTION:
                            return ErrorCodeFlag.FUNCTION;
                        case WSMBS.Result.SMBS_WRITE:
                            return ErrorCodeFlag.WRITE;
                        case WSMBS.Result.SMBS_READ:
                            return ErrorCodeFlag.READ;
                        case WSMBS.Result.SMBS_DEMO_TIMEOUT:
                            return ErrorCodeFlag.DEMO_TIMEOUT;
                        default:
                            return ErrorCodeFlag.NOT_AVAILABLE;
                    }
                }
            }
            catch (Exception exp)
            {
                // Parse failures and library exceptions are logged and come back as NOT_AVAILABLE.
                Bravevia.Phoenix.LogService.Log.Error(exp.ToString());
                return ErrorCodeFlag.NOT_AVAILABLE;
            }
        }

        //将字节流转换为字符串
        public string ToHexStrFromByte(byte[] byteDatas, int len)
        {
            // Each byte becomes two upper-case hex digits plus a space, and the trailing space is
            // trimmed: {0x05, 0xFF} with len 2 gives "05 FF", and len 0 gives an empty string. len
            // must not exceed the array length.
            StringBuilder builder = new StringBuilder();
            for (int i = 0; i < len; i++)
            {
                builder.Append(string.Format("{0:X2} ", byteDatas[i]));
            }
            return builder.ToString().Trim();
        }
    }
}
