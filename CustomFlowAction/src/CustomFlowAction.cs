/*
 * Holds the configurable action flows attached to controls. Each ControlFlow carries a list of
 * VCFlow steps, and each step is turned into a Lua-style script fragment using a definition from
 * Actions and, for port actions, an address from Ports. Setting CurrentKey picks a control from
 * Controls, refreshes every step through RefreshFlowData and joins their scripts into the
 * control's ControlScripts, so Ports and Actions must be filled before the key is set. The
 * write-only PortSet, CurPortSet and ActionSet properties add, update or remove entries using the
 * SettingPort or SettingAction scratch objects, and Copy rebuilds one instance from another.
 * VCFlow builds delay steps and parses G-code text into key=value argument lists for location
 * steps.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using Bravevia.Phoenix.Framework;

namespace CustomFlowAction
{
    /// <summary>
    ///
    /// </summary>
    [Serializable]
    [XmlType("CustomFlowAction")]
    public class CustomFlowAction
    {
        /// <summary>
        /// Backs CurControl only; it is separate from _currentControl, which CurrentKey and
        /// CurrentControl use.
        /// </summary>
        private ControlFlow curControl = new ControlFlow();

        #region 序列化属性

        /// <summary>
        ///
        /// </summary>
        [XmlArray("Controls")]
        [XmlArrayItem("Control", typeof(ControlFlow))]
        [NoCache]
        public List<ControlFlow> Controls { get; set; }

        #endregion 序列化属性
        #region 非序列化属性


        /// <summary>
        ///
        /// </summary>
        public ControlFlow CurControl // 当前动作选择
        {
            get { return curControl; }
            set
            {
                curControl = value;
            }
        }
        ~CustomFlowAction()
        {

        }
        /// <summary>
        ///   当前控件标识
        /// </summary>
        [NonSerialized]
        private string _currentKey = null;

        /// <summary>
        /// Selects a control. The key is stored first, and only a non-empty key triggers the lookup
        /// and refresh below, so an empty or null key leaves CurrentControl as it was.
        /// </summary>
        [XmlIgnore]
        public string CurrentKey
        {
            get { return _currentKey; }
            set
            {
                _currentKey = value;
                if (!string.IsNullOrEmpty(value))
                {
                    // Controls must not be null here when a non-empty key is set; the match is by
                    // exact, case-sensitive ControlKey and the first match wins.
                    ControlFlow controlFlow = Controls.FirstOrDefault(x => x.ControlKey.Equals(_currentKey));
                    // An unknown key yields a blank control that is not added to Controls, so
                    // edits made to CurrentControl in that case are not kept in the list.
                    if (controlFlow == null)
                    {
                        controlFlow = new ControlFlow
                        {
                            ControlKey = string.Empty,
                            Name = string.Empty,

                            Flows = new List<VCFlow>(),
                            Changed = false
                        };
                    }

                    // A control may arrive without a Flows list; giving it an empty one lets the
                    // refresh and the script joining run over zero steps.
                    if (controlFlow.Flows == null)
                    {
                        controlFlow.Flows = new List<VCFlow>();
                    }

                    // Each step is rewritten in place from the current Actions and Ports. If any
                    // step's lookup throws, the exception escapes with the new key already stored,
                    // earlier steps already rewritten and CurrentControl unchanged.
                    controlFlow.Flows.ForEach(RefreshFlowData);

                    // After this, ControlScripts becomes the steps' Script strings joined in list
                    // order with no separator; an empty Flows list gives an empty string.
                    _currentControl = controlFlow;

                    // 编译
                    _currentControl.ControlScripts = controlFlow.Flows.Aggregate(string.Empty,
                            (string s, VCFlow flow) => s + flow.Script);
                }
            }
        }

        /// <summary>
        /// Rebuilds a step's Script, Description and ActionName from its FlowAction and, for port
        /// actions, its ActionObject. The FlowAction must match an ActionKey in Actions or an
        /// exception is thrown. Port actions take ParamValue from the port whose ValveName equals
        /// ActionObject, while PV and LA steps keep their own ParamValue as the delay or G-code
        /// text.
        /// </summary>
        public void RefreshFlowData(VCFlow flow)
        {
            // A null step is skipped silently rather than treated as an error.
            if (flow == null)
                return;
            if (Ports == null)
                return;
            if (Actions == null)
                return;
            // FlowAction is compared case-sensitively here and in the branches below, so PV and LA
            // must be upper case to reach their special handling.
            VAction action = Actions.FirstOrDefault(x => x.ActionKey.Equals(flow.FlowAction));
            if (action == null)
                throw new Exception($"动作定义不存在");
            // 其他 动作 PV
            if ((!flow.FlowAction.Equals("PV")) && (!flow.FlowAction.Equals("LA")))
            {
                // Every action other than PV and LA addresses a port: the step's ActionObject
                // names the valve, and a missing port throws.
                Port port = Ports.FirstOrDefault(x => x.ValveName.Equals(flow.ActionObject));
                if (port == null)
                    throw new Exception($"端口数据不存在");
                // ParamValue is overwritten with the port's address, so whatever it held before is
                // replaced on every refresh.
                flow.ParamValue = port.ControlAddress;
                flow.Script = " r = [Action]('[ActionParam]') if r ~= nil and r ~= '' then return r end;";// eg: on('xx')
                // With FlowAction ON and a port address Y1, the placeholders give " r = ON('Y1')
                // if r ~= nil and r ~= '' then return r end;", a Lua statement that returns early
                // when the call yields a non-empty result.
                flow.Script = flow.Script.Replace("[Action]", flow.FlowAction).Replace("[ActionParam]", flow.ParamValue);
                flow.Description = action.ActionName + " " + port.ValveText;
                flow.ActionName = action.ActionName;
            }
            else if (flow.FlowAction.Equals("PV"))
            {
                // PV is a delay: ActionObject is forced to Number, and a ParamValue of 1000
                // becomes the script PV(1000); with no early-return wrapper.
                flow.ActionObject = "Number";
                flow.Script = flow.FlowAction + "(" + flow.ParamValue + ");";
                flow.Description = action.ActionName + " " + flow.ParamValue;
                flow.ActionName = action.ActionName;
            }
            else if (flow.FlowAction.Equals("LA"))
            {
                // LA is a location step: ActionObject is forced to GCode and ParamValue holds the
                // G-code text.
                flow.ActionObject = "GCode";
                // Setting SetLA to true runs SetG00 on ParamValue, which writes the Script; the
                // Description it writes uses the step's previous ActionName and is replaced on the
                // next line.
                flow.SetLA = true;
                flow.Description = action.ActionName + " " + flow.ParamValue;
                flow.ActionName = action.ActionName;
            }
        }

        /// <summary>
        ///   当前控件标识
        /// </summary>
        [NonSerialized]
        private ControlFlow _currentControl = new ControlFlow
        {
            ControlKey = string.Empty,
            Name = string.Empty,
            Flows = new List<VCFlow>()
        };

        /// <summary>
        /// Control chosen through CurrentKey; assigning it directly skips the lookup, the refresh
        /// and the script joining.
        /// </summary>
        [XmlIgnore]
        [NoCache]
        public ControlFlow CurrentControl
        {
            get { return _currentControl; }
            set { _currentControl = value; }
        }

        /// <summary>
        ///   动作设置的端口信息
        /// </summary>
        [NonSerialized]
        private Port _port = null;

        /// <summary>
        /// Scratch port edited before PortSet or CurPortSet is assigned; the getter creates an
        /// empty Port on first read, so it never returns null.
        /// </summary>
        [XmlIgnore]
        [NoCache]
        public Port SettingPort
        {
            get
            {
                if (_port == null)
                {
                    _port = new Port();
                }
                return _port;
            }
            set { _port = value; }
        }



        /// <summary>
        ///
        /// </summary>
        private List<Port> _ports = null;

        /// <summary>
        /// Port table RefreshFlowData uses to resolve port actions; the getter replaces a null list
        /// with a new empty one, so assigning null empties it.
        /// </summary>
        [XmlIgnore]
        [NoCache]
        public List<Port> Ports
        {
            get
            {
                if (_ports == null)
                {
                    _ports = new List<Port>();
                }
                return _ports;
            }
            set { _ports = value; }
        }

        /// <summary>
        /// Write-only command: assigning true inserts or updates the port named by
        /// SettingPort.ValveName in Ports, and assigning false removes it.
        /// </summary>
        [XmlIgnore]
        public bool PortSet
        {
            set
            {
                // A SettingPort with a blank ValveName makes both true and false do nothing.
                if (SettingPort == null || string.IsNullOrWhiteSpace(SettingPort.ValveName))
                    return;
                if (value)
                {
                    // Set
                    var tmpPort = Ports.FirstOrDefault(x => x.ValveName.Equals(SettingPort.ValveName));
                    // When no port has that ValveName yet, a clone is appended; otherwise the
                    // existing entry is updated in place through Copy and keeps its position in
                    // the list.
                    if (tmpPort == null)
                    {
                        Ports.Add(SettingPort.Clone());
                    }
                    else
                    {
                        tmpPort.Copy(SettingPort);
                    }
                }
                else
                {
                    // Only the first port with a matching ValveName is removed; any other entries
                    // with the same name remain.
                    var tmpPort = Ports.FirstOrDefault(x => x.ValveName.Equals(SettingPort.ValveName));
                    if (tmpPort != null)
                    {
                        Ports.Remove(tmpPort);
                    }
                }
            }
        }


        /// <summary>
        ///
        /// </summary>
        private List<Port> _CurPorts = null;

        /// <summary>
        /// Second port list with the same lazy creation as Ports. RefreshFlowData does not read it,
        /// and CurPortSet edits it the way PortSet edits Ports.
        /// </summary>
        [XmlIgnore]
        [NoCache]
        public List<Port> CurPorts
        {
            get
            {
                if (_CurPorts == null)
                {
                    _CurPorts = new List<Port>();
                }
                return _CurPorts;
            }
            set { _CurPorts = value; }
        }
        [XmlIgnore]
        public bool CurPortSet
        {
            set
            {
                if (SettingPort == null || string.IsNullOrWhiteSpace(SettingPort.ValveName))
                    return;
                if (value)
                {
                    // Set
                    var tmpPort = CurPorts.FirstOrDefault(x => x.ValveName.Equals(SettingPort.ValveName));
                    if (tmpPort == null)
                    {
                        CurPorts.Add(SettingPort.Clone());
                    }
                    else
                    {
                        tmpPort.Copy(SettingPort);
                    }
                }
                else
                {
                    var tmpPort = CurPorts.FirstOrDefault(x => x.ValveName.Equals(SettingPort.ValveName));
                    if (tmpPort != null)
                    {
                        CurPorts.Remove(tmpPort);
                    }
                }
            }
        }

        /// <summary>
        ///
        /// </summary>
        private List<VAction> _actions = null;

        /// <summary>
        /// Action definitions; every step's FlowAction must match an ActionKey here for
        /// RefreshFlowData to succeed. A null assignment becomes an empty list on the next read.
        /// </summary>
        [XmlIgnore]
        [NoCache]
        public List<VAction> Actions
        {
            get
            {
                if (_actions == null)
                {
                    _actions = new List<VAction>();
                }
                return _actions;
            }
            set { _actions = value; }
        }


        /// <summary>
        ///   设置的动作信息
        /// </summary>
        [NonSerialized]
        private VAction _action = null;
        /// <summary>
        /// Scratch action edited before ActionSet is assigned; it is created empty on first read.
        /// </summary>
        [XmlIgnore]
        [NoCache]
        public VAction SettingAction
        {
            get
            {
                if (_action == null)
                {
                    _action = new VAction();
                }
                return _action;
            }
            set { _action = value; }
        }

        /// <summary>
        /// Write-only command keyed by SettingAction.ActionKey: true adds a copy or updates the
        /// existing entry's name, and false removes the first match.
        /// </summary>
        [XmlIgnore]
        public bool ActionSet
        {
            set
            {
                if (Actions == null)
                    return;
                // A blank ActionKey makes both assignments a no-op.
                if (string.IsNullOrWhiteSpace(SettingAction.ActionKey))
                    return;
                if (value)
                {
                    var tmpAction = Actions.FirstOrDefault(x => x.ActionKey.Equals(SettingAction.ActionKey));
                    // VAction.Clone builds a new object holding the same two strings, so later
                    // edits to SettingAction do not change the stored entry.
                    if (tmpAction == null)
                    {
                        Actions.Add(SettingAction.Clone());
                    }
                    else
                    {
                        // The key already matches, so this update in effect renames the existing
                        // action.
                        tmpAction.ActionKey = SettingAction.ActionKey;
                        tmpAction.ActionName = SettingAction.ActionName;
                    }
                }
                else
                {
                    // 删除
                    var tmpAction = Actions.FirstOrDefault(x => x.ActionKey.Equals(SettingAction.ActionKey));
                    if (tmpAction != null)
                    {
                        Actions.Remove(tmpAction);
                    }
                }
            }
        }

        #endregion 非序列化属性


        /// <summary>
        ///
        /// </summary>
        /// <param name="source"></param>
        /// <param name="target"></param>
        public static void Copy(CustomFlowAction source, CustomFlowAction target)
        {
            // Replaces target's controls, ports and actions with copies of source's.
            // target.Controls is cleared first, so source and target must not share that list, or
            // nothing would be copied.
            if (target.Controls != null)
            {
                target.Controls.Clear();
            }
            else
            {
                target.Controls = new List<ControlFlow>();
            }

            // Ports and Actions are read through getters that never return null, so target always
            // receives freshly cloned lists, which are empty when source has none.
            if (source.Ports != null) // 原始数据赋值
            {
                target.Ports = source.Ports.Select(u => u.Clone()).ToList();
            }
            if (source.Actions != null) // 原始数据赋值
            {
                target.Actions = source.Actions.Select(u => u.Clone()).ToList();
            }

            if (source.Controls != null)
            {
                foreach (ControlFlow control in source.Controls)
                {
                    // Each control is rebuilt with Changed reset to false; ControlScripts is
                    // copied as text, not recomputed from the steps.
                    var tmpControl = new ControlFlow
                    {
                        ControlKey = control.ControlKey,
                        Name = control.Name,
                        ControlScripts = control.ControlScripts,
                        Flows = new List<VCFlow>(),
                        Changed = false
                    };

                    if (control?.Flows != null)
                    {
                        for (var i = 0; i < control.Flows.Count; ++i)
                        {
                            // Steps are copied field by field without ActionName, so copies have
                            // an empty ActionName until RefreshFlowData runs on them, for example
                            // by setting CurrentKey.
                            var vcFlow = new VCFlow()
                            {
                                FlowAction = control.Flows[i].FlowAction,
                                ActionObject = control.Flows[i].ActionObject,
                                Description = control.Flows[i].Description,
                                Index = control.Flows[i].Index,
                                ParamValue = control.Flows[i].ParamValue,
                                Script = control.Flows[i].Script
                            };
                            tmpControl.Flows.Add(vcFlow);
                        }
                    }
                    target.Controls.Add(tmpControl);
                }
            }
        }

        #region More

        /// <summary>
        /// Creates an instance with an empty control list. Controls is assigned before CurrentKey
        /// in the initializer, and the empty key only stores itself, so CurrentControl stays the
        /// blank initial control.
        /// </summary>
        public static CustomFlowAction CreateDefault()
        {
            return new CustomFlowAction
            {
                Controls = new List<ControlFlow>(),
                CurrentKey = ""
            };
        }
        #endregion
    }


    #region
    /// <summary>
    /// Action definition: ActionKey is the code matched against VCFlow.FlowAction, and ActionName
    /// is the text used in step descriptions.
    /// </summary>
    [Serializable]
    public class VAction
    {
        #region 动作 序列化

        public string ActionKey { get; set; }

        public string ActionName { get; set; }

        #endregion 动作 序列化

        public VAction()
        {
            ActionKey = string.Empty;
            ActionName = string.Empty;
        }
        public VAction(VAction action)
        {
            ActionKey = action.ActionKey;
            ActionName = action.ActionName;
        }
        public VAction Clone()
        {
            return new VAction(this);
        }
    }

    /// <summary>
    ///   VCFlow Class
    ///   动作机开发
    /// </summary>
    [Serializable]
    [XmlType("Flow")]
    public class VCFlow
    {
        #region 动作流描述 序列化

        /// <summary>
        ///   流程步
        /// </summary>
        [XmlAttribute("Index")]
        public int Index { get; set; }
        [XmlAttribute("FlowAction")]
        public string FlowAction { get; set; }// LocationInfo即Action_： 交换动作的命令 如ON、OFF、PV等
        [XmlIgnore]
        public string ActionName { get; set; }   // 动作定义名称

        /// <summary>
        ///   流程动作对象
        /// </summary>
        [XmlAttribute("ActionObject")]
        public string ActionObject { get; set; }// LocationType即ActionType_：标识是阀门   如果是PV一栏 则设置为Number
                                                // 如果是LocationInfo 则设置为 GCode

        /// <summary>
        ///   流程步参数
        /// </summary>
        [XmlAttribute("ParamValue")]
        public string ParamValue { get; set; }//标识是哪个端口 如Weld11 或者 如果是PV一栏 为延时数 如 1000  或者 如果是LocationInfo 则为G代码


        /// <summary>
        ///
        /// </summary>
        [XmlAttribute("Script")]
        public string Script { get; set; }

        /// <summary>
        ///
        /// </summary>
        [XmlAttribute("Description")]
        public string Description { get; set; }

        /// <summary>
        /// Write-only trigger: assigning true rewrites Script and Description from ParamValue
        /// through SetG00, and false does nothing.
        /// </summary>
        [XmlIgnore]
        public bool SetLA
        {
            set
            {
                if (value)
                {
                    SetG00(ParamValue);
                }
            }
        }
        #endregion 动作流描述 序列化

        /// <summary>
        /// Index -1 marks a step not yet numbered; SetIndex assigns 1-based positions.
        /// </summary>
        public VCFlow()
        {
            FlowAction = String.Empty;
            ActionObject = String.Empty;
            Description = String.Empty;
            ActionName = String.Empty;
            Index = -1;
            ParamValue = string.Empty;
            Script = string.Empty;
        }
        public VCFlow(VCFlow vcFlow_)
        {
            Index = vcFlow_.Index;
            FlowAction = vcFlow_.FlowAction;
            ActionName = vcFlow_.ActionName;
            ActionObject = vcFlow_.ActionObject;
            ParamValue = vcFlow_.ParamValue;
            Script = vcFlow_.Script;
            Description = vcFlow_.Description;
        }
        public VCFlow(int Index_,
                        String FlowAction_,
                        String ActionName_,
                        String ActionObject_,
                        String ParamValue_,
                        String Script_,
                        String Description_)

        {
            Index = Index_;
            FlowAction = FlowAction_;
            ActionName = ActionName_;
            ActionObject = ActionObject_;
            ParamValue = ParamValue_;
            Script = Script_;
            Description = Description_;
        }
        /// <summary>
        /// Overwrites every field from another step; unlike Clone, it keeps this object's identity,
        /// so lists holding it see the change.
        /// </summary>
        public void Copy(VCFlow vcFlow_)
        {
            Index = vcFlow_.Index;
            FlowAction = vcFlow_.FlowAction;
            ActionName = vcFlow_.ActionName;
            ActionObject = vcFlow_.ActionObject;
            ParamValue = vcFlow_.ParamValue;
            Script = vcFlow_.Script;
            Description = vcFlow_.Description;
        }
        public VCFlow Clone()
        {
            VCFlow flow = new VCFlow
            {
                Index = Index,
                FlowAction = FlowAction,
                ActionName = ActionName,
                ActionObject = ActionObject,
                ParamValue = ParamValue,
                Script = Script,
                Description = Description
            };
            return flow;
        }
        /// <summary>
        /// Turns this step into a delay without touching FlowAction or ActionObject. For example,
        /// 500 gives ParamValue 500, Script PV(500); and a Description in the same form
        /// CreateDelayVCFlow uses.
        /// </summary>
        public void SetDelay(int ms)
        {
            this.ParamValue = ms.ToString();
            this.Script = String.Format("PV({0});", ms);
            this.Description = String.Format("延时 {0}", ms);
        }
        /// <summary>
        /// Builds an unnumbered PV step in the same form RefreshFlowData produces for PV, with an
        /// empty ActionName.
        /// </summary>
        public static VCFlow CreateDelayVCFlow(int ms)
        {
            return new VCFlow(-1, "PV", "", "Number", ms.ToString(), $"PV({ms.ToString()});", "延时 " + ms.ToString());
        }

        /// <summary>
        /// Numbers steps 1, 2, 3 and so on in list order, overwriting existing indices; a null list
        /// is ignored.
        /// </summary>
        public static void SetIndex(List<VCFlow> flows)
        {
            if (flows != null)
            {
                int i = 1;
                foreach (VCFlow flow in flows)
                {
                    flow.Index = i;
                    i++;
                }
            }
        }

        /// <summary>
        /// 设置G00Script，使用动作控制    ：api_table中动作机等动作输入的内容
        /// 类似于{Inc=0,MC=1,Pause=0,X=1,Y=300}
        /// 这种写法与或度开发指南4.5.12腾动作机一致。
        /// </summary>
        /// <param name="strGCode"></param>
        public void SetG00(string strGCode)
        {
            // 增加MC状态: G53设置成machine word coordinates
            int iMC = 0;    //0为机床坐标系，1为工作坐标系
            // Builds the argument list for a location script from G-code text, which must not be
            // null. The MC and Inc flags come from case-sensitive searches for G53 and G91
            // anywhere in the text, while the command code is found in an upper-cased copy.
            if (strGCode.Contains("G53"))
            {
                iMC = 1;
            }
            else { iMC = 0; }
            string strMC = String.Format("MC={0}", iMC);
            //增加相对坐标状态：G91设置成刀迹相对坐标
            int iInc = 0;   //0为绝对位置，1为相对位置
            if (strGCode.Contains("G91"))
            {
                iInc = 1;
            }
            else { iInc = 0; }
            string strInc = String.Format("Inc={0}", iInc);

            string strExtant = "";              //附加指令
            int iEndG = -1;                     //G代码中 G00所在的位置
            string strParam = "";               //G代码中G00后面的部分，是坐标点
            // Indexes found in the upper-cased copy are applied to the original text, so
            // coordinates after the code keep their own letter case.
            string strGCodeU = strGCode.ToUpper();
            int iPause = 0;
            // Branch order matters: G921 and G922 are tested before G92 because both contain G92.
            // G00 takes precedence over all of them, and M00 sets Pause only when none of the
            // others is present.
            if (strGCodeU.Contains("G00"))
            {
                iEndG = strGCodeU.IndexOf("G00");
                strParam = strGCode.Substring(iEndG + 3);
            }
            else if (strGCodeU.Contains("G921"))   //强制复位机床原点参数
            {
                // G921 and G92 add Clear=1, and the text after the code (four characters for G921,
                // three for G92) becomes the coordinates.
                iEndG = strGCodeU.IndexOf("G921");
                strParam = strGCode.Substring(iEndG + 4);
                strExtant = String.Format("Clear={0}", 1);
            }
            else if (strGCodeU.Contains("G922"))   //设置参考点漂移
            {
                // G922 adds both Clear=1 and G922=1, with no space between them.
                iEndG = strGCodeU.IndexOf("G922");
                strParam = strGCode.Substring(iEndG + 4);
                strExtant = String.Format("Clear={0},G922={1}", 1, 1);
            }
            else if (strGCodeU.Contains("G92"))  //设定程序坐标（PP到MP）
            {
                iEndG = strGCodeU.IndexOf("G92");
                strParam = strGCode.Substring(iEndG + 3);
                strExtant = String.Format("Clear={0}", 1);
            }
            else if (strGCodeU.Contains("M00"))    //运动暂停
            {
                // M00 leaves strParam empty, so the axis part is empty and the argument list ends
                // with "Pause=1, ".
                iPause = 1;
            }
            string strPause = String.Format("Pause={0}", iPause);

            string strAixs = GetAixString(strParam);
            // Worked example: "G00 X=1 Y=300" gives "Inc=0, MC=0, Pause=0, X=1, Y=300"; adding G91
            // anywhere in the text changes Inc to 1.
            string strSec = String.Format("{0}, {1}, {2}, {3}", strInc, strMC, strPause, strAixs);
            // For G921, G922 and G92 the extra flags are put in front, for example "Clear=1,
            // Inc=0, MC=0, Pause=0, X=0".
            if (strGCodeU.Contains("G921") && strExtant != "")
            {
                strSec = strExtant + ", " + strSec;
            }
            else if (strGCodeU.Contains("G92") && strExtant != "")
            {
                strSec = strExtant + ", " + strSec;
            }
            else if (strGCodeU.Contains("G922") && strExtant != "")
            {
                strSec = strExtant + ", " + strSec;
            }
            // The argument list is wrapped in the same early-return Lua statement that port
            // actions use, with FlowAction as the function name, for example LA('Inc=0, MC=0,
            // Pause=0, X=1, Y=300').
            this.Script = " r = [Action]('[ActionParam]') if r ~= nil and r ~= '' then return r end;".Replace("[Action]", this.FlowAction).Replace("[ActionParam]", strSec);
            // Description pairs the current ActionName with the raw G-code text.
            this.Description = string.Format("{0} {1}", ActionName, strGCode);
        }

        /// <summary>
        /// 专用于记录单根推杆位置的构造函数
        /// </summary>
        /// <param name="LocationInfo">记录当前位置的G代码</param>
        /// <returns>构造出的动作</returns>
        public static VCFlow CreateLacationVCFlow(string LocationInfo)
        {
            // 前驱动作类型,参数值,类型,脚本,描述
            VCFlow vcFlow = new VCFlow(-1, "LA", "GCode", "GCode", LocationInfo, "", String.Format("{0} {1}", "GCode", LocationInfo));
            // SetG00 replaces the empty Script passed above; with ActionName GCode the Description
            // stays in the form "GCode G00 X=1".
            vcFlow.SetG00(LocationInfo);
            return vcFlow;
        }

        /// <summary>
        /// Parses text such as "X=1 Y=300 F=2000" into key/value pairs and renders them as "X=1,
        /// Y=300, FF=2000". A letter other than H starts a new key, characters after '=' form the
        /// value, and other characters after a key letter but before '=' are added to the key. So
        /// "X1Y300", written without '=', gives keys X1 and Y300 with empty values: "X1=, Y300=".
        /// </summary>
        public string GetAixString(String strGCode)
        {
            Dictionary<string, string> dic = new Dictionary<string, string>();
            string strLast = "";
            string strLastVal = "";
            bool bKey = true;
            bool bVal = false;
            // All whitespace is dropped first, so "X = 1" and "X=1" parse alike.
            strGCode = System.Text.RegularExpressions.Regex.Replace(strGCode, @"\s", "");
            for (int i = 0; i < strGCode.Length; i++)
            {
                if (strGCode[i] == '=')
                {
                    bVal = true;
                    bKey = false;
                }
                else if ((strGCode[i] >= 'a' && strGCode[i] <= 'z' && strGCode[i] != 'h')
                    || (strGCode[i] >= 'A' && strGCode[i] <= 'Z' && strGCode[i] != 'H'))
                {
                    // A new key letter closes the previous pair; a repeated key takes the later
                    // value.
                    if (strLast != "")
                    {
                        if (!dic.ContainsKey(strLast))
                        {
                            dic.Add(strLast, strLastVal);
                        }
                        else
                        {
                            dic[strLast] = strLastVal;
                        }
                    }
                    strLast = String.Format("{0}", strGCode[i]);
                    strLastVal = "";
                    bVal = false;
                    bKey = true;
                }
                else if (bVal)
                {
                    // H and h are not key letters, so after '=' they stay in the value; "X=1h"
                    // gives X=1h.
                    strLastVal += strGCode[i].ToString();
                }
                else if (bKey)
                {
                    strLast += strGCode[i].ToString();
                }
            }

            // The last pair is closed here, since no following letter did it; empty input leaves
            // the dictionary empty and returns an empty string.
            if (strLast != "")
            {
                if (!dic.ContainsKey(strLast))
                {
                    dic.Add(strLast, strLastVal);
                }
                else
                {
                    dic[strLast] = strLastVal;
                }
            }

            string strCoor = "";
            for (int i = 0; i < dic.Count; ++i)
            {
                KeyValuePair<string, string> kew = dic.ElementAt(i);
                // Key F is renamed FF in the output; only the key changes, not its value.
                if (kew.Key.Trim() == "F")
                {
                    strCoor += String.Format("{0}={1}", "FF", kew.Value);
                }
                else
                {
                    strCoor += String.Format("{0}={1}", kew.Key, kew.Value);
                }
                // Pairs are joined with ", " and no trailing separator.
                if (i != dic.Count - 1)
                {
                    strCoor += ", ";
                }
            }
            return strCoor;
        }
    }
    #endregion
}
