/*
 * Keeps one shared view model of laser layer parameters read from Lua. Setting Source reads
 * LayerCount tables into allDataList and copies the ones whose IsUsed is true into dataList.
 * Changing ShowAll later only rebuilds dataList from allDataList without touching Lua. Both
 * collections are cleared and refilled in place, so a view bound to DataList sees the changes
 * through the collection's own notifications.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using LuaNet;
using static Bravevia.Phoenix.UI.Interactions.Scripts;
using Bravevia.Phoenix.UI.LaserControls.Model;

namespace Bravevia.Phoenix.UI.LaserControls
{
    public class LayerListBoxModelView : INotifyPropertyChanged
    {
        private ObservableCollection<Layer> dataList = new ObservableCollection<Layer>();

        /// <summary>
        /// Holds every loaded layer, used or not, so ShowAll can switch views without rereading
        /// Lua.
        /// </summary>
        private ObservableCollection<Layer> allDataList = new ObservableCollection<Layer>();

        public ObservableCollection<Layer> DataList
        {
            get { return dataList; }
            set { dataList = value; }
        }

        private static LayerListBoxModelView instance;

        public static LayerListBoxModelView Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new LayerListBoxModelView();
                }
                return instance;
            }
            // Assigning any value discards the shared instance; the next read of Instance creates
            // a fresh one with the default Source, LayerCount and ShowAll.
            set
            {
                instance = null;
            }
        }

        /// <summary>
        /// 数据源
        /// </summary>
        private string source = string.Empty;
        public string Source
        {
            get { return source; }
            set
            {
                // Blank or whitespace values are ignored and keep the current layers; any other
                // value reloads, even if it is unchanged.
                if (string.IsNullOrWhiteSpace(value))
                {
                    return;
                }
                source = value;
                GetLayerList();
            }
        }

        /// <summary>
        /// Only read while loading, so a change takes effect on the next Source assignment.
        /// </summary>
        private int layerCount = 8;
        public int LayerCount
        {
            get { return layerCount; }
            set { layerCount = value; }
        }

        /// <summary>
        /// 是否显示所有
        /// </summary>
        private bool showAll = false;
        public bool ShowAll
        {
            get { return showAll; }
            set
            {
                if (showAll == value)
                {
                    return;
                }
                showAll = value;
                UpdateDataList();
            }
        }

        private LayerListBoxModelView()
        { }

        /// <summary>
        /// 获取层参数列表
        /// </summary>
        private void GetLayerList()
        {
            allDataList.Clear();
            this.dataList.Clear();
            string scriptName = source;
            if (string.IsNullOrEmpty(scriptName))
            {
                return ;
            }

            //满足最大层数显示
            for (int i = 0; i < this.LayerCount; i++)
            {
                // Builds an indexed Lua expression, e.g. Source "Layers" with i equal to 3 reads
                // "Layers[3]".
                object layer = Lua[scriptName + "[" + i + "]"];
                if (!NLua.IsLuaTable(layer))
                {
                    // Throws on the first entry that is not a table, leaving the layers before it
                    // already in both lists.
                    throw new Exception(string.Format("LaserControls: LayerParamList[{0}] Is Not A Valid Lua Table", i));
                }
                // Each layer captures the ShowAll value current at load time; toggling ShowAll
                // later does not rebuild the layers.
                Layer oLayer = new Layer(showAll, layer);
                allDataList.Add(oLayer);
                if (oLayer.IsUsed)
                {
                    this.dataList.Add(oLayer);
                }
            }
        }

        private void UpdateDataList()
        {
            this.dataList.Clear();
            // Reuses the Layer objects already loaded, so the list keeps their order from
            // allDataList.
            if (showAll)
            {
                foreach (Layer layer in allDataList)
                {
                    this.dataList.Add(layer);
                }
            }
            else
            {
                foreach (Layer layer in allDataList)
                {
                    if (layer.IsUsed)
                    {
                        this.dataList.Add(layer);
                    }
                }
            }
        }

        #region INotifyPropertyChanged

        public event PropertyChangedEventHandler PropertyChanged;

        private void OnPropertyChanged(string name)
        {
            // Raises PropertyChanged with the given name only when a handler is attached.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }

        #endregion
    }
}
