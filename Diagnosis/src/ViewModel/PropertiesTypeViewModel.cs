/*
 * Lists simple-type accessors from G's non-public static objectCache and counts them by accessor
 * kind. Initialization reads the cache through reflection, skips keys containing "Spruce", sorts
 * each accessor into a PropertyType and raises change notices for the seven count strings. Those
 * strings are recomputed from the collection on each read. Refresh, hooked to GeneralTimer ticks
 * by AddTimerTick, calls Update on every listed item; DeleteTimerTick removes it.
 */
using System.Collections.ObjectModel;
using System.Linq;
using Diagnosis.Model;
using Diagnosis.Util;
using Bravevia.Phoenix.Framework;

namespace Diagnosis.ViewModel
{
    /// <summary>
    /// 属性类型统计界面ViewModel类
    /// </summary>
    public class PropertiesTypeViewModel : BaseViewModel
    {
        /// <summary>
        /// 属性类型筛选条件
        /// </summary>
        public FilterPropertyDataCriteria PropertyDataCriteria { get; private set; }

        /// <summary>
        /// Created once in the constructor; Initialization clears and refills the same instance
        /// instead of replacing it.
        /// </summary>
        private ObservableCollection<PropertyData> propertiesDatas;
        /// <summary>
        /// PropertyData集合
        /// </summary>
        public ObservableCollection<PropertyData> PropertiesDatas { get { return propertiesDatas; } }

        /// <summary>
        /// Property属性个数统计内容
        /// </summary>
        public string ProperttyContent
        {
            // Counted anew with a full pass on every read; the view sees a new number only after
            // UpdateContent raises the notice.
            get { return $"PropertyAccessor: {propertiesDatas.Where(pData => pData.PropertyType==PropertyType.Property).Count()}"; }
        }
        /// <summary>
        /// Top属性个数统计内容
        /// </summary>
        public string TopContent
        {
            get { return $"TopAccessor: {propertiesDatas.Where(pData => pData.PropertyType == PropertyType.Top).Count()}"; }
        }
        /// <summary>
        /// Index属性个数统计内容
        /// </summary>
        public string IndexContent
        {
            get { return $"IndexAccessor: {propertiesDatas.Where(pData => pData.PropertyType == PropertyType.Index).Count()}"; }
        }
        /// <summary>
        /// Dynamic属性个数统计内容
        /// </summary>
        public string DynamicContent
        {
            get { return $"DynamicAccessor: {propertiesDatas.Where(pData => pData.PropertyType == PropertyType.Dynamic).Count()}"; }
        }
        /// <summary>
        /// Expando属性个数统计内容
        /// </summary>
        public string ExpandoContent
        {
            get { return $"ExpandoAccessor: {propertiesDatas.Where(pData => pData.PropertyType == PropertyType.Expando).Count()}"; }
        }
        /// <summary>
        /// Unknown属性个数统计内容
        /// </summary>
        public string UnknownContent
        {
            get { return $"UnknownAccessor: {propertiesDatas.Where(pData => pData.PropertyType == PropertyType.Unknown).Count()}"; }
        }
        /// <summary>
        /// Array属性个数统计内容
        /// </summary>
        public string ArrayContent
        {
            get { return $"ArrayAccessor: {propertiesDatas.Where(pData => pData.PropertyType == PropertyType.Array).Count()}"; }
        }

        /// <summary>
        /// 默认构造函数
        /// </summary>
        public PropertiesTypeViewModel()
        {
            // The filter criteria start with All set.
            PropertyDataCriteria = new FilterPropertyDataCriteria() { All=true};
            propertiesDatas = new ObservableCollection<PropertyData>();
        }

        /// <summary>
        /// 获取所有PropertyData数据，只获取SimpleType数据
        /// </summary>
        public void Initialization()
        {
            propertiesDatas.Clear();
            // Reads G's non-public static field objectCache through reflection and casts it to
            // key/accessor pairs; if no such field exists, GetField returns null and the GetValue
            // call throws.
            foreach (var mem in (System.Collections.Generic.IEnumerable<System.Collections.Generic.KeyValuePair<string,MemberAccessor>>)typeof(G).GetField("objectCache",System.Reflection.BindingFlags.NonPublic|System.Reflection.BindingFlags.Static).GetValue(null))
            {
                // Accessors whose IsSimpleType is false are left out, as are keys containing
                // "Spruce" (case-sensitive match).
                if (mem.Value.IsSimpleType && !mem.Key.Contains("Spruce"))
                {
                    // Type checks run in this order, so an accessor matching more than one type
                    // gets the first kind listed; anything matching none is Unknown.
                    if (mem.Value is TopAccessor)
                        propertiesDatas.Add(new PropertyData(mem.Key, PropertyType.Top));
                    else if (mem.Value is DynamicObjectAccessor)
                        propertiesDatas.Add(new PropertyData(mem.Key, PropertyType.Dynamic));
                    else if (mem.Value is ExpandoObjectAccessor)
                        propertiesDatas.Add(new PropertyData(mem.Key, PropertyType.Expando));
                    else if (mem.Value is IndexAccessor)
                        propertiesDatas.Add(new PropertyData(mem.Key, PropertyType.Index));
                    else if (mem.Value is PropertyAccessor)
                        propertiesDatas.Add(new PropertyData(mem.Key, PropertyType.Property));
                    else if (mem.Value is ArrayAccessor)
                        propertiesDatas.Add(new PropertyData(mem.Key, PropertyType.Array));
                    else
                        propertiesDatas.Add(new PropertyData(mem.Key, PropertyType.Unknown));
                }
            }
            // Raised once after filling, so bound count texts re-read the finished list.
            UpdateContent();
        }

        /// <summary>
        /// 更新PropertyData的统计信息
        /// </summary>
        private void UpdateContent()
        {
            // The property names must match the getters exactly, including the ProperttyContent
            // spelling.
            NotifyPropertyChanged("TopContent");
            NotifyPropertyChanged("ProperttyContent");
            NotifyPropertyChanged("ArrayContent");
            NotifyPropertyChanged("IndexContent");
            NotifyPropertyChanged("DynamicContent");
            NotifyPropertyChanged("ExpandoContent");
            NotifyPropertyChanged("UnknownContent");
        }

        /// <summary>
        /// 刷新PropertyData数据
        /// </summary>
        /// <param name="s"></param>
        /// <param name="e"></param>
        public void Refresh(object s,System.EventArgs e)
        {
            // Updates items in place; the list and counts are not rebuilt, so new cache entries
            // appear only after another Initialization.
            foreach (var pData in propertiesDatas)
            {
                pData.Update();
            }
        }

        /// <summary>
        /// 增加定时Tick事件
        /// </summary>
        public void AddTimerTick()
        {
            // Each call adds another subscription; pair it with DeleteTimerTick to stop
            // refreshing.
            GeneralTimer.Instance.Tick += Refresh;
        }

        /// <summary>
        /// 删除定时Tick事件
        /// </summary>
        public void DeleteTimerTick()
        {
            // Removes the Refresh handler added by AddTimerTick.
            GeneralTimer.Instance.Tick -= Refresh;
        }
    }
}
