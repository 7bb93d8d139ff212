/*
 * Holds one area as a start point and an end point, raising PropertyChanged whenever either point
 * is replaced so that bound views update. Changing X or Y inside an existing Point raises nothing;
 * only assigning a new Point object does.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Bravevia.Phoenix.Framework;

namespace WaterJetControls
{
    public class Area : INotifyPropertyChanged
    {
        private Point start = new Point();
        public Point Start
        {
            get { return start; }
            set
            {
                start = value;
                OnPropertyChanged("Start");
            }
        }
        private Point end = new Point();
        public Point End
        {
            get { return end; }
            set
            {
                end = value;
                OnPropertyChanged("End");
            }
        }
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// A name that is null or whitespace is dropped and no event is raised.
        /// </summary>
        private void OnPropertyChanged([CallerMemberName] string name = null)
        {
            if (!string.IsNullOrWhiteSpace(name))
            {
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
            }
        }

        public class Point
        {
            [NoCacheAttribute]
            public double X { get; set; }
            [NoCacheAttribute]
            public double Y { get; set; }
        }
    }
}
