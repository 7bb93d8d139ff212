/*
 * Shows parameter entries grouped by their Group value. GroupListView binds ItemsSource to the
 * collection view of a GroupParameterSetContext and groups that view by the Group property. The
 * set context reads a table of paths and adds one GroupParameterContext per path. Each of those is
 * cached by path in a static dictionary and reads its Group value from the parameter manager's
 * item for that path.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.ComponentModel;

using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.LogService;
using Bravevia.Phoenix.UI.Controls;
using static Bravevia.Phoenix.UI.Interactions.Scripts;
using Bravevia.Phoenix.Localization;




namespace Bravevia.Phoenix.UI.LaserControls
{
    public class GroupListView : ParameterView
    {
        /// <summary>
        /// Registered under the CLR property name GrpListGroupStyle. The style is added to
        /// GroupStyle only in OnInitialized, so a value set after initialization is not applied.
        /// </summary>
        public static readonly DependencyProperty GroupStyleProperty = DependencyProperty.Register("GrpListGroupStyle", typeof(GroupStyle), typeof(GroupListView), new UIPropertyMetadata(null));

        internal GroupParameterSetContext context;
        /// <summary>
        /// Set by the first Loaded raised while visible and cleared by Unloaded, so Update runs
        /// once per load cycle rather than on every Loaded.
        /// </summary>
        private bool isloadedonce = false;
        public GroupListView()
            : base()
        {
            Loaded += ParameterView_Loaded;
            Unloaded += ParameterView_Unloaded;
            SearchParameter.SearchTag = "Desc,Name";
        }

        /// <summary>
        ///  列表组样式
        /// </summary>
        public GroupStyle GrpListGroupStyle
        {
            get { return (GroupStyle)GetValue(GroupStyleProperty); }
            set { SetValue(GroupStyleProperty, value); }
        }

        /// <summary>
        /// Created lazily on first read, so the getter never returns null.
        /// </summary>
        internal GroupParameterSetContext ParameterSetContext
        {
            get
            {
                if (context == null)
                {
                    context = new GroupParameterSetContext();
                }
                return context;
            }
            set { context = value; }
        }

        private void ParameterView_Loaded(object sender, RoutedEventArgs e)
        {
            // A Loaded raised while the view is not visible triggers no update and leaves the flag
            // unset.
            if (!IsVisible || isloadedonce)
            {
                e.Handled = true;
                return;
            }
            isloadedonce = true;
            ParameterSetContext.Update();
        }

        private void ParameterView_Unloaded(object sender, RoutedEventArgs e)
        {
            // Resetting the flag lets the next visible Loaded call Update again.
            if (!isloadedonce)
            {
                e.Handled = true;
                return;
            }
            isloadedonce = false;
        }

        protected override void OnInitialized(EventArgs e)
        {
            base.OnInitialized(e);
            if (GrpListGroupStyle != null) { GroupStyle.Add(GrpListGroupStyle); }
        }

        /// <summary>
        ///  新增Groud绑定模式
        /// </summary>
        /// <param name="path"></param>
        protected override void DoBinding(string path)
        {
            base.DoBinding(path);

            // Each binding gets a fresh set context and discards the one the previous path used.
            ParameterSetContext = null;
            ParameterSetContext = new GroupParameterSetContext();
            ParameterSetContext.Path = path;

            Binding binding = new Binding();
            binding.Source = ParameterSetContext.CollectionView;
            SetBinding(ItemsControl.ItemsSourceProperty, binding);

            // ItemsSource is the set context's default view. Clearing the descriptions before
            // adding Group keeps repeated bindings from stacking groupings.
            CollectionView cv = this.ItemsSource as CollectionView;
            PropertyGroupDescription groupDescription = new PropertyGroupDescription("Group");
            cv.GroupDescriptions.Clear();
            cv.GroupDescriptions.Add(groupDescription);

            if (Items.Count > 0)
            {
                SelectedIndex = 0;
            }

        }
    }

    public class GroupParameterContext : ParameterContext
    {
        /// <summary>
        /// Static cache shared by every view: after a successful creation, later calls with that
        /// path return the same instance.
        /// </summary>
        private static Dictionary<string, GroupParameterContext> ParameterContextDics = new Dictionary<string, GroupParameterContext>();

        internal static GroupParameterContext Create(string luapath)
        {
            if (ParameterContextDics.ContainsKey(luapath) && ParameterContextDics[luapath] != null)
            {
                return ParameterContextDics[luapath];
            }
            try
            {
                GroupParameterContext context = new GroupParameterContext();
                context.SetContext(luapath);
                ParameterContextDics.Add(luapath, context);
                return context;
            }
            catch (Exception ex)
            {
                // A failed parse is logged and returns null without being cached, so the next call
                // with that path tries again.
                Log.Warning(string.Format(Localizer.LS("UI.Controls.ParameterContext_PathError", "ParameterContext解析Path路径错误! 异常信息:{0}"), ex.Message));
                return null;
            }
        }

        public string Group { get; set; }
        public GroupParameterContext()
            : base()
        {
        }
        protected override void DoParse(string path)
        {
            base.DoParse(path);

            // Extends the base parse with the Group entry, which is read only when the parameter
            // manager has an item keyed by this exact path.
            Dictionary<string, ParameterObject> parameters = DataManager.ParameterManager.ParameterItems;
            if (parameters.Keys.Contains(path))
            {
                DoParseItemsExtend(parameters[path]);
            }
        }

        private void DoParseItemsExtend(ParameterObject obj)
        {
            foreach (var item in obj.Items)
            {
                // Null, empty or whitespace values are skipped and leave Group unchanged; Group is
                // the only key read.
                if (item.Value == null)
                    continue;
                string itemName = item.Key.ToString();
                string itemVaule = item.Value.ToString();
                if (!string.IsNullOrWhiteSpace(itemVaule))
                {
                    switch (itemName)
                    {
                        case "Group":

                            Group = itemVaule;
                            break;
                    }
                }
            }
        }
    }

    public class GroupParameterSetContext : ParameterSetContext
    {
        private const string usersView = "Users.ParameterView";
        internal ICollectionView CollectionView
        {
            get
            {
                // WPF returns the same default view for the same source; clearing its sort
                // descriptions on each read keeps items in source order.
                ICollectionView view = CollectionViewSource.GetDefaultView(this);
                view.SortDescriptions.Clear();
                return view;
            }
        }

        protected override void SetContext(string path)
        {
            try
            {
                Reset();
                Dictionary<object, object> items = GetTableItems(path);
                if (items == null)
                {
                    Log.Warning(string.Format(Localizer.LS("UI.Controls.TableNotExsit", "{0}不存在！"), path));
                    return;
                }
                // Each non-null value is taken as a path for a GroupParameterContext; contexts
                // that fail to parse come back null and are skipped.
                foreach (KeyValuePair<object, object> item in items)
                {
                    if (item.Value == null)
                        continue;
                    GroupParameterContext giContext = GroupParameterContext.Create(item.Value.ToString());
                    if (giContext != null)
                        Add(giContext);
                }
            }
            catch (Exception ex) { Log.Warning(string.Format(Localizer.LS("UI.Controls.xxExceptionMessage", "{0}异常，异常信息：{1}"), "ParameterSetContext", ex.Message)); }
        }

        internal Dictionary<object, object> GetTableItems(string path)
        {
            // A path naming an existing file runs that file and returns its Users.ParameterView
            // table; any other path is used directly as a table path.
            if (System.IO.File.Exists(path))
            {
                DataLua.DoFile(path);
                return DataLua.GetTableItemsByPath(usersView);
            }
            else
            {
                return DataLua.GetTableItemsByPath(path);
            }
        }
    }
}
