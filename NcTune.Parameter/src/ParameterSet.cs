/*
 * Holds the parameter list shown in the parameter grid and filters it for display. Initialize
 * starts a background task that reads item definitions from an XML file, or from a Lua script when
 * that file is absent, and creates a ParameterContext per entry. Each Add is queued on the owner
 * window's dispatcher, and once loading ends a view refresh is queued and TagEntities is rebuilt
 * from the gathered tags. The default collection view filters through PredicateFilter, which
 * combines the modified-only switch, a text or initial-letter search, and the tag selection.
 * OwnerWindow must be set before Initialize; Terminate and Uninitialize stop loading and then wait
 * for it.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Data;
using ICSharpCode.Core;
using ICSharpCode.SharpDevelop;
using LuaNet;
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.LogService;
using Bravevia.Phoenix.UI.Interactions;

namespace NcTune
{
    public class ParameterSet : ObservableCollection<ParameterContext>
    {
        /// <summary>
        /// Default view of this collection, so the same view and filter are used by any control
        /// bound to this collection.
        /// </summary>
        public ICollectionView collectionView;

        private NLua dataLua;

        ObservableCollection<TagEntity> _tagEntities = new ObservableCollection<TagEntity>();

        /// <summary>
        /// Fallback condition tag for XML items that carry no ConditionTag attribute of their own;
        /// null when the pad supplies none.
        /// </summary>
        private string conditionTag = null;

        /// <summary>
        /// 标签集合
        /// </summary>
        public ObservableCollection<TagEntity> TagEntities
        {
            get { return _tagEntities; ; }
            private set{ _tagEntities = value;}
        }

        string oldSearchValue = string.Empty;
        string searchValue = string.Empty;





        /// <summary>
        /// Lua数据过滤器集合
        /// </summary>
        List<string> filterList = new List<string>() { "Manufacturer", "Operator", "All" };

        /// <summary>
        /// 构造
        /// </summary>
        /// <param name="conditionTag"></param>
        public ParameterSet(string conditionTag = null)
        {
            
            dataLua = Scripts.Lua;

            this.conditionTag = conditionTag;

           
            // The filter is attached once here; every later collectionView.Refresh re-runs
            // PredicateFilter over all items.
            collectionView = CollectionViewSource.GetDefaultView(this);

            collectionView.Filter = new Predicate<object>(PredicateFilter);
        }



        /// <summary>
        /// 是否初始化
        /// </summary>
        bool initialized = false;

        /// <summary>
        /// 是否终止
        /// </summary>
        bool isStop = false;

        /// <summary>
        /// 任务列表
        /// </summary>
        Task loadTask = null;

        /// <summary>
        /// 参数集合
        /// </summary>
        public void Initialize()
        {
            // Makes repeated Initialize calls, such as a second Loaded event, do nothing until
            // Uninitialize resets the flag.
            if (initialized)
            {
                return;
            }
            initialized = true;
            isStop = false;
            // Cleared before the task starts so that a new load is not appended to earlier items.
            this.Clear();

            // Loading runs off the UI thread; the collection itself is changed only inside
            // dispatcher callbacks, from AddContext and from the callback below.
            loadTask = Task.Factory.StartNew(() =>
            {
                SetContext();
                // Without an owner window nothing is shown: AddContext drops items in that case
                // too, so the refresh and the tag list are skipped as well.
                if (this.OwnerWindow == null)
                    return;
                // This callback is queued after the per-item Add callbacks posted during
                // SetContext, so the refresh and the tag list run once the loaded items are in the
                // collection.
                this.OwnerWindow.Dispatcher.InvokeAsync(() =>
                {
                    if (isStop) return;

                    //刷新过滤器
                    collectionView.Refresh();
                    //标签实体准备
                    TagEntities.Clear();
                    // The All entry always comes first and is selected; it is passed to each tag
                    // entry created below.
                    var allTag = new TagEntity("All") { IsSelected = true, IsNode = true };
                    TagEntities.Add(allTag);
                    foreach (var tag in tags)
                    {
                        if (isStop) return;

                        var resourceKey = $"NcTune.Parameter.{tag}";
                        // A tag gets an entry only when looking up its resource string does not
                        // throw; a lookup that throws skips the tag silently.
                        try
                        {
                            //如果是本地化资源，则再使用本地化资源
                            var string_resource = ResourceService.GetString(resourceKey);

                            var entity = new TagEntity(tag, allTag);
                            TagEntities.Add(entity);

                        }
                        catch (Exception)
                        {
                            //此处异常在于国际化设置没有找到，则认为不是国际化字段
                        }
                    }
                });
            });
        }

        /// <summary>
        /// Window whose dispatcher receives every collection change; ParameterView sets it on
        /// Loaded before calling Initialize.
        /// </summary>
        public Window OwnerWindow { get; set; }

        /// <summary>
        /// 取消初始化
        /// </summary>
        public void Uninitialize()
        {
            if (!initialized)
            {
                return;
            }
            initialized = false;

            // ParameterView calls Terminate on Closing before this runs on Closed, so a long load
            // stops at its next isStop check instead of being waited out in full.
            if (loadTask != null)
            {
                loadTask.Wait();
                loadTask = null;
            }


        }

        /// <summary>
        /// 停止载入
        /// </summary>
        public void Terminate()
        {
            // Only sets the flag; SetXmlContext and the queued dispatcher callbacks check it and
            // then stop adding items or tag entries.
            isStop = true;
        }


        #region 待定

        /// <summary>
        /// 标签过滤字符串
        /// </summary>
        public string DataFilterStr
        {
            // Takes a semicolon-separated list, e.g. "Operator;Axis" becomes [Operator, Axis];
            // null or empty sets the list to null, which makes TagFilter reject every item.
            set { filterList = string.IsNullOrEmpty(value) ? null : value.Split(';').ToList(); }
        }
        #endregion

        #region 当搜索范围为OptionValue时，是否第一次搜索。因为第一查询后会执行其他操作导致搜索值和之前不同。


        /// <summary> 刷新
        /// 
        /// </summary>
        public void RefreshView()
        {
            // Re-runs PredicateFilter over all items; the rest only decides whether to log the
            // query-completed message.
            collectionView.Refresh();
            var hasSearch = true;
            if (SearchValue.ToUpper() != oldSearchValue.ToUpper() && !string.IsNullOrEmpty(oldSearchValue) )
            {
                hasSearch = true;
            }
            if (string.IsNullOrEmpty(SearchValue))
            {
                hasSearch = false;
            }
                

            // Logs when the search is non-empty and differs, case-sensitively, from the value at
            // the last refresh: a previous "x" and a current "X" log once, and a second refresh
            // with "X" logs nothing.
            if (hasSearch && oldSearchValue != searchValue)
            {
                hasSearch = false;
                Log.Information(ResourceService.GetString("NcTune.Parameter.QueryCompleted"));
            }
            // Remembered for the comparison on the next refresh.
            oldSearchValue = SearchValue;
        }
        #endregion



        /// <summary>
        /// 是否修改过滤
        /// </summary>
        public bool IsFilterModify { get; set; }



        /// <summary>
        /// 搜索框的值
        /// </summary>
        public string SearchValue
        {
            get
            {
                return searchValue;
            }
            set
            {
                // hasChinese is recomputed on every assignment; it becomes true when any single
                // character matches the regex range, and that turns off the initial-letter
                // fallback in PredicateFilter.
                searchValue = value;
                hasChinese = false;
                var reg = new Regex("^[\u4e00-\u9fa5]$");
                foreach (char ss in value)
                {
                    if (reg.IsMatch(ss.ToString()))
                    {
                        hasChinese = true;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// 过滤条件
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        private bool PredicateFilter(object item)
        {
            var pc = item as ParameterContext;
            // With the modified-only switch on, unmodified parameters are hidden before any search
            // or tag test.
            if (IsFilterModify && !pc.IsModify)
            {
                return false;
            }

            var isTrue = true;

            if (string.IsNullOrEmpty(this.SearchValue))
            {
                isTrue = true;
            }
            else
            {
                // Case-insensitive substring match against either the path or the description.
                if (!pc.Path.ToUpper().Contains(SearchValue.ToUpper())
                    &&
                    !pc.Desc.ToUpper().Contains(SearchValue.ToUpper()))
                    isTrue = false;

                // Fallback used only for a search without a character in the hasChinese range: the
                // search text is compared with the initial letters of the description, as built by
                // ChineseForPY.
                if (!hasChinese && !isTrue)
                {
                    isTrue = this.FirstCharMatch(this.SearchValue, pc.Desc);
                }
            }


            if (isTrue == false)
            {
                return false;
            }

            // Items that pass the search still have to pass the tag selection.
            return TagFilter(pc);
        }


        #region 待定
        /// <summary>
        /// 修改标签过滤
        /// </summary>
        /// <param name="c"></param>
        /// <returns></returns>
        private bool TagFilter(ParameterContext c)
        {
            bool operatorOrManufacturer = false;
            bool isMatch = false;
            // A null list comes from an empty DataFilterStr and hides everything; items tagged All
            // pass with any non-null list.
            if (filterList == null)
            {
                return false;
            }
            if (c.Tags.Contains("All"))
            {
                return true;
            }

            // An item needs both an Operator or Manufacturer hit, meaning the tag is in the list
            // and on the item, and a match on another list entry, where an All entry matches any
            // item. With the default list Manufacturer, Operator, All, tags {Operator, Axis} pass;
            // tags {Axis} fail because the item has neither Operator nor Manufacturer.
            foreach (var str in filterList)
            {
                if (str == "Operator")
                {
                    if (c.Tags.Contains("Operator"))
                        operatorOrManufacturer = true;
                }
                else if (str == "Manufacturer")
                {
                    if (c.Tags.Contains("Manufacturer"))
                        operatorOrManufacturer = true;
                }
                else
                {
                    if (c.Tags.Contains(str) || str == "All")
                        isMatch = true;
                }
            }

            return isMatch == true && operatorOrManufacturer == true;
        }
        #endregion

        #region 待定
        /// <summary>
        /// 搜索值是否包含中文
        /// </summary>
        bool hasChinese = false;

        /// <summary>
        /// 是否拼音
        /// </summary>
        /// <param name="value"></param>
        /// <param name="checkstring"></param>
        /// <returns></returns>
        private bool FirstCharMatch(string value, string checkstring)
        {
            // The search side is upper-cased to match GetFirstCharString, which upper-cases its
            // result; e.g. the search "sp" matches when the initials string contains "SP".
            if (ChineseForPY.GetFirstCharString(checkstring).Contains(value.ToUpper()))
            {
                return true;
            }

            return false;
        }


        /// <summary>
        /// 拼音
        /// </summary>
        internal static class ChineseForPY
        {
            /// <summary>
            /// 获得字符串的拼音首字母
            /// </summary>
            internal static string GetFirstCharString(string str)
            {
                // Concatenates one GetFirstChar result per character and upper-cases the whole
                // string.
                string tempstr = string.Empty;
                foreach (char test in str)
                {
                    tempstr = tempstr + ChineseForPY.GetFirstChar(test.ToString());
                }
                return tempstr.ToUpper();
            }

            internal static string GetFirstChar(string s)
            {
                long iCurrentChar;
                // Encodes the character with the system's default encoding; a one-byte result is
                // returned upper-cased as it is.
                byte[] ZW = System.Text.Encoding.Default.GetBytes(s);
                if (ZW.Length == 1)
                {
                    return s.ToUpper();
                }
                int i1 = (short)(ZW[0]);
                int i2 = (short)(ZW[1]);
                // Combines the first two bytes into one number with the first byte high, e.g.
                // bytes 1 and 2 give 1*256+2 = 258; the ranges below map that number to a letter.
                iCurrentChar = i1 * 256 + i2;

                if ((iCurrentChar >= 45217) && (iCurrentChar <= 45252))
                {
                    return "A";
                }
                else if ((iCurrentChar >= 45253) && (iCurrentChar <= 45760))
                {
                    return "B";
                }
                else if ((iCurrentChar >= 45761) && (iCurrentChar <= 46317))
                {
                    return "C";
                }
                else if ((iCurrentChar >= 46318) && (iCurrentChar <= 46825))
                {
                    return "D";
                }
                else if ((iCurrentChar >= 46826) && (iCurrentChar <= 47009))
                {
                    return "E";
                }
                else if ((iCurrentChar >= 47010) && (iCurrentChar <= 47296))
                {
                    return "F";
                }
                else if ((iCurrentChar >= 47297) && (iCurrentChar <= 47613))
                {
                    return "G";
                }
                else if ((iCurrentChar >= 47614) && (iCurrentChar <= 48118))
                {
                    return "H";
                }
                else if ((iCurrentChar >= 48119) && (iCurrentChar <= 49061))
                {
                    return "J";
                }
                else if ((iCurrentChar >= 49062) && (iCurrentChar <= 49323))
                {
                    return "K";
                }
                else if ((iCurrentChar >= 49324) && (iCurrentChar <= 49895))
                {
                    return "L";
                }
                else if ((iCurrentChar >= 49896) && (iCurrentChar <= 50370))
                {
                    return "M";
                }
                else if ((iCurrentChar >= 50371) && (iCurrentChar <= 50613))
                {
                    return "N";
                }
                else if ((iCurrentChar >= 50614) && (iCurrentChar <= 50621))
                {
                    return "O";
                }
                else if ((iCurrentChar >= 50622) && (iCurrentChar <= 50905))
                {
                    return "P";
                }
                else if ((iCurrentChar >= 50906) && (iCurrentChar <= 51386))
                {
                    return "Q";
                }
                else if ((iCurrentChar >= 51387) && (iCurrentChar <= 51445))
                {
                    return "R";
                }
                else if ((iCurrentChar >= 51446) && (iCurrentChar <= 52217))
                {
                    return "S";
                }
                else if ((iCurrentChar >= 52218) && (iCurrentChar <= 52697))
                {
                    return "T";
                }
                else if ((iCurrentChar >= 52698) && (iCurrentChar <= 52979))
                {
                    return "W";
                }
                else if ((iCurrentChar >= 52980) && (iCurrentChar <= 53688))
                {
                    return "X";
                }
                else if ((iCurrentChar >= 53689) && (iCurrentChar <= 54480))
                {
                    return "Y";
                }
                else if ((iCurrentChar >= 54481) && (iCurrentChar <= 55289))
                {
                    return "Z";
                }

                // A value outside every range yields "?", which can only match a search that
                // itself contains "?".
                return "?";
            }
        }
        #endregion
        /// <summary>
        /// 设置上下文数据
        /// </summary>
        protected virtual void SetContext()
        {
            try
            {
                // The XML file under the data directory takes precedence; the Lua path from
                // settings is used only when that file is absent.
                var path = Path.Combine(ICSharpCode.SharpDevelop.SD.PropertyService.DataDirectory, "Parameter\\ParamView.xml");
                if (File.Exists(path))
                {
                    SetXmlContext(path);
                }
                else
                {
                    var filePath = PhoenixDelegate.Get<string>(Phoenix.Prefix_Sharp + "Setting.ParamViewFilePath", string.Empty);
                    // A missing setting or file is raised as an exception and handled by the catch
                    // below, so the load ends with no items and a warning.
                    if (filePath == null|| !File.Exists(filePath.ToString()))
                        throw new Exception("参数列表数据源文件不存在");
                    SetLuaContext(filePath.ToString());
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged and not rethrown, so the load task finishes normally and
                // the refresh and tag callback in Initialize still run.
                Log.Warning($"{nameof(ParameterSet)}Context异常，异常信息：{ex.Message}");
            }
        }

        /// <summary>
        /// 通过Lua文件设置参数集合，已过期
        /// </summary>
        /// <param name="filePath"></param>
        [Obsolete("已过期，此种配置方式已过期，请使用.xml文件配置")]
        private void SetLuaContext(string filePath)
        {
            dataLua.DoFile(filePath);
            // Each non-null value in the Users.ParameterView table is a definition string passed
            // to ParameterContext.Create; unlike the XML path, no condition tag is assigned here.
            var dict = dataLua.GetTableItemsByPath("Users.ParameterView");
            if (dict == null)
            {
                return;
            }
            
            foreach (var kvp in dict)
            {
                if (kvp.Value != null)
                {
                    var entity = ParameterContext.Create(kvp.Value.ToString());
                    if (entity != null)
                    {
                        foreach (var tag in entity.Tags)
                        {
                            var newTag = tag.Trim();
                            if (!tags.Contains(newTag) && newTag != "Operator" && newTag != "Manufacturer" && newTag != "All")
                            {
                                tags.Add(newTag);
                            }
                            
                        }
                        AddContext(entity);
                    }
                        
                }
            }  
        }

        //tags收集，用于整个ParameterView标签页数据的集合
        private List<string> tags = new List<string>();

        /// <summary>
        /// 设置参数集合
        /// </summary>
        /// <param name="filePath"></param>
        private void SetXmlContext(string filePath)
        {
            var rootElement = System.Xml.Linq.XElement.Load(filePath);
            // A root element with any other name ends loading without adding items.
            if (rootElement == null || rootElement.Name != "ParameterView")
            {
                return;
            }

            // Items without a Path attribute, or for which Create returns null, are skipped.
            foreach (var e in rootElement.Elements("Item"))
            {
                var pathAttribute = e.Attribute("Path");
                if (pathAttribute != null && pathAttribute.Value != null)
                {
                    var entity = ParameterContext.Create(pathAttribute.Value.ToString());
                    if (entity != null)
                    {
                        // A ConditionTag attribute on the item overrides the pad-level
                        // conditionTag.
                        var conditionTagAttribute= e.Attribute("ConditionTag");
                        if (conditionTagAttribute != null)
                        {
                            entity.ConditionTag = conditionTagAttribute.Value;
                        }
                        else
                        {
                            entity.ConditionTag = conditionTag;
                        }
                        foreach (var tag in entity.Tags)
                        {
                            var newTag = tag.Trim();
                            // Tags are trimmed and collected once each; Operator, Manufacturer and
                            // All are left out because TagFilter treats them specially and All
                            // already has its own entry.
                            if (!tags.Contains(newTag) && newTag != "Operator" && newTag != "Manufacturer" && newTag != "All")
                            {
                                tags.Add(newTag);
                            }
                        }
                        // Checked per item so that Terminate stops the walk through the file
                        // before further items are added.
                        if (isStop) return;
                        AddContext(entity);
                    }
                }                
            }
        }
      
        /// <summary>
        /// 添加到集合
        /// </summary>
        /// <param name="entity"></param>
        private void AddContext(ParameterContext entity)
        {
            // Collection changes go through the owner window's dispatcher because the list is
            // bound to the UI; with no owner window the entity is dropped without notice.
            if (this.OwnerWindow != null)
            {
                this.OwnerWindow.Dispatcher.InvokeAsync(() =>
                {
                    // Callbacks that were already queued when Terminate ran still check the flag
                    // and discard their item.
                    if (isStop) return;
                    Add(entity);
                });
            }

        }

    }
}
