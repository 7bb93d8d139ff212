/*
 * Builds an observable list of laser parameter contexts from a Lua script, plus the grouping data
 * used to display them. Setting Path runs SetContext, which clears both the list and
 * ParamGroupInfos, runs the script in DataLua, reads the table named by TableName and walks it
 * with GetMembers. GetMembers adds a LaserParameterContext for each plain item value and a
 * matching ParameterGroupInfo holding the group name, the item path and its tag chain.
 * CollectionView groups the default view with ParamGroupInfos, which looks up each item's group by
 * path, so the list and ParamGroupInfos must be filled together.
 */
namespace WaterJetControls
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.IO;
    using System.Windows.Data;
    using LuaNet;
    using NLua;
    using Bravevia.Phoenix.Localization;
    using Bravevia.Phoenix.LogService;
    using Bravevia.Phoenix.UI.Interactions;

    /// <summary>
    /// 激光视图上下文。
    /// </summary>
    public class LaserParameterSetContext : ObservableCollection<LaserParameterContext>
    {
        /// <summary>
        /// 无编号参数计数。
        /// </summary>
        private int noNumberNum = 0;

        /// <summary>
        /// 字符串 tableName。
        /// </summary>
        private string tableName = "Users.ParameterViewEx";

        /// <summary>
        /// 构造函数。
        /// </summary>
        public LaserParameterSetContext()
        {
            // Script runs and table reads all go through the engine exposed by Scripts.Lua.
            DataLua = Scripts.Lua;
        }

        /// <summary>
        /// 参数组信息描述。
        /// </summary>
        public ParameterGroupDescription ParamGroupInfos = new ParameterGroupDescription();

        /// <summary>
        /// 获取字符串 TableName。
        /// </summary>
        public string TableName
        {
            get
            {
                return tableName;
            }

            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    // An empty name falls back to a fixed global table path.
                    tableName = "Users.ParameterViewEx";
                }
                else
                {
                    tableName = value;
                }
            }
        }

        /// <summary>
        /// 根据路径获取分组信息。
        /// </summary>
        /// <param name="path">参数路径。</param>
        /// <returns>参数组信息。</returns>
        public ParameterGroupInfo GetGroupInfo(string path)
        {
            // Returns the first info whose Path equals path under ordinal string equality, or null
            // when none matches.
            return ParamGroupInfos.Infos.Find(o => o.Path.Equals(path));
        }

        /// <summary>
        /// 获取Lua脚本引擎。
        /// </summary>
        public NLua DataLua { get; private set; }

        /// <summary>
        /// 设置数据路径。
        /// </summary>
        public string Path
        {
            set
            {
                try
                {
                    // A null or empty path is ignored, leaving the loaded parameters unchanged.
                    if (string.IsNullOrEmpty(value))
                    {
                        return;
                    }

                    SetContext(value);
                }
                catch (Exception ex)
                {
                    // SetContext logs its own failures as warnings, so this catch logs as an error
                    // only what still escapes, such as a failure in an override.
                    Log.Error(string.Format("LaserParameterSetContext.Path.Set({0}) error:{1}.", value, ex.Message));
                }
            }
        }

        /// <summary>
        /// 获取默认分组的试图列表。
        /// </summary>
        internal ICollectionView CollectionView
        {
            get
            {
                if (this != null && this.Count > 0)
                {
                    foreach (var view in this)
                    {
                        if (view.Number == null)
                        {
                            noNumberNum++;
                        }
                    }
                }
                // Clearing the sort and group descriptions before adding ParamGroupInfos keeps
                // repeated reads from stacking duplicate groupings on the default view for this
                // collection.
                var view_ = CollectionViewSource.GetDefaultView(this);
                view_.SortDescriptions.Clear();
                view_.GroupDescriptions.Clear();
                view_.GroupDescriptions.Add(ParamGroupInfos);
                return view_;
            }
        }

        /// <summary>
        /// 递归获取视图上下文。
        /// </summary>
        /// <param name="root">根节点。</param>
        /// <param name="parentTags">父节点标签链。</param>
        protected void GetMembers(object root, List<string> parentTags)
        {
            // Each table-valued entry of root is read as a group with Name, Tag and Items fields,
            // and non-table entries at this level are skipped.
            foreach (KeyValuePair<object, object> table in DataLua.GetTableItems(root))
            {
                if (table.Value != null && NLua.IsLuaTable(table.Value))
                {
                    var viewData = DataLua.GetTableItems(table.Value);
                    string group = viewData["Name"].ToString();
                    string tag = viewData["Tag"].ToString();
                    object items = viewData["Items"];
                    if (NLua.IsLuaTable(items))
                    {
                        var set = DataLua.GetTableItems(items);
                        bool addSet = false;
                        foreach (KeyValuePair<object, object> o in set)
                        {
                            if (o.Value != null)
                            {
                                // A plain value is passed as text to LaserParameterContext.Create,
                                // and a null result skips the entry without adding any group info.
                                if (!NLua.IsLuaTable(o.Value))
                                {
                                    LaserParameterContext view = LaserParameterContext.Create(o.Value.ToString());

                                    if (view == null)
                                    {
                                        continue;
                                    }

                                    if (view.Number == null)
                                    {
                                        noNumberNum++;
                                    }

                                    Add(view);
                                    // Tag chain example: item tags "x, y", parentTags ["A"] and
                                    // group tag "B" give Tags ["x","y","A","B"]. If the joined
                                    // item tags are blank, the info keeps its default ["All"] and
                                    // "A" and "B" are appended after it.
                                    var param = new ParameterGroupInfo(string.Join(",", view.Tags))
                                    {
                                        Group = group,
                                        Path = view.Path,
                                    };
                                    if (parentTags != null && parentTags.Count > 0)
                                    {
                                        param.Tags.AddRange(parentTags);
                                    }

                                    param.Tags.Add(tag);
                                    ParamGroupInfos.Infos.Add(param);
                                }
                                else
                                {
                                    // A nested table is not built here. It only marks that Items
                                    // must be walked again as a group level.
                                    addSet = true;
                                }

                                (o.Value as LuaBase)?.Dispose();
                            }
                        }

                        // The recursion walks this same Items table, so its table-valued entries
                        // are read as subgroups with this group's tag added to the chain, while
                        // its plain values are skipped at that level.
                        if (addSet)
                        {
                            var list = new List<string>();
                            if (parentTags != null && parentTags.Count > 0)
                            {
                                list.AddRange(parentTags);
                            }

                            list.Add(tag);
                            GetMembers(items, list);
                        }

                        (items as LuaBase)?.Dispose();
                    }

                    (table.Value as LuaBase)?.Dispose();
                }
            }
        }

        /// <summary>
        /// 基于Lua脚本设置上下文。
        /// </summary>
        /// <param name="path">Lua脚本路径。</param>
        protected virtual void SetContext(string path)
        {
            try
            {
                // Reset runs first, so a missing file or a script error leaves the list empty, or
                // holding only what GetMembers had added before the failure.
                Reset();
                if (File.Exists(path))
                {
                    DataLua.DoFile(path);
                    var parameterGroups = DataLua[TableName];
                    GetMembers(parameterGroups, null);
                    (parameterGroups as LuaBase)?.Dispose();
                }
                else
                {
                    Log.Warning(string.Format(Localizer.LS("UI.Controls.TableNotExsit", "{0}不存在！"), path));
                }
            }
            catch (Exception ex)
            {
                // Any exception from the script run or the walk is logged as a warning and not
                // rethrown.
                Log.Warning(string.Format(Localizer.LS("UI.Controls.xxExceptionMessage", "{0}异常，异常信息：{1}"), nameof(LaserParameterSetContext), ex.Message));
            }
        }

        /// <summary>
        /// 重置相关数据。
        /// </summary>
        protected void Reset()
        {
            // Both collections are cleared together, so no group info outlives its parameter.
            this.Clear();
            ParamGroupInfos.Infos.Clear();
        }

        /// <summary>
        /// 更新参数。
        /// </summary>
        public void Update()
        {
            // Delegates to each context's own Update, in list order.
            foreach (LaserParameterContext view in Items)
            {
                view.Update();
            }
        }
    }
}
