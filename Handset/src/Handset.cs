/*
 * Loads handset models from Lua tables, connects to the handset through a Communication object,
 * and uses the model that matches the selected type and the version the device reports. Each
 * model's button codes feed a HandsetParser, and its LED codes are used to build a status mask.
 * Read and Write are trigger setters. Setting Read polls the device and passes the four-value
 * buffer to the parser. Setting Write turns the machine state into a 16-bit LED mask and sends it
 * as two bytes. Initialize must run first, and while no model has matched, reads and writes do
 * nothing.
 */
using LuaNet;
using System;
using System.Collections.Generic;
using Bravevia.Phoenix.Localization;
using Bravevia.Phoenix.Framework;


namespace Handset
{
    /// <summary>
    /// Owns the handset's configuration, its connection and its read/write cycle. Its Control
    /// parameters are restored from storage by Load and written back by Save.
    /// </summary>
    public class Handset : ISerializableObject
    {
        /// <summary>
        /// Maps the button names used in the Lua ButtonCodeMap to their action objects. Config
        /// looks names up here with the indexer, so any button name not registered in
        /// InitActionDict throws KeyNotFoundException and aborts Config.
        /// </summary>
        Dictionary<string, HandSetAction> actionDict;

        Dictionary<string, string> functionDict;

        /// <summary>
        /// Set by CheckVersion when no configured model matches. While it is true, Reconnect
        /// returns at once.
        /// </summary>
        bool isConfigError;

        /// <summary>
        /// The model configuration now in use. It stays null until a version check finds a match,
        /// and while it is null, Read, Write and ResetHandSetCode do nothing.
        /// </summary>
        HandsetBase handsetBase;

        /// <summary>
        /// Rebuilt from the matched model's ButtonDict on each successful InitializeVersion.
        /// </summary>
        HandsetParser parser;

        Communication communication;

        /// <summary>
        /// LED name to bit code, taken from the matched model and read by DoWrite.
        /// </summary>
        Dictionary<string, int> ledCodeDict;

        int version;
        int typeSelect;
        int axisState;

        /// <summary>
        /// Communication receives this object. The lists are created here so that Config can append
        /// to them.
        /// </summary>
        public Handset(string name = "Handset")
        {
            Name = name;
            communication = new Communication(this);
            HandsetSelectList = new List<string>();
            HandsetBasesList = new List<HandsetBase>();
            actionDict = new Dictionary<string, HandSetAction>();
            functionDict = new Dictionary<string, string>();
        }

        /// <summary>
        /// Load = true deserializes the persisted parameters before the configuration is read.
        /// InitActionDict must run before Config, because Config resolves actions by name.
        /// </summary>
        public void Initialize(NLua lua)
        {
            Load = true;

            InitActionDict();
            Config(lua);

            if (Enable)
            {
                communication.Initialize();
            }
        }

        /// <summary>
        /// Keys must match the button names in the Lua ButtonCodeMap. Dictionary.Add throws on a
        /// duplicate key, so a second call raises ArgumentException.
        /// </summary>
        void InitActionDict()
        {
            actionDict.Add("Start", new ActionStart(this));
            actionDict.Add("Pause", new ActionPause(this));
            actionDict.Add("Stop", new ActionStop(this));
            actionDict.Add("Resume", new ActionResume(this));
            actionDict.Add("EStop", new ActionEstop(this));
            actionDict.Add("ProPoint", new ActionProPoint(this));
            actionDict.Add("Simulate", new ActionSimulate(this));

            actionDict.Add("FeedRateAdd", new ActionFeedRateAdd(this));//倍率＋
            actionDict.Add("FeedRateSub", new ActionFeedRateSub(this));//倍率－

            actionDict.Add("XP", new ActionXP(this));
            actionDict.Add("YP", new ActionYP(this));
            actionDict.Add("ZP", new ActionZP(this));
            actionDict.Add("XN", new ActionXN(this));
            actionDict.Add("YN", new ActionYN(this));
            actionDict.Add("ZN", new ActionZN(this));

            actionDict.Add("FeedType", new ActionFeedType(this));//步进量
            actionDict.Add("HSpeed", new ActionHSpeed(this));//手轮加速
            actionDict.Add("XYClear", new ActionXYClear(this));
            actionDict.Add("ZClear", new ActionZClear(this));
            actionDict.Add("RotateClear", new ActionRotateClear(this));
            actionDict.Add("ToORG", new ActionToORG(this));
            actionDict.Add("ToHome", new ActionToHome(this));

            actionDict.Add("WaterPump", new ActionWaterPump(this));
            actionDict.Add("OilPump", new ActionOilPump(this));
            actionDict.Add("HPValve", new ActionHPValve(this));
            actionDict.Add("LPValve", new ActionLPValve(this));
            actionDict.Add("WaterValve", new ActionWaterValve(this));
            actionDict.Add("SandValve", new ActionSandValve(this));
            actionDict.Add("SVRatioAdd", new ActionSVRatioAdd(this));
            actionDict.Add("SVRatioSub", new ActionSVRatioSub(this));

            actionDict.Add("K1", new ActionK1(this));
            actionDict.Add("K2", new ActionK2(this));
        }

        void InitFunctionDict()
        {
            functionDict.Add("Start", "");
            functionDict.Add("Pause", "");
            functionDict.Add("Stop", "");
            functionDict.Add("Resume", "");

            functionDict.Add("ProPoint", "");

            functionDict.Add("XPStart", "");
            functionDict.Add("XPStop", "");
            functionDict.Add("YPStart", "");
            functionDict.Add("YPStop", "");
            functionDict.Add("ZPJog", "");
            functionDict.Add("ZPStart", "");
            functionDict.Add("ZPStop", "");

            functionDict.Add("XNStart", "");
            functionDict.Add("XNStop", "");
            functionDict.Add("YNStart", "");
            functionDict.Add("YNStop", "");
            functionDict.Add("ZNJog", "");
            functionDict.Add("ZNStart", "");
            functionDict.Add("ZNStop", "");

            functionDict.Add("FeedTypeInc", "");
            functionDict.Add("FeedTypeJog", "");
            functionDict.Add("HSpeedOn", "");
            functionDict.Add("HSpeedOff", "");
            functionDict.Add("XYClear", "");
            functionDict.Add("ZClear", "");
            functionDict.Add("ToORG", "");
            functionDict.Add("ToHome", "");

            functionDict.Add("WaterPump", "");
            functionDict.Add("OilPump", "");
            functionDict.Add("HPValve", "");
            functionDict.Add("LPValve", "");
            functionDict.Add("WaterValve", "");
            functionDict.Add("SandValve", "");
        }

        //配置型号代码，LED代码，功能模块代码
        void Config(NLua lua)
        {
            // HandsetSelect gives the model names that TypeSelect indexes, and each entry of the
            // Handset table becomes one HandsetBase. Any failure is rethrown as a plain Exception
            // carrying only the original message, so the original exception type and stack trace
            // are lost.
            try
            {
                foreach(KeyValuePair<object,object> kvp in lua.GetTableItemsByPath("HandsetSelect"))
                {
                    HandsetSelectList.Add(kvp.Value.ToString());
                }
                var handsetDict = lua.GetTableItemsByPath("Handset");
                foreach (var item in handsetDict)
                {
                    var valueDict = lua.GetTableItems(item.Value);
                    var hs = new HandsetBase(this);
                    hs.Name = valueDict["Name"].ToString();
                    // Compared later with the version reported by the device in CheckVersion.
                    hs.Version = valueDict["Version"].To<int>();

                    // Each button name holds one or more code entries, and each entry lists one or
                    // two raw values. So a button can respond to several codes, and two values
                    // describe a two-key combination.
                    var buttonDict = lua.GetTableItems(valueDict["ButtonCodeMap"]);
                    foreach (var buttonDictItem in buttonDict)
                    {
                        var name = buttonDictItem.Key.ToString();
                        var timesDict = lua.GetTableItems(buttonDictItem.Value);
                        foreach (var timesDictItem in timesDict)
                        {
                            // Stays -1 when an entry holds no values or more than two.
                            var code = -1;
                            var d = lua.GetTableItems(timesDictItem.Value);
                            var codeArr = new List<int>();
                            foreach (var item1 in d)
                            {
                                codeArr.Add(item1.Value.To<int>());
                            }
                            if (codeArr.Count == 1)
                            {
                                code = codeArr[0];
                            }
                            else if (codeArr.Count == 2)
                            {
                                var j = codeArr[0];
                                var k = codeArr[1];
                                // The smaller value is multiplied by 128, so a combination gets
                                // the same code whatever its written order. For example, {5, 3}
                                // and {3, 5} both give 3*128+5 = 389.
                                if (j < k)
                                {
                                    code = j * 128 + k;
                                }
                                else
                                {
                                    code = k * 128 + j;
                                }
                            }
                            // Every code of a button is bound to the same action object taken from
                            // actionDict.
                            hs.ButtonDict.Add(code, new HButton(name, actionDict[name]));
                        }
                    }

                    // LED entries use the same one-or-two value encoding as buttons. The names
                    // DoWrite looks for are Water, Oil, HP, Jog, Step, Simu, Run and Alarm.
                    var LEDCodeDict = lua.GetTableItems(lua.GetTableItems(item.Value)["LEDCodeMap"]);
                    foreach (var ledCode in LEDCodeDict)
                    {
                        var name = ledCode.Key.ToString();
                        var timesDict = lua.GetTableItems(ledCode.Value);
                        foreach (var timesDictItem in timesDict)
                        {
                            var code = -1;
                            var d = lua.GetTableItems(timesDictItem.Value);
                            var codeArr = new List<int>();
                            foreach (var item1 in d)
                            {
                                codeArr.Add(item1.Value.To<int>());
                            }
                            if (codeArr.Count == 1)
                            {
                                code = codeArr[0];
                            }
                            else if (codeArr.Count == 2)
                            {
                                var j = codeArr[0];
                                var k = codeArr[1];
                                if (j < k)
                                {
                                    code = j * 128 + k;
                                }
                                else
                                {
                                    code = k * 128 + j;
                                }
                            }
                            hs.LedCodeDict.Add(name, code);
                        }
                    }

                    // Function names and their values are copied as strings into the model's own
                    // FunctionDict.
                    var funcDict = lua.GetTableItems(lua.GetTableItems(item.Value)["FunctionMap"]);
                    foreach (var func in funcDict)
                    {
                        var name = func.Key.ToString();
                        var obj = func.Value.ToString();
                        hs.FunctionDict.Add(name, obj);
                    }

                    HandsetBasesList.Add(hs);
                }
            }
            catch (Exception e)
            {
                throw new Exception(e.Message);
            }
        }

        public List<string> HandsetSelectList { get; private set; }
        public List<HandsetBase> HandsetBasesList { get; private set; }

        /// <summary>
        /// Asks the device for its version and keeps the first model whose Version equals it and
        /// whose Name equals HandsetSelectList[TypeSelect]. A TypeSelect outside the list throws
        /// ArgumentOutOfRangeException. With no match, ConfigErr is shown and isConfigError is set.
        /// Because Reconnect then refuses to run, only turning Enable off and on again repeats this
        /// check.
        /// </summary>
        void CheckVersion()
        {
            // Clearing first ensures a failed match leaves no model from an earlier check, so
            // reads and writes stay idle.
            handsetBase = null;
            version = communication.GetVersion();
            foreach (var hsbase in HandsetBasesList)
            {
                if (hsbase.Version == version && hsbase.Name == HandsetSelectList[TypeSelect])
                {
                    handsetBase = hsbase;
                    break;
                }
            }
            if (handsetBase == null)
            {
                communication.DisplayErrInfomation(HandsetErr.ConfigErr);
                isConfigError = true;
                return;
            }
            isConfigError = false;
        }

        /// <summary>
        /// On a match it announces the model, then replaces the parser and LED map. A model with an
        /// empty Name returns before either is replaced.
        /// </summary>
        void InitializeVersion()
        {
            CheckVersion();
            if (isConfigError)
            {
                return;
            }
            if (string.IsNullOrEmpty(handsetBase.Name))
            {
                return;
            }
            communication.Information(string.Format(Localizer.LS("Handset.VersionChange", "当前手柄为{0}。"), handsetBase.Name));
            parser = new HandsetParser(handsetBase.ButtonDict);
            ledCodeDict = handsetBase.LedCodeDict;
        }

        public HandsetBase HandsetBase
        {
            get { return handsetBase; }
        }

        /// <summary>
        /// The setter only stores the value and runs no version check, so a new selection takes
        /// effect at the next InitializeVersion. The Check attribute limits it to 0 or 1.
        /// </summary>
        [Param("Control")]
        [Attr("Name", "${LS:Param.HandsetSlect, 选择手柄型号}")]
        [Attr("Desc", "${LS:Param.HandsetSlect_Des, 请选择手柄型号:0.WHB05P 1.WHB05T}")]
        [Attr("EffectTime", "Restart")]
        [Attr("Tag", "Operator,Manufacturer,OT")]
        [Attr("Check", "{0, 1}")]
        public int TypeSelect
        {

            get { return typeSelect; }
            set
            {
                if (value != typeSelect)//类型有变化
                {
                    typeSelect = value;
                }
            }
        }

        bool enable = true;
        [Param("Control")]
        [Attr("Name", "${LS:Param.HandsetEnable, 启用手柄控制}")]
        [Attr("Desc", "${LS:Param.HandsetEnable_Des, 是: 启用；否: 不启用。}")]
        [Attr("Tag", "Operator,Manufacturer,OT")]
        public bool Enable
        {
            get { return enable; }
            set
            {
                if (value == enable)
                {
                    return;
                }
                if (!value)
                {
                    communication.ClearErrorInformation((HandsetErr)communication.ErrorCode);
                    communication.DisConnect();
                    enable = value;
                    return;
                }
                if (communication.Connect())
                {
                    InitializeVersion();
                }
                enable = value;
            }
        }

        public bool IsConnected
        {
            get { return communication.IsConnected; }
        }

        /// <summary>
        /// Static, so it is shared by all Handset instances. It is false while a Reconnect is
        /// running, so a re-entrant call returns without acting.
        /// </summary>
        static bool reconnectLock = true;
        /// <summary>
        /// Write-only trigger: true runs Reconnect and false is ignored.
        /// </summary>
        public bool IsReConnect
        {
            set
            {
                if (!value)
                {
                    return;
                }
                Reconnect();
            }
        }

        /// <summary>
        /// After reconnecting, the model is chosen again, because the device may now report a
        /// different version.
        /// </summary>
        public void Reconnect()
        {
            if (!reconnectLock)
            {
                return;
            }
            if (isConfigError)
            {
                return;
            }
            reconnectLock = false;
            communication.ReConnect();
            if (IsConnected)
            {
                InitializeVersion();
            }
            reconnectLock = true;
        }

        public int AxisState
        {
            get { return axisState; }
            set { axisState = value; }
        }

        bool isAuxPress;
        public bool IsAuxPress
        {
            get { return isAuxPress; }
            set
            {
                if (value == isAuxPress)
                {
                    return;
                }
                isAuxPress = value;
            }
        }

        public void Information(string msg)
        {
            communication.Information(msg);
        }

        /// <summary>
        /// True when no DoRead is in progress. It is cleared during DoRead so that a re-entrant
        /// Read returns.
        /// </summary>
        bool locked = true;
        /// <summary>
        /// The getter always returns false, so the value acts as a trigger. Setting it to true
        /// polls once, and only when enabled, connected, idle and with a model selected.
        /// </summary>
        public bool Read
        {
            get
            {
                return false;
            }
            set
            {
                if (!value)
                {
                    return;
                }
                if (!Enable)
                {
                    return;
                }
                if (!locked)
                {
                    return;
                }
                if (handsetBase == null)
                {
                    return;
                }
                if (!IsConnected)
                {
                    return;
                }
                locked = false;
                DoRead();
                locked = true;
            }
        }

        /// <summary>
        /// A successful read whose first two values are not both 0xa5 is handed to the parser. A
        /// failed read or the low-voltage marker clears the parser's button state instead.
        /// </summary>
        void DoRead()
        {
            int[] buf = new int[4];
            if (communication.Read(buf))//读到数据了
            {
                if (handsetBase == null)
                {
                    return;
                }
                if (IsLowVoltage(buf))
                {
                    ResetHandSetCode();
                    return;
                }
                parser.Parse(buf);
            }
            else
            {
                ResetHandSetCode();
            }
        }

        void ResetHandSetCode()
        {
            if (handsetBase == null)
            {
                return;
            }
            parser.ResetButtonValue();
        }

        /// <summary>
        /// Trigger like Read: setting true sends one LED update when a model is selected, the
        /// handset is enabled and the connection is up.
        /// </summary>
        public bool Write
        {
            get
            {
                return false;
            }
            set
            {
                if (handsetBase == null)
                {
                    return;
                }
                if (!value)
                {
                    return;
                }
                if (!Enable)
                {
                    return;
                }
                if (IsConnected)
                {
                    DoWrite();
                }
            }
        }

        /// <summary>
        /// Starts from zero and ORs in the configured bit code for each active machine condition.
        /// Conditions whose LED name is missing from the model's map add nothing.
        /// </summary>
        void DoWrite()
        {
            if (!Enable)
            {
                return;
            }
            short code = 0;
            if (Phoenix.G.Valve.WaterPump)
            {
                if (ledCodeDict.ContainsKey("Water"))
                {
                    code |= (short)ledCodeDict["Water"];
                }
            }
            if (Phoenix.G.Valve.OilPump)
            {
                if (ledCodeDict.ContainsKey("Oil"))
                {
                    code |= (short)ledCodeDict["Oil"];
                }
            }
            if (Phoenix.G.Valve.HighPressure)
            {
                if (ledCodeDict.ContainsKey("HP"))
                {
                    code |= (short)ledCodeDict["HP"];
                }
            }
            if (Phoenix.G.Ch0.Mode == "Jog")
            {
                if (ledCodeDict.ContainsKey("Jog"))
                {
                    code |= (short)ledCodeDict["Jog"];
                }
            }
            // The Step LED needs Inc mode and a first increment distance exactly equal to 0.1,
            // compared as a double.
            if (Phoenix.G.Ch0.Mode == "Inc" && Phoenix.G.Ch0.Increase[0].Distance == 0.1)
            {
                if (ledCodeDict.ContainsKey("Step"))
                {
                    code |= (short)ledCodeDict["Step"];
                }
            }

            if (Phoenix.G.AutoOption.IsDryRun)
            {
                if (ledCodeDict.ContainsKey("Simu"))
                {
                    code |= (short)ledCodeDict["Simu"];
                }
            }
            if ((int)Phoenix.G.Ch0.State == 3)
            {
                if (ledCodeDict.ContainsKey("Run"))
                {
                    code |= (short)ledCodeDict["Run"];
                }
            }
            if ((int)Phoenix.G.Ch0.State == 8)
            {
                if (ledCodeDict.ContainsKey("Alarm"))
                {
                    code |= (short)ledCodeDict["Alarm"];
                }
            }

            // The mask goes out low byte first. For example, code 0x0105 becomes {0x05, 0x01}.
            byte[] buf = new byte[2];
            buf[0] = (byte)((0x00ff) & code);
            buf[1] = (byte)(((0xff00) & code) >> 8);
            communication.Write(buf);
        }

        bool lowVoltage;
        public bool LowVoltage
        {
            get { return lowVoltage; }
            // The message is shown only when the value changes from false to true, so continuous
            // low-voltage reads announce it once.
            set
            {
                if (lowVoltage == value)
                {
                    return;
                }
                lowVoltage = value;
                if (value)
                {
                    communication.Information(Localizer.LS("Handset.LowVoltage", "手柄通讯异常，原因为电池电量不足。"));
                }
            }
        }

        /// <summary>
        /// Every successful read updates LowVoltage, so a normal buffer sets it back to false and
        /// re-arms the message.
        /// </summary>
        bool IsLowVoltage(int[] buf)
        {
            LowVoltage = (buf[0] == 0xa5) && (buf[1] == 0xa5);
            return LowVoltage;
        }

        public void Launch()
        {

        }

        /// <summary>
        /// Only the connection is closed here.
        /// </summary>
        public void Dispose()
        {
            communication.DisConnect();
        }

        #region ISerializableObject
        public virtual string Name { get; private set; }

        /// <summary>
        /// Write-only trigger: true fetches this object's stored data from PresistenceService and
        /// deserializes it into this object through its SerializationContext.
        /// </summary>
        public virtual bool Load
        {
            set
            {
                if (!value)
                    return;

                var context = SerializationContext.GetContext(this);
                var data = PresistenceService.Load(this);
                context.Deserialize(data);
            }
        }

        /// <summary>
        /// Write-only trigger: true serializes this object through its context and stores the
        /// result with PresistenceService.
        /// </summary>
        public virtual bool Save
        {
            set
            {
                if (!value)
                    return;

                var context = SerializationContext.GetContext(this);
                PresistenceService.Save(this, context.Serialize());
            }
        }

        #endregion
    }
}
