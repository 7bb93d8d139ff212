/*
 * Base for classes that bind to WPF views; derived setters call RaisePropertyChanged with a
 * property name so bound controls refresh.
 */
using System.ComponentModel;

namespace WaterPreVelocityPlanningParam
{

    /// <summary>
    /// 基础类
    /// </summary>
    public class BaseNotifyProperty : INotifyPropertyChanged
    {
        //更新UI
        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            // Skips raising when nothing is subscribed.
            if (null != PropertyChanged)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
