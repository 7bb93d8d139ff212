/*
 * Runs a Lua-driven diagnostic console for a DiagnosticConsole view. Enter hands the input box's
 * text to an NLua_D interpreter, and Up/Down step through earlier commands. The private Print,
 * Pin, Clear and ShowHelp methods are exposed to Lua as print, pin, clear and help, so a script
 * writes to the output box or adds entries to PinDatas through them. The constructor wires keys,
 * Lua functions and the GeneralTimer tick in one go, and it drops the tick subscription when
 * PageManager raises TimerClose; until then the pinned entries are updated on every tick.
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
using Bravevia.Phoenix.Framework;

namespace Diagnosis.ViewModel
{
    public class DConsoleViewModelEx : BaseViewModel
    {
        /// <summary>
        /// Every method reads or writes this view's input TextBox, ComboBox, multiline toggle or
        /// output box; only the Up/Down commands check it for null.
        /// </summary>
        DiagnosticConsole console;
        /// <summary>
        /// Kept as fields so DeleteKeys can remove the same instances AddKeys added.
        /// </summary>
        KeyBinding enterKey;
        KeyBinding upKey;
        KeyBinding downKey;
        /// <summary>
        /// Set once in the constructor; Pin adds to it, DeletePins removes from it, and Refresh
        /// walks it on each tick.
        /// </summary>
        public ObservableCollection<PinData> PinDatas {
            get;
            private set;
        }
        /// <summary>
        /// A single interpreter runs every command typed into this console.
        /// </summary>
        NLua_D lua = new NLua_D();
        /// <summary>
        /// Command history, oldest first. currentIndex is -1 until the first command is cached and
        /// afterwards stays within the list.
        /// </summary>
        List<string> inpuList = new List<string>();
        int currentIndex = -1;
    
        public DConsoleViewModelEx(DiagnosticConsole dConsole)
        {
            PinDatas = new ObservableCollection<PinData>();

            console = dConsole;
            // Up is ignored while the ComboBox drop-down is open or unless multiline is explicitly
            // unchecked; a null IsChecked compares unequal to false and also blocks it.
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

            // Enter runs the input in both single-line and multiline mode.
            ICommand KeyEnterCommand = new RelayCommand((s) =>
            {
                this.DoDiagonst();
            });
            upKey = new KeyBinding { Key = Key.Up, Command = KeyUpCommand};
            downKey = new KeyBinding { Key = Key.Down, Command = KeyDwonCommand};
            enterKey = new KeyBinding { Key = Key.Return, Command = KeyEnterCommand };
            AddKeys();
            RegisterLuaFunction();
            // The tick subscription starts with construction; each new instance adds its own.
            AddTimerTick();
            // TimerClose unhooks Refresh so pinned entries stop updating once PageManager closes
            // the timer.
            PageManager.TimerClose += (s, e) =>
            {
                DeleteTimerTick();
            };
        }
    
     
        /// <summary>
        /// Pair with DeleteKeys; a second call would add each binding again.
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
        /// Methods are found by name with NonPublic | Instance, so renaming or overloading one of
        /// the four breaks this at runtime, not at compile time.
        /// </summary>
        void RegisterLuaFunction()
        {
            lua.RegisterFunction("print", this, typeof(DConsoleViewModelEx).GetMethod("Print", BindingFlags.NonPublic | BindingFlags.Instance));
            lua.RegisterFunction("pin", this, typeof(DConsoleViewModelEx).GetMethod("Pin", BindingFlags.NonPublic | BindingFlags.Instance));
            lua.RegisterFunction("clear", this, typeof(DConsoleViewModelEx).GetMethod("Clear", BindingFlags.NonPublic | BindingFlags.Instance));
            lua.RegisterFunction("help", this, typeof(DConsoleViewModelEx).GetMethod("ShowHelp", BindingFlags.NonPublic | BindingFlags.Instance));
        }

        /// <summary>
        /// Trims the input, ignores blank text, echoes the command, runs it through Lua and appends
        /// any return values; the finally block scrolls and refocuses in every case, including the
        /// early return.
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
                // History is cached and the box cleared before execution, so Up can still recall a
                // command that fails.
                string input = "\r>>" + text;
                console.output.Text += input;
                //特殊处理
                if (text.Trim().Equals("help") || text.Trim().Equals("help()"))
                {
                    // Lets help and clear be typed without parentheses.
                    text = "help()";
                }

                if (text.Trim().Equals("clear") || text.Trim().Equals("clear()"))
                {
                    text = "clear()";
                }
                // A null return skips the result line entirely.
                object[] objs = lua.DoString(text);
                if (objs != null)
                {
                    string s = "";
                    foreach (var obj in objs)
                    {
                        if (obj != null)
                        {
                            // Null values are dropped and each kept value ends with a separator:
                            // {2, null, true} becomes "2,  True,  ".
                            s += obj.ToString() + ",  ";
                        }
            
                    }
                    console.output.Text += "\r result: " + s;
                }
            }
            catch (Exception ex)
            {
                // With an empty message the fallback text is written without "\r"; the help text
                // is appended after every error.
                console.output.Text += (string.IsNullOrEmpty(ex.Message) ? "解析出现异常" : "\r" + ex.Message);
                this.ShowHelp();
            }
            finally
            {
                // Runs whether the command succeeded, failed or was blank.
                console.output.ScrollToEnd();
                this.console.input.TextBox.Focus();
            }
        }

        /// <summary>
        /// Appends the command unless it repeats the last stored one, then points currentIndex at
        /// the newest entry. Example: "x", "y", "y" stores [x, y] with currentIndex 1, and the
        /// repeat leaves currentIndex untouched.
        /// </summary>
        void CacheInput(string input)
        {
            string lastInput = inpuList.LastOrDefault(); 
            // Only an empty history yields null here, since cached commands are never null.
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
        /// Steps one entry newer; at the newest entry it changes nothing. With [x, y] and
        /// currentIndex 1, the increment reaches 2, which equals the count, so the index goes back
        /// to 1.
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
            // Setting SelectionStart beyond the text moves the caret to the end of the recalled
            // command.
            console.input.TextBox.SelectionStart = int.MaxValue;
            
        }
        /// <summary>
        /// Steps one entry older, clamped at index 0. With [x, y, z], Up from an empty box shows z
        /// (index 2), and two more Ups show y, then x, which stays.
        /// </summary>
        void PreInput()
        {
            if (!inpuList.Any())
            {
                return;
            }
            // The box is empty right after Enter, so the first Up always shows the newest entry.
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
        /// Removes the listed instances; ones that are not present are ignored.
        /// </summary>
        public void DeletePins(List<PinData> deletePins)
        {
            foreach (var deletePin in deletePins)
            {
                PinDatas.Remove(deletePin);
            }
        }

        /// <summary>
        /// Calls Update on each pinned entry once per timer tick.
        /// </summary>
        public void Refresh(object s,EventArgs e)
        {
            foreach (var PinData in PinDatas)
            {
                PinData.Update();
            }
        }
        /// <summary>
        /// Each extra call adds another subscription, so Refresh would run once per subscription on
        /// every tick.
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
        /// Built once for all instances through Localizer.LS under the key "Diagnosis.ShowHelp",
        /// with the built-in command list passed as the second argument.
        /// </summary>
        static string helpdoc = Bravevia.Phoenix.Localization.Localizer.LS("Diagnosis.ShowHelp", "\r\n当前控制台仅支持以下命令\npin('path') 将寻址加入到监视中\nprint(path) 输出寻址的值\nclear 清空当前控制台内容\nhelp 查看支持的命令");
        /// <summary>
        /// Appends helpdoc plus a line break; DoDiagonst also calls this after every failed
        /// command.
        /// </summary>
        void ShowHelp()
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine(helpdoc);
            console.output.Text += sb.ToString();
        }

        /// <summary>
        /// Wipes the output, including the echoed clear() line; the history is kept.
        /// </summary>
        void Clear()
        {
            console.output.Text = string.Empty;
        }

        /// <summary>
        /// Removes the first matching prefix among Prefix_G, Brief_Prefix_G and Prefix_Sharp, then
        /// asks G.GetAccessor for the rest. It returns true only for a non-null result whose
        /// IsSimpleType is true, and any exception, a null path included, gives false.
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
        /// Rejects empty or invalid paths with an error line. A valid path is added unless an entry
        /// with exactly the same typed text already exists.
        /// </summary>
        void Pin(string path)
        { 
            if (string.IsNullOrEmpty(path) || !IsValidPath(path))
            {
                this.console.output.Text += "\r Invalid Path，the object for Path should be ValueType.";
                return;
            }
            if (this.PinDatas.Where(pd => pd.Path == path).Any())
            {
                return;
            }
            this.PinDatas.Add(new PinData(path));
        }

        /// <summary>
        /// Writes v.ToString() for ordinary values. A Lua table with a "__p" field is expanded by
        /// its path: CNCDataSource.Prefix_Sharp alone lists all pairs from CNCDataSource.GS(), the
        /// two Spruce paths print nothing, and any other path goes through CNCDataSource.GetObject
        /// and FindObjectItems. Null writes nothing.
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
                // A table without "__p" prints its own ToString.
                if (pathName != null)
                {
                    //命名空间简写
                    //G： Phoenix.G
                    //CNC : CNC*
                    if (pathName.ToString().Equals(CNCDataSource.Prefix_Sharp))
                    {
                        // Reached only when the path is exactly CNCDataSource.Prefix_Sharp; each
                        // key and value goes on its own indented line, with nulls shown as "null".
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
                    else if (pathName.ToString().Equals(CNCDataSource.Prefix_G + "Spruce") || pathName.ToString().Equals(CNCDataSource.Prefix_Sharp + "Spruce"))
                    {
                        // An empty result still appends a bare "\r".
                        result = string.Empty;
                    }
                    else
                    {
                        // A null from GetObject keeps the table's ToString as the result.
                        var obj = CNCDataSource.GetObject(pathName.ToString());
                        if (obj != null)
                            result = FindObjectItems(obj);
                    }
                }
            }
            console.output.Text += "\r" + result;
        }

        /// <summary>
        /// Returns a text dump that starts with obj.ToString() and then lists indices, keys,
        /// elements or readable public properties on indented lines. Per-property errors become
        /// that property's line; any other error stops the dump and appends its message.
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
                    // Arrays are expanded element by element, indexers print "[Item]" because no
                    // index argument is available, strings and value types print directly, and
                    // other references print their ToString in brackets.
                    foreach (var item in obj.GetType().GetProperties())
                    {
                        try
                        {
                            // Skipping write-only properties avoids a GetValue exception.
                            if (!item.CanRead)
                            {
                                continue;
                            }
                            //array
                            if (item.PropertyType.IsArray)
                            {

                                string line;
                                var results = item.GetValue(obj, null);
                                // A null array gets one "Name : null" line.
                                if (results == null)
                                {
                                    line = string.Format("\r\n\t {0} : {1}", item.Name, "null");
                                    sb.Append(line);
                                    continue;
                                }

                                var arr = results as Array;
                                line = string.Format("\r\n\t {0}:", item.Name);
                                sb.Append(line);
                                for (int i = 0; i < arr.Length; i++)
                                {
                                    // A null element throws here, and the catch below appends the
                                    // message after the elements already listed.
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
                            // One failing getter does not stop the remaining properties.
                            sb.AppendFormat("\r\n\t {0} : {1}", item.Name, ex.Message);
                        }
                    }
                }
                return sb.ToString();
            }
            catch (Exception ex)
            {
                // Covers errors outside the property loop, such as a throwing ToString on the
                // object or on a list entry.
                sb.AppendLine("\r\n\t " + ex.Message);
                return sb.ToString();
            }
        }
        #endregion
    }
}
