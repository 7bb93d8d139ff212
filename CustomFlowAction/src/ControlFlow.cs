/*
 * Holds one control point's ordered steps, each carrying a Lua snippet, and a combined script
 * built by concatenating those snippets. Setting CurrentIndex copies a stored step into the
 * CurrentFlow buffer; the caller edits the buffer, then writes SetFlow (true adds or updates,
 * false deletes) or Move (true up, false down). Either one re-sorts Flows, rebuilds ControlScripts
 * and sets Changed. Each non-empty ControlScripts assignment also refreshes a list of
 * 256-character chunks, and ControlScriptsOnLua returns one chunk per read, selected by SegIndex.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.Localization;

namespace CustomFlowAction
{
    [Serializable]
    [XmlType("Control")]
    public class ControlFlow
    {
        /// <summary>
        /// Maps each known ControlKey to the localization key used by ControlName.
        /// </summary>
        private static readonly Dictionary<string, string> ControlNameDic = new Dictionary<string, string>
        {
            {"StartBefore", "CustomFlowAction.Start"},
            {"StopAfter", "CustomFlowAction.End"},
            {"LocateBefore", "CustomFlowAction.LocateBefore"},
            {"LocateAfter", "CustomFlowAction.LocateAfter"},
            {"BeforeCutting", "CustomFlowAction.BeforeCutting"},
            {"ULocateAfter", "CustomFlowAction.ULocateAfter"}
        };

        [NonSerialized] private string _controlScriptsOnLua = "";
        private List<string> _controlScriptsOnLua256Array = new List<string>();
        private string _controlScripts;
        private List<VCFlow> _flows;

        [XmlAttribute("Key")]
        public string ControlKey { get; set; }

        [XmlAttribute("Name")]
        public string Name { get; set; }

        [XmlIgnore]
        public string ControlName
        {
            // Keys found in ControlNameDic are translated through Localizer.LS, with a Chinese
            // default text; any other key shows the stored Name. A null ControlKey makes
            // ContainsKey throw ArgumentNullException.
            get
            {
                if (ControlNameDic.ContainsKey(ControlKey))
                {
                    var name = ControlNameDic[ControlKey];
                    switch (name)
                    {
                        case "CustomFlowAction.Start":
                            name = Localizer.LS("CustomFlowAction.Start", "加工开始");
                            break;
                        case "CustomFlowAction.End":
                            name = Localizer.LS("CustomFlowAction.End", "加工结束");
                            break;
                        case "CustomFlowAction.LocateBefore":
                            name = Localizer.LS("CustomFlowAction.LocateBefore", "定位前");
                            break;
                        case "CustomFlowAction.LocateAfter":
                            name = Localizer.LS("CustomFlowAction.LocateAfter", "定位后");
                            break;
                        case "CustomFlowAction.BeforeCutting":
                            name = Localizer.LS("CustomFlowAction.BeforeCutting", "切割前");
                            break;
                        case "CustomFlowAction.ULocateAfter":
                            name = Localizer.LS("CustomFlowAction.ULocateAfter", "U轴定位后");
                            break;
                    }
                    return name;
                }
                return Name;
            }
        }

        [XmlAttribute("Script")]
        public string ControlScripts
        {
            get { return _controlScripts; }
            // Splits the script into 256-character pieces, with the remainder last. A
            // 600-character script gives 256, 256 and 88, and the loop stops at index 3 because
            // 600 is not greater than 768. A null or empty value leaves the previous pieces in
            // place.
            set
            {
                _controlScripts = value;
                if (!string.IsNullOrEmpty(_controlScripts))
                {
                    _controlScriptsOnLua256Array.Clear();
                    for (int index = 0, length = 256; _controlScripts.Length > length * index; index++)
                    {
                        var lenth = Math.Min(_controlScripts.Length - length * index, length);
                        _controlScriptsOnLua256Array.Add(_controlScripts.Substring(index * length, lenth));
                    }
                }
            }
        }

        [XmlIgnore] public int SegIndex { get; set; }

        [XmlIgnore]
        public string ControlScriptsOnLua
        {
            // Returns segment SegIndex of ControlScripts but does not advance SegIndex, so for
            // scripts over 256 characters the caller sets it, starting at 0, before each read.
            // Shorter scripts come back whole. When the last piece is returned, SegIndex is reset
            // to -1 to mark the end.
            get
            {
                var length = 256;
                var all = ControlScripts.Length;
                if (all <= length)
                {
                    SegIndex = -1;
                    return (ControlScripts);
                }

                // With 600 characters and SegIndex 2, 3*256 = 768 exceeds 600, so 600 - 512 = 88
                // characters are taken from offset 512.
                int extractLength = (SegIndex + 1) * length > all ? all - SegIndex * length : length;

                _controlScriptsOnLua = ControlScripts.Substring(SegIndex * length, extractLength);

                // Catches a length that is an exact multiple of 256, where the last piece is full
                // length and the shorter-than-256 check below would not fire. For example, 512
                // characters at SegIndex 1.
                if ((SegIndex + 1) * length == all)
                {
                    SegIndex = -1;
                }

                if (_controlScriptsOnLua.Length < length)
                {
                    SegIndex = -1;
                }
                return (_controlScriptsOnLua);
            }
            set { _controlScriptsOnLua = value; }
        }

        [XmlIgnore]
        public List<string> ControlScriptsOnLua256Array
        {
            get
            {
                return _controlScriptsOnLua256Array;
            }
        }

        [XmlArray("Flows")]
        [XmlArrayItem("Flow", typeof(VCFlow))]
        [NoCache]
        public List<VCFlow> Flows
        {
            get { return _flows; }
            // A non-empty list rebuilds ControlScripts by plain concatenation, without the "local
            // r " prefix that Move and SetFlow add. A null or empty list leaves ControlScripts
            // unchanged.
            set
            {
                _flows = value;
                if (_flows != null && _flows.Count > 0)
                {
                    ControlScripts = _flows.Aggregate(string.Empty, (s, flow) => s + flow.Script);
                }
            }
        }
        /// <summary>
        /// 1-based Index of the selected step; SetFlow treats 0 as a new step, and -1 means none.
        /// </summary>
        [NonSerialized] private int _currentIndex = -1;

        [XmlIgnore]
        public int CurrentIndex
        {
            get { return _currentIndex; }
            // Copies into the existing _currentFlow object, so holders of the CurrentFlow
            // reference see the new values. An unmatched index loads a blank step with Index -1.
            // ActionName is not copied. Flows must be non-null.
            set
            {
                _currentIndex = value;

                var theFlow = Flows.FirstOrDefault(x => x.Index == _currentIndex);
                if (theFlow == null)
                {
                    theFlow = new VCFlow
                    {
                        FlowAction = string.Empty,
                        ActionObject = string.Empty,
                        Description = string.Empty,
                        Index = -1,
                        ParamValue = string.Empty,
                        Script = string.Empty
                    };
                }
                _currentFlow.Index = theFlow.Index;
                _currentFlow.FlowAction = theFlow.FlowAction;
                _currentFlow.ActionObject = theFlow.ActionObject;
                _currentFlow.Description = theFlow.Description;
                _currentFlow.ParamValue = theFlow.ParamValue;
                _currentFlow.Script = theFlow.Script;
            }
        }

        [NonSerialized] private VCFlow _currentFlow = new VCFlow
        {
            FlowAction = string.Empty,
            ActionObject = string.Empty,
            Description = string.Empty,
            Index = -1,
            ParamValue = string.Empty,
            Script = string.Empty
        };

        [XmlIgnore]
        [NoCache]
        public VCFlow CurrentFlow
        {
            get { return _currentFlow; }
            set { _currentFlow = value; }
        }

        [XmlIgnore]
        public bool Move
        {
            // Swaps the current step with its neighbour at Index-1 (true) or Index+1 (false).
            // Nothing happens at index 0 or below, at the first or last position, or when either
            // step is missing. From index 3 with true, the step at 2 becomes 3 and the selection
            // follows to 2.
            set
            {
                if (_currentIndex <= 0)
                {
                    return;
                }

                VCFlow changeFlow;
                if (value)
                {
                    if (_currentIndex == 1)
                    {
                        return;
                    }
                    changeFlow = Flows.FirstOrDefault(x => x.Index == _currentIndex - 1);
                    if (changeFlow == null)
                    {
                        return;
                    }
                }
                else
                {
                    if (_currentIndex == Flows.Count)
                    {
                        return;
                    }
                    changeFlow = Flows.FirstOrDefault(x => x.Index == _currentIndex + 1);
                    if (changeFlow == null)
                    {
                        return;
                    }
                }
                var theFlow = Flows.FirstOrDefault(x => x.Index == _currentIndex);
                if (theFlow == null)
                {
                    return;
                }
                theFlow.Index = changeFlow.Index;
                changeFlow.Index = _currentIndex;
                // Assigned through the field, so CurrentFlow is not reloaded and keeps its old
                // Index.
                _currentIndex = theFlow.Index;
                Flows.Sort((x, y) => x.Index.CompareTo(y.Index));
                // Rebuilt after sorting so the snippets follow the new order; the "local r "
                // prefix declares the r that each snippet assigns.
                ControlScripts = Flows.Aggregate("local r ", (s, flow) => s + flow.Script);
                _changed = true;
            }
        }

        [XmlIgnore]
        public bool SetFlow
        {
            set
            {
                // A blank FlowAction does nothing. A negative index leaves Flows unchanged.
                if (string.IsNullOrWhiteSpace(_currentFlow.FlowAction))
                {
                    return;
                }

                // For actions other than "LA", the snippet calls the action with ParamValue as a
                // quoted string and returns its result unless nil or empty. For "LA", the buffer's
                // own Script is kept.
                if (_currentFlow.FlowAction != "LA")
                {
                    _currentFlow.Script = " r = [Action]('[ActionParam]') if r ~= nil and r ~= '' then return r end;"
                                          .Replace("[Action]", _currentFlow.FlowAction)
                                          .Replace("[ActionParam]", _currentFlow.ParamValue);
                }
                if (value)
                {
                    if (_currentIndex == 0)
                    {
                        // Appends with Index Count+1 to keep numbering contiguous; with three
                        // steps the new one gets 4.
                        int newIndex = Flows.Count + 1;
                        Flows.Add(new VCFlow
                        {
                            Index = newIndex,
                            FlowAction = _currentFlow.FlowAction,
                            ActionName = _currentFlow.ActionName,
                            ActionObject = _currentFlow.ActionObject,
                            ParamValue = _currentFlow.ParamValue,
                            Script = _currentFlow.Script,
                            Description = _currentFlow.Description
                        });
                        // Setting this through the property reloads the buffer and moves the
                        // selection off 0, so the next write updates instead of adding again.
                        CurrentIndex = newIndex;
                    }
                    else
                    {
                        if (_currentIndex < 0)
                        {
                            return;
                        }
                        var theFlow = Flows.FirstOrDefault(x => x.Index == _currentIndex);
                        if (theFlow == null)
                        {
                            throw new Exception("修改流程数据异常！");
                        }
                        theFlow.FlowAction = _currentFlow.FlowAction;
                        theFlow.ActionName = _currentFlow.ActionName;
                        theFlow.ActionObject = _currentFlow.ActionObject;
                        theFlow.Description = _currentFlow.Description;
                        theFlow.ParamValue = _currentFlow.ParamValue;
                        theFlow.Script = _currentFlow.Script;
                    }
                }
                else //删除
                {
                    if (_currentIndex < 0)
                    {
                        return;
                    }
                    var theFlow = Flows.FirstOrDefault(x => x.Index == _currentIndex);
                    if (theFlow == null)
                    {
                        throw new Exception("删除流程数据异常！");
                    }
                    Flows.Remove(theFlow);

                    // Renumbers the remaining steps 1..n in list order, closing the gap.
                    var index = 0;
                    Flows.ForEach(x => x.Index = ++index);

                    // Keeps the same position selected, which now holds the next step. Deleting
                    // Index 3 of 3 leaves 2 steps, so 2 is selected. Deleting the only step gives
                    // 0, below 1, so -1.
                    var oldIndex = _currentIndex;
                    if (oldIndex > Flows.Count)
                    {
                        oldIndex = _currentIndex - 1;
                    }
                    if (oldIndex < 1)
                    {
                        oldIndex = -1;
                    }

                    CurrentIndex = oldIndex;
                }
                Flows.Sort((x, y) => x.Index.CompareTo(y.Index));
                ControlScripts = Flows.Aggregate("local r ", (s, flow) => s + flow.Script);
                _changed = true;
            }
        }

        /// <summary>
        /// Set by each applied Move or SetFlow; this class resets it only in Create.
        /// </summary>
        [NonSerialized] private bool _changed;

        [XmlIgnore]
        public bool Changed
        {
            get { return _changed; }
            set { _changed = value; }
        }

        /// <summary>
        /// Gives ControlKey and Name the AutoNode member name, so ControlName resolves through
        /// ControlNameDic. An unlisted value leaves both null. Flows stays null until assigned.
        /// </summary>
        internal static ControlFlow Create(AutoNode node)
        {
            var result = new ControlFlow();
            switch (node)
            {
                case AutoNode.StartBefore:
                    result.ControlKey = "StartBefore";
                    result.Name = "StartBefore";
                    result.Changed = false;
                    break;
                case AutoNode.StopAfter:
                    result.ControlKey = "StopAfter";
                    result.Name = "StopAfter";
                    result.Changed = false;
                    break;
                case AutoNode.LocateBefore:
                    result.ControlKey = "LocateBefore";
                    result.Name = "LocateBefore";
                    result.Changed = false;
                    break;
                case AutoNode.LocateAfter:
                    result.ControlKey = "LocateAfter";
                    result.Name = "LocateAfter";
                    result.Changed = false;
                    break;
                case AutoNode.BeforeCutting:
                    result.ControlKey = "BeforeCutting";
                    result.Name = "BeforeCutting";
                    result.Changed = false;
                    break;
                case AutoNode.ULocateAfter:
                    result.ControlKey = "ULocateAfter";
                    result.Name = "ULocateAfter";
                    result.Changed = false;
                    break;
            }
            return result;
        }
    }
}
