/*
 * Runs a Lua-driven diagnostic console for a DConsole view. The Enter key sends the input box's
 * text to an NLua_D interpreter, and Up/Down step back and forth through earlier commands. Four
 * private methods are registered as the Lua functions print, pin, clear and help, so scripts call
 * back into this class to write to the output box or to add watch entries. Pinned paths live in
 * PinDatas and are updated by Refresh once AddTimerTick has hooked it to the GeneralTimer tick.
 * The constructor installs the key bindings and the Lua functions, but the timer hook and its
 * removal are left to the caller.
 */
using Diagnosis.Model;
using Diagnosis.Util;
using LuaNet;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using Bravevia.Phoenix.Framework;

namespace Diagnosis.ViewModel
{
    public class DConsoleViewModel : BaseViewModel
    {
        /// <summary>
        /// The view whose input TextBox, ComboBox, multiline toggle and output box nearly every
        /// method reads or writes; outside the Up/Down commands it is used without a null check.
        /// </summary>
        DConsole console;
        /// <summary>
        /// The bindings are kept as fields so DeleteKeys can remove the exact instances AddKeys
        /// added.
        /// </summary>
        KeyBinding enterKey;
        KeyBinding upKey;
        KeyBinding downKey;
        ObservableCollection<PinData> pinDatas;
        public ObservableCollection<PinData> PinDatas
        {
            get
            {
                return pinDatas;
            }
        }
        /// <summary>
        /// One interpreter serves every command this instance runs, and the registered
        /// print/pin/clear/help functions are bound to it.
        /// </summary>
        NLua_D lua = new NLua_D();
        /// <summary>
        /// Command history, oldest first. CacheInput appends to it and PreInput/NextInput read from
        /// it; currentIndex stays -1 until the first command is stored and afterwards points inside
        /// the list.
        /// </summary>
        List<string> inpuList = new List<string>();
        int currentIndex = -1;
    
        public DConsoleViewModel(DConsole dConsole)
        {
            pinDatas = new ObservableCollection<PinData>();
           
            console = dConsole;
            // Up recalls an older command only when the ComboBox drop-down is closed and multiline
            // is explicitly unchecked; a null IsChecked makes "== false" false, so that state also
            // blocks recall.
            ICommand KeyUpCommand = new RelayCommand((s) =>
            {
                //c#事件 和NumericUpDown的内部实现Up\Down 和ComboBox的选择功能冲突，屏蔽掉
                if (console != null && !console.input.ComboBox.IsDropDownOpen)
                {
                    //多行模式下进入不同的Command命令
                    if (console.multiline.IsChecked == false)
                        this.PreInput();
                }
            });
            ICommand KeyDwonCommand = new RelayCommand((s) =>
            {
                //c#事件 和NumericUpDown的内部实现Up\Down 和ComboBox的选择功能冲突，屏蔽掉
                if (console != null && !console.input.ComboBox.IsDropDownOpen)
                {
                    //多行模式下进入不同的Command命令
                    if (console.multiline.IsChecked == false)
                        this.NextInput();
                }
            });

            // Enter runs the current input whether or not multiline is checked.
            ICommand KeyEnterCommand = new RelayCommand((s) =>
            {
                this.DoDiagonst();
            });
            upKey = new KeyBinding { Key = Key.Up, Command = KeyUpCommand};
            downKey = new KeyBinding { Key = Key.Down, Command = KeyDwonCommand};
            enterKey = new KeyBinding { Key = Key.Return, Command = KeyEnterCommand };
            // The bindings sit on the input TextBox, so they fire only while that box has keyboard
            // focus.
            AddKeys();
            RegisterLuaFunction();
        }
    
     
        /// <summary>
        /// Calls should be paired with DeleteKeys; adding twice puts each binding in the collection
        /// twice.
        /// </summary>
        public void AddKeys()
        {
            this.console.input.TextBox.InputBindings.Add(upKey);
            this.console.input.TextBox.InputBindings.Add(downKey);
            this.console.input.TextBox.InputBindings.Add(enterKey);
        }
        public void DeleteKeys()
        {
           this.console.input.TextBox.InputBindings.Remove(enterKey);
           this.console.input.TextBox.InputBindings.Remove(upKey);
           this.console.input.TextBox.InputBindings.Remove(downKey);
        }


        /// <summary>
        /// GetMethod finds these private instance methods by their name strings, so renaming Print,
        /// Pin, Clear or ShowHelp breaks registration at runtime rather than at compile time, and
        /// overloading one makes GetMethod throw AmbiguousMatchException.
        /// </summary>
        void RegisterLuaFunction()
        {
            lua.RegisterFunction("print", this, typeof(DConsoleViewModel).GetMethod("Print", BindingFlags.NonPublic | BindingFlags.Instance));
            lua.RegisterFunction("pin", this, typeof(DConsoleViewModel).GetMethod("Pin", BindingFlags.NonPublic | BindingFlags.Instance));
            lua.RegisterFunction("clear", this, typeof(DConsoleViewModel).GetMethod("Clear", BindingFlags.NonPublic | BindingFlags.Instance));
            lua.RegisterFunction("help", this, typeof(DConsoleViewModel).GetMethod("ShowHelp", BindingFlags.NonPublic | BindingFlags.Instance));
        }

        /// <summary>
        /// Reads the trimmed input, echoes it as "\r&gt;&gt;" plus the text, runs it through Lua
        /// and appends any return values. Blank input returns at once, but the finally block still
        /// scrolls and refocuses.
        /// </summary>
        public void DoDiagonst()
        {
            try
            {
                string text = console.input.TextBox.Text.Trim();
                if (string.IsNullOrWhiteSpace(text))
                {
                    return;
                }
           
                // Cache the input
                CacheInput(text);
           
                //输出
                console.input.TextBox.Clear();
                // History is stored and the box cleared before Lua runs, so a command that fails
                // can still be recalled with Up.
                string input = "\r>>" + text;
                console.output.Text += input;
                //特殊处理
                if (text.Trim().Equals("help") || text.Trim().Equals("help()"))
                {
                    // Bare help and clear are rewritten to calls so they work without parentheses;
                    // any other text reaches Lua unchanged.
                    text = "help()";
                }

                if (text.Trim().Equals("clear") || text.Trim().Equals("clear()"))
                {
                    text = "clear()";
                }
                // When DoString returns null, no result line is written.
                object[] objs = lua.DoString(text);
                if (objs != null)
                {
                    string s = "";
                    foreach (var obj in objs)
                    {
                        if (obj != null)
                        {
                            // Null values are skipped and each kept value gets a trailing
                            // separator: objs {1, null, "ok"} gives "1,  ok,  ".
                            s += obj.ToString() + ",  ";
                        }
            
                    }
                    console.output.Text += "\r result: " + s;
                }
            }
            catch (Exception ex)
            {
                // Lua errors land here. An empty message writes the fixed fallback text without
                // the leading "\r", and the help text follows every failure.
                console.output.Text += (string.IsNullOrEmpty(ex.Message) ? "解析出现异常" : "\r" + ex.Message);
                this.ShowHelp();
            }
            finally
            {
                // Runs after success, failure and the blank-input return alike.
                console.output.ScrollToEnd();
                this.console.input.TextBox.Focus();
            }
        }

        /// <summary>
        /// Appends a command unless it equals the last stored one, then points currentIndex at the
        /// newest entry. Example: entering "a", "b", "b" leaves [a, b] with currentIndex 1, and the
        /// repeated "b" does not move currentIndex.
        /// </summary>
        void CacheInput(string input)
        {
            string lastInput = inpuList.LastOrDefault(); 
            // LastOrDefault gives null only for an empty list, because stored commands are never
            // null.
            if (lastInput == null)
            {
                inpuList.Add(input);
                currentIndex = 0;
            }
            else
            {
                if (inpuList.Last() != input)
                {
                    inpuList.Add(input);
                    currentIndex = inpuList.Count - 1;
                }
            }
        }
        /// <summary>
        /// Moves one entry newer. With [a, b, c] and currentIndex 2, the increment gives 3, which
        /// is past the end, so the index steps back to 2 and the text box is left as it is.
        /// </summary>
        void NextInput()
        {
            if (!inpuList.Any())
            {
                return;
            }
            if (++currentIndex >= inpuList.Count)
            {
                currentIndex--;
                return;
            }
            var input = inpuList[currentIndex];
            console.input.TextBox.Text = input;
            console.input.TextBox.SelectionLength = 0;
            // A SelectionStart beyond the text length puts the caret at the end of the recalled
            // command.
            console.input.TextBox.SelectionStart = int.MaxValue;
            
        }
        /// <summary>
        /// Moves one entry older, or jumps to the newest entry when the box is empty. With [a, b,
        /// c]: after a command runs the box is clear, so Up shows c (index 2), the next Up shows b
        /// (index 1), and once index 0 is reached further Ups keep showing a.
        /// </summary>
        void PreInput()
        {
            if (!inpuList.Any())
            {
                return;
            }
            // The box is empty right after a command runs, so the first Up always starts from the
            // newest entry whatever currentIndex held.
            if (string.IsNullOrEmpty(console.input.TextBox.Text))
            {
                currentIndex = inpuList.Count - 1;
            }
            else
            {
                if (--currentIndex < 0)
                {
                    currentIndex = 0;
                }
            }
            var input = inpuList[currentIndex];
            
            console.input.TextBox.Text = input;
            console.input.TextBox.SelectionLength = 0;
            console.input.TextBox.SelectionStart = int.MaxValue;
        }

        /// <summary>
        /// Removes the given PinData instances; entries that are not in PinDatas are ignored by
        /// Remove.
        /// </summary>
        public void DeletePins(List<PinData> deletePins)
        {
            foreach (var deletePin in deletePins)
            {
                PinDatas.Remove(deletePin);
            }
        }

        /// <summary>
        /// Tick handler that calls Update on each pinned entry in list order; it runs only while
        /// AddTimerTick's subscription is in place.
        /// </summary>
        public void Refresh(object s,EventArgs e)
        {
            foreach (var PinData in pinDatas)
            {
                PinData.Update();
            }
        }
        /// <summary>
        /// Each call adds another subscription, so calling it twice without DeleteTimerTick makes
        /// Refresh run twice per tick.
        /// </summary>
        public void AddTimerTick()
        {
            GeneralTimer.Instance.Tick += Refresh;
        }

        public  void DeleteTimerTick()
        {
            GeneralTimer.Instance.Tick -= Refresh;
        }
        #region lua function
        /// <summary>
        /// Appends the fixed text covering the four supported commands; it is also written after
        /// every failed command.
        /// </summary>
        void ShowHelp()
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("\r\n当前控制台仅支持以下命令");
            sb.AppendLine("pin('path') 将寻址加入到监视中");
            sb.AppendLine("print(path) 输出寻址的值");
            sb.AppendLine("clear 清空当前控制台内容");
            sb.AppendLine("help 查看支持的命令");
            console.output.Text += sb.ToString();
        }

        /// <summary>
        /// Empties the whole output box, including the echoed clear() line, while the command
        /// history stays intact.
        /// </summary>
        void Clear()
        {
            console.output.Text = string.Empty;
        }

        /// <summary>
        /// Strips at most one prefix, checked in the order Prefix_G, Brief_Prefix_G, Prefix_Sharp,
        /// and passes the rest to G.GetAccessor. Only a non-null result whose IsSimpleType is true
        /// passes; any exception, including the one a null path raises in StartsWith, gives false.
        /// </summary>
        bool IsValidPath(string path)
        {
            try
            {
                //命名空间简写
                //G： Phoenix.G
                //CNC : CNC*
                if (path.StartsWith(CNCDataSource.Prefix_G))
                {
                    path = path.Substring(CNCDataSource.Prefix_G.Length);
                }
                else if (path.StartsWith(CNCDataSource.Brief_Prefix_G))
                {
                    path = path.Substring(CNCDataSource.Brief_Prefix_G.Length);
                }
                else if (path.StartsWith(CNCDataSource.Prefix_Sharp))
                {
                    path = path.Substring(CNCDataSource.Prefix_Sharp.Length);
                }
                var member = G.GetAccessor(path);
                if (member == null)
                {
                    return false;
                }
                //限制成简单类型
                if (!member.IsSimpleType)
                {
                    return false;
                }
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Adds a watch entry for a valid path, or writes an error line instead when the path is
        /// empty or invalid. The duplicate check compares the path exactly as typed, not the form
        /// with its prefix stripped.
        /// </summary>
        void Pin(string path)
        { 
            if (string.IsNullOrEmpty(path) || !IsValidPath(path))
            {
                this.console.output.Text += "\r Invalid Path，the object for Path should be ValueType.";
                return;
            }
            if (this.pinDatas.Where(pd => pd.Path == path).Any())
            {
                return;
            }
            this.pinDatas.Add(new PinData(path));
        }

        /// <summary>
        /// Writes v.ToString() unless v is a Lua table with a "__p" field. Such a table names a
        /// data-source path: the exact "Phoenix.G" string lists every pair from CNCDataSource.GS(),
        /// the two Spruce names print an empty line, and any other path is fetched with
        /// CNCDataSource.GetObject and dumped by FindObjectItems. A null argument writes nothing.
        /// </summary>
        void Print(object v)
        {
            if (v == null)
            {
                 return;
            }

            string result;
            result = result =  v.ToString();
            //因为Lua中table对象转换成CLR对象,是如table中值和下标都作为key，值作为value的一个字典，所以不能直接区分元组，字典
            if (NLua.IsLuaTable(v))
            {
                //因为在特定代码段中，CLR的对象box在提交到Lua的时候已经copy了一次，使用"__"加入索引，而没有使用类似于，类似于一般c#中类似的lua对象扩展
                var pathName = lua.FindTable(v, "__p");
                // A table without "__p" falls through and prints its own ToString.
                if (pathName != null)
                {
                    //命名空间简写
                    //G： Phoenix.G
                    //CNC : CNC*
                    if (pathName.ToString().Equals("Phoenix.G"))
                    {
                        // Each key and value is written on an indented line, with a null value
                        // shown as "null".
                        var dic = CNCDataSource.GS();

                        StringBuilder sb = new StringBuilder();

                        foreach (var item in dic)
                        {
                            var value = item.Value == null ? "null" : item.Value.ToString();
                            sb.AppendFormat("\n\t {0} : {1}", item.Key, value);
                        }
                        result = sb.ToString();
                    }
                    //这两个是用于查看对象的基类，没有用处，所以继续返回空
                    else if (pathName.ToString().Equals(CNCDataSource.Prefix_G + "Spruce") || pathName.ToString().Equals(CNCDataSource.Prefix_Sharp + ".Spruce"))
                    {
                        // An empty result still appends a bare "\r" to the output.
                        result = string.Empty;
                    }
                    else
                    {
                        // If GetObject returns null, the table's ToString stays as the result.
                        var obj = CNCDataSource.GetObject(pathName.ToString());
                        if (obj != null)
                            result = FindObjectItems(obj);
                    }
                }
            }
            console.output.Text += "\r" + result;
        }

        /// <summary>
        /// Builds a text dump: the object's ToString on the first line, then one indented line per
        /// list index, dictionary key, array element or readable public property. An error in one
        /// property becomes that property's line, and any other error ends the dump with the
        /// message appended.
        /// </summary>
        string FindObjectItems(object obj)
        {
            StringBuilder sb = new StringBuilder();
            try
            {
                sb.AppendLine(obj.ToString());
                if (obj is IList)
                {
                    var list = obj as IList;
                    for (int i = 0; i < list.Count; i++)
                    {
                        var value = list[i];
                        sb.AppendFormat("\r\n\t {0} : {1}", i, value == null ? "null" : value.ToString());
                    }
                }
                else if (obj is IDictionary)
                {
                    var dic = obj as IDictionary;
                    foreach (var key in dic.Keys)
                    {
                        var value = dic[key];
                        sb.AppendFormat("\r\n\t {0} : {1}", key, value == null ? "null" : value.ToString());
                    }
                }
                else if (obj is Array)
                {
                    var arr = obj as Array;
                    for (int i = 0; i < arr.Length; i++)
                    {
                        sb.AppendFormat("\r\n\t\t [{0}] : {1}", i.ToString(), arr.GetValue(i).ToString());
                    }
                }
                else
                {
                    // Other objects are dumped property by property. Arrays are expanded element
                    // by element, indexers print as "[Item]", strings and value types print their
                    // value, and other references print their ToString in brackets.
                    foreach (var item in obj.GetType().GetProperties())
                    {
                        try
                        {
                            // Write-only properties are skipped because GetValue would throw.
                            if (!item.CanRead)
                            {
                                continue;
                            }
                            //array
                            if (item.PropertyType.IsArray)
                            {

                                string line;
                                var results = item.GetValue(obj, null);
                                if (results == null)
                                {
                                    // A null array property gets a single "Name : null" line.
                                    line = string.Format("\r\n\t {0} : {1}", item.Name, "null");
                                    sb.Append(line);
                                    continue;
                                }

                                var arr = results as Array;
                                line = string.Format("\r\n\t {0}:", item.Name);
                                sb.Append(line);
                                for (int i = 0; i < arr.Length; i++)
                                {
                                    // A null element makes ToString throw, and the catch below
                                    // then appends the message after the elements already written.
                                    line = string.Format("\r\n\t\t [{0}] : {1}", i.ToString(), arr.GetValue(i).ToString());
                                    sb.Append(line);
                                }
                            }
                            else if (item.GetIndexParameters().Length != 0)
                            {
                                //视为列表类型，当元素来处理
                                sb.AppendFormat("\r\n\t {0} : [{1}]", item.Name, "Item");
                            }
                            else if ((item.GetValue(obj, null) is string) || (item.GetValue(obj, null) is ValueType))
                            {
                                sb.AppendFormat("\r\n\t {0} : {1}", item.Name, item.GetValue(obj, null));
                            }
                            else
                            {
                                //视为引用类型
                                sb.AppendFormat("\r\n\t {0} : [{1}]", item.Name, item.GetValue(obj, null));
                            }
                        }
                        catch (Exception ex)
                        {
                            // Keeps one failing getter from stopping the rest of the property
                            // list.
                            sb.AppendFormat("\r\n\t {0} : {1}", item.Name, ex.Message);
                        }
                    }
                }
                return sb.ToString();
            }
            catch (Exception ex)
            {
                // Catches failures outside the property loop, such as a throwing ToString on the
                // object or on a list element.
                sb.AppendLine("\r\n\t " + ex.Message);
                return sb.ToString();
            }
        }
        #endregion
    }
}
