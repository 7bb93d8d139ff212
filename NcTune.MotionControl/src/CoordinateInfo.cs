/*
 * Mirrors one axis of a channel for a coordinate display. The constructor copies the axis name,
 * homed flag, position and feedback from channel.Axes[index], and the work coordinate from
 * coor.Current.WorkCoor[index]. Update re-reads the same sources. Each property setter raises
 * PropertyChanged only when the value actually differs, so bound views refresh just the fields
 * that moved.
 */
using System.ComponentModel;

namespace NcTune
{
    /// <summary>
    /// Describe the status for each axis on the coordinate monitor
    /// </summary>
    public class CoordinateInfo:INotifyPropertyChanged
    {
        /// <summary>
        /// Kept so Update can re-read the same axis later; index must be valid for both
        /// channel.Axes and coor.Current.WorkCoor, or the constructor and Update throw.
        /// </summary>
        Channel channel;
        WorkCoor coor;
        int index;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="channel"></param>
        /// <param name="coor"></param>
        /// <param name="index"></param>
        public CoordinateInfo(Channel channel, WorkCoor coor, int index)
        {
            this.channel = channel;
            this.coor = coor;
            this.index = index;
            // No handler can be attached yet, so these setter calls store values without raising
            // any event.
            this.AxisName = channel.Axes[index].Name;
            this.IsHomed = channel.Axes[index].IsHomed;
            this.Position =  channel.Axes[index].Position;
            this.Feedback = channel.Axes[index].Feedback;
            this.WorkCoor = coor.Current.WorkCoor[index];
        }

        bool isHomed;
        /// <summary>
        /// IsHomed
        /// </summary>
        public bool IsHomed
        {
            get { return isHomed; }
            set {
                // Returning early on an equal value stops redundant change events on every
                // refresh.
                if (value == isHomed) return;
                isHomed = value;
                NotifyPropertyChanged("IsHomed"); 
            }
        }

        string axisName;
        /// <summary>
        /// AxisName
        /// </summary>
        public string AxisName
        {
            get { return axisName; }
            set {
                if (value == axisName) return;
                axisName = value;
                NotifyPropertyChanged("AxisName"); 
            }
        }

        double workCoor;
        /// <summary>
        /// WorkCoor
        /// </summary>
        public double WorkCoor
        {
            get { return workCoor; }
            set {
                // Doubles are compared exactly, so 12.5 to 12.5 raises nothing, but 12.5 to
                // 12.5000001 raises an event.
                if (value == workCoor) return;
                workCoor = value;
                NotifyPropertyChanged("WorkCoor"); }
        }

        double position;
        /// <summary>
        /// Position
        /// </summary>
        public double Position
        {
            get { return position; }
            set {
                if (value == position) return;
                position = value;
                NotifyPropertyChanged("Position"); }
        }

        double feedback;
        /// <summary>
        /// Feedback
        /// </summary>
        public double Feedback
        {
            get { return feedback; }
            set {
                if (value == feedback) return;
                feedback = value;
                NotifyPropertyChanged("Feedback"); 
            }
        }

        private void NotifyPropertyChanged(string propertyName)
        {
            // With no subscribers the event is null, and the notification is skipped.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// 更新界面数据
        /// </summary>
        public void Update()
        {
            // Each setter fires independently, so one Update call can raise between zero and five
            // PropertyChanged events.
            this.AxisName = channel.Axes[index].Name;
            this.IsHomed = channel.Axes[index].IsHomed;
            this.Position = channel.Axes[index].Position;
            this.Feedback = channel.Axes[index].Feedback;
            this.WorkCoor = coor.Current.WorkCoor[index];

        }
    }
}
