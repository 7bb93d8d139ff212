/*
 * Loads laser parameter definitions from a Lua file into an observable list for WPF binding.
 * Assigning Path runs SetContext, which clears the list, executes the file in DataLua, reads the
 * global table named by TableName, and passes it to GetMembers. GetMembers walks nested groups
 * recursively and adds one LaserParameterContext per plain entry, with its group name and
 * accumulated tags. CollectionView then presents the list grouped by Group, and Update forwards a
 * refresh to each item.
 */
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.LogService;
using Bravevia.Phoenix.UI.Interactions;
using Bravevia.Phoenix.Localization;
using System;
using System.ComponentModel;
using System.Collections.ObjectModel;
using System.IO;
using LuaNet;
using System.Collections.Generic;
using System.Windows.Data;
using WaterJetControls;

namespace Bravevia.Phoenix.UI.LaserControls
{
    public class LaserParameterSetContext : ObservableCollection<LaserParameterContext>
    {
        private int noNumberNum = 0;
        /// <summary>
        /// Default lookup name, restored by the TableName setter whenever null or empty is
        /// assigned, so SetContext always indexes DataLua with a non-empty name.
        /// </summary>
        private string tableName = "Users.ParameterViewEx";
        /// <summary>
        /// 默认单表查询名称
        /// </summary>
        public string TableName { get { return tableName; } set { if (String.IsNullOrEmpty(value)) tableName = "Users.ParameterViewEx"; else tableName = value; } }

        public LaserParameterSetContext()
        {
            // The interpreter is taken from Scripts.Lua once at construction; every later file
            // load and table read in this class goes through it.
            DataLua = Bravevia.Phoenix.UI.Interactions.Scripts.Lua;
        }

        public LuaNet.NLua DataLua { get; private set; }

        /// <summary>
        /// 参数Lua文件的路径
        /// </summary>
        public string Path
        {
            // Write-only: null or empty is ignored and leaves the current items in place; any
            // other value reloads the list, and exceptions are logged rather than thrown.
            set
            {
                try
                {
                    if (String.IsNullOrEmpty(value))
                        return;

                    SetContext(value);
                }
                catch (Exception exp)
                {
                    Log.Error(String.Format("LaserParameterSetContext.Path.Set({0}) error:{1}.", value, exp.Message));
                }
            }
        }

        internal ICollectionView CollectionView
        {
            // The default view is the one WPF binds to this collection, so existing sort and group
            // descriptions are cleared before grouping by Group, which keeps repeated reads from
            // stacking descriptions.
            get
            {
                if (this != null && this.Count > 0)
                {
                    foreach (LaserParameterContext item in this)
                    {
                        if (item.Number == null)
                            noNumberNum++;
                    }
                }

                var groupableProperty = "Group";                
                var view = CollectionViewSource.GetDefaultView(this);
                view.SortDescriptions.Clear();
                var gropus = new PropertyGroupDescription(groupableProperty);
                view.GroupDescriptions.Clear();
                view.GroupDescriptions.Add(gropus);
                return view;
            }
        }

        /// <summary>
        /// Each table value under root is a group that needs Name, Tag and Items keys; a missing
        /// key throws, which ends the load in SetContext and keeps the items added so far. Nested
        /// tables inside Items are skipped in the first pass and handled by recursing over Items
        /// with the tag chain extended. Example: group Tag "Cut" holding "Power" and a table
        /// {Name="Pierce", Tag="P", Items={"Time"}} yields Power with Tags [Cut], and Time with
        /// Group Pierce and Tags [Cut, P].
        /// </summary>
        protected void GetMembers(object root, List<string> parentTags)
        {
            Dictionary<object, object> items = DataLua.GetTableItems(root);
            foreach (KeyValuePair<object, object> item in items)
            {
                //获取机器数据选项
                if (item.Value != null && NLua.IsLuaTable(item.Value))
                {
                    Dictionary<object, object> groups = DataLua.GetTableItems(item.Value);
                    string name = groups["Name"].ToString();
                    string tag = groups["Tag"].ToString();
                    object itemsObj = groups["Items"];
                    if (NLua.IsLuaTable(itemsObj))
                    {
                        Dictionary<object, object> Items = DataLua.GetTableItems(itemsObj);
                        bool hasTable = false;
                        foreach (KeyValuePair<object, object> paramName in Items)
                        {
                            if (paramName.Value != null)
                            {
                                if (NLua.IsLuaTable(paramName.Value))
                                {
                                    hasTable = true;
                                    continue;
                                }

                                // Create receives the entry's string form; a null result is
                                // skipped without error.
                                LaserParameterContext p = LaserParameterContext.Create(paramName.Value.ToString());
                                if (p != null)
                                {
                                    p.Group = name;
                                    if (parentTags != null && parentTags.Count > 0)
                                        p.Tags.AddRange(parentTags);
                                    p.Tags.Add(tag);                                        

                                    if (p.Number == null)
                                        noNumberNum++;
                                    Add(p);
                                }
                            }
                        }

                        if (hasTable)
                        {
                            // A fresh list keeps sibling groups at this level from picking up the
                            // deeper tag.
                            List<string> tags = new List<string>();
                            if (parentTags != null && parentTags.Count > 0)
                                tags.AddRange(parentTags);
                            tags.Add(tag);                      
                            GetMembers(itemsObj, tags);
                        }
                    }
                }
            }
        }

        protected virtual void SetContext(string path)
        {
            try
            {
                // Clearing first means a missing file leaves the list empty and a failed load
                // leaves it partly filled, never mixed with the previous file's items.
                Reset();
                if (File.Exists(path))
                {
                    DataLua.DoFile(path);
                    // TableName holds the default name until another name is assigned.
                    object o = DataLua[TableName];
                    GetMembers(o, null);
                }
                else
                {
                    Log.Warning(String.Format(Localizer.LS("UI.Controls.TableNotExsit", "{0}不存在！"), path));
                }
            }
            catch (Exception exp)
            {
                Log.Warning(String.Format(Localizer.LS("UI.Controls.xxExceptionMessage", "{0}异常，异常信息：{1}"), "LaserParameterSetContext", exp.Message));
            }
        }

        protected void Reset()
        {
            Clear();
        }

        public void Update()
        {
            // Each item refreshes itself in place; the collection's membership does not change.
            foreach (LaserParameterContext item in Items)
            {
                item.Update();
            }
        }

    }
}
