/*
 * Keeps an editable curve of integer-valued points in step with a string stored at a binding path,
 * in the form {{x, y},{x, y}}. Instances go into a static list and are fetched by name through
 * GetObjects. The constructor reads the string through a UISource, parses it into PointList sorted
 * by X, and falls back to (0,50),(100,100) when nothing parses. SaveDataToPath writes PointList
 * back and Refresh re-reads it. UpdateChartRandom and UpdateGridRandom carry no data: they are
 * fresh random numbers whose change notifications make bound views redraw.
 */
using Bravevia.Phoenix.UI.Interactions.Behaviors;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace Bravevia.Phoenix.UI.LaserControls
{
    public class FitParam :INotifyPropertyChanged
    {
        //取代DynamicBindingForUIBehavior.Current.GetSource()
        DynamicBindingForUIBehavior.UISource bindingSource = null;
       
        #region 对外属性
        public string Source { get; set; }
        /// <summary>
        /// Builds a new UISource on each call, or returns null for a null or empty Source. Only the
        /// constructor calls it, so changing Source later does not rebind bindingSource.
        /// </summary>
        private DynamicBindingForUIBehavior.UISource GetSource()
        {
            if (string.IsNullOrEmpty(Source))
            {
                return null;
            }

            return new DynamicBindingForUIBehavior.UISource(Source);
        }
        private string fitParamName = "";
        public string FitParamName
        {
            get { return fitParamName; }
            set
            {
                fitParamName = value;
                OnPropertyChanged("FitParamName");
            }
        }
        private bool isDragPoint = false;
        public bool IsDragPoint
        {
            get { return isDragPoint; }
            set
            { 
                // Ending a drag gives the grid a new random value so it redraws once. The
                // IsDragPoint change itself raises no notification.
                if (isDragPoint == value) return;
                isDragPoint = value;
                if (!value)
                {
                    Random randow = new Random();
                    updateGridRandom = randow.NextDouble();
                    this.OnPropertyChanged("UpdateGridRandom");
                }
            }
        }
        private double updateChartRandom = 0;
        public double UpdateChartRandom
        {
            get { return updateChartRandom; }
            set
            {
                updateChartRandom = value;
                // While a point is being dragged, only the chart is signalled. The grid catches up
                // when IsDragPoint returns to false.
                if (!IsDragPoint)
                {
                    Random randow = new Random();
                    updateGridRandom = randow.NextDouble();
                    this.OnPropertyChanged("UpdateGridRandom");
                }
                this.OnPropertyChanged("UpdateChartRandom");
            }
        }
        private double updateGridRandom = 0;
        public double UpdateGridRandom
        {
            get { return updateGridRandom; }
            set
            {
                // The chart also gets a new random value, so setting this property notifies both
                // views.
                updateGridRandom = value;
                Random randow = new Random();
                updateChartRandom = randow.NextDouble();
                this.OnPropertyChanged("UpdateChartRandom");
                this.OnPropertyChanged("UpdateGridRandom");
            }
        }

        public List<System.Windows.Point> PointList = new List<System.Windows.Point>();
        public System.Windows.Point SelectedPoint = new System.Windows.Point(-1,-1);
        #endregion

        public FitParam(string name, string src)
        {
            Source = src;
            FitParamName = name;
            // The order matters: bindingSource must exist before UpdatePointList reads from it.
            bindingSource = GetSource();
            UpdatePointList();
            // Each constructed instance is registered, including duplicates by name. GetObjects
            // returns the first one with a matching name.
            PrmtrObjects.Add(this);
        }
        #region 更新点的列表
        /// <summary>
        /// 更新点的列表，如果数值中没有点，则使用默认的2个点
        /// </summary>
        private void UpdatePointList()
        {
            // With no source or a null value, PointList keeps its previous contents and is not
            // re-sorted.
            if (bindingSource == null || bindingSource.Value == null)
                return;
            PointList.Clear();
            string fitParam = bindingSource.Value.ToString();
            if (string.IsNullOrEmpty(fitParam))
            {
                System.Windows.Point p1 = new System.Windows.Point(0, 50);
                System.Windows.Point p2 = new System.Windows.Point(100, 100);
                PointList.Add(p1);
                PointList.Add(p2);
                // The default curve is also written back to the source, so the stored string is
                // never left empty after loading.
                bindingSource.Value = "{{0, 50},{100, 100}}";
            }
            else
            {
                List<System.Windows.Point> list = ParseStr(fitParam);
                if (list.Count == 0)
                {
                    System.Windows.Point p1 = new System.Windows.Point(0, 50);
                    System.Windows.Point p2 = new System.Windows.Point(100, 100);
                    PointList.Add(p1);
                    PointList.Add(p2);
                    bindingSource.Value = "{{0, 50},{100, 100}}";
                }
                else
                {
                    foreach (System.Windows.Point p in list)
                    {
                        PointList.Add(p);
                    }
                }
            }
            // Points are sorted by X so neighbour searches such as GetNearIndex can assume
            // ascending order.
            PointList.Sort((x, y) => x.X.CompareTo(y.X));
        }
        #endregion

        #region 解析字符串
        public List<System.Windows.Point> ParseStr(string adjustCurve)
        {
            // Only non-negative digit runs can match, so signs and decimal points are not part of
            // a pair. For example, "{{5, 70},{55, 74}}" yields (5,70) and (55,74). Group 1 is the
            // whole pair, and the other two regexes split it at the comma.
            Regex regex = new Regex(@"(\s*\s*\d+\s*,\s*\s*\s*\d+\s*)");
            Regex regMinX = new Regex(@"\s*(\s*\d+\s*),");
            Regex regMinY = new Regex(@",\s*(\s*\d+\s*)");
            Match m = regex.Match(adjustCurve);

            List<System.Windows.Point> adjustCurveList = new List<System.Windows.Point>();
            while (m.Success)
            {
                string str1 = m.Groups[1].Value;
                string minX = regMinX.Match(str1).Groups[1].Value;
                string minY = regMinY.Match(str1).Groups[1].Value;
                int x1 = -1;
                int x2 = -1;
                // TryParse sets its output to 0 on failure, so a run of digits too long for an int
                // becomes 0, not -1.
                int.TryParse(minX, out x1);
                int.TryParse(minY, out x2);
                adjustCurveList.Add(new System.Windows.Point(x1, x2));
                m = m.NextMatch();
            }
            return adjustCurveList;
        }
        #endregion

        #region  保存数据到路径中
        /// <summary>
        /// 如果此Key不为空，就把代表调节曲线的字符串更新至此
        /// 字符串的格式为{{5, 70},{55, 74},{100, 100}}
        /// </summary>
        public void SaveDataToPath()
        {
            if (bindingSource != null)
            {
                StringBuilder builder = new StringBuilder();
                const string CORE = "{";
                builder.AppendFormat("{0}", CORE);
                for (var i = 0; i < PointList.Count; i++)
                {
                    // Doubled braces are literal braces, so (0,50),(100,100) becomes
                    // "{{0,50},{100,100},}". ParseStr only looks for digit pairs, so the trailing
                    // comma does not affect reading it back.
                    builder.AppendFormat("{{{0},{1}}},", PointList[i].X, PointList[i].Y);
                }
                string PAUSE = "}";
                builder.AppendFormat("{0}", PAUSE);
                bindingSource.Value = builder.ToString();
            }
        }
        #endregion

        #region static function

        //静态属性
        private static readonly List<FitParam> PrmtrObjects = new List<FitParam>();

        //获取对象
        public static FitParam GetObjects(string name,string src)
        {
            FitParam obj = null;
            foreach(FitParam t in PrmtrObjects)
            {
                // The lookup matches on name only. When an instance is found, src is ignored even
                // if it differs from that instance's Source.
                if(t.fitParamName==name)
                {
                    obj = t;
                    break;
                }
            }
            if (obj == null)
                obj = new FitParam(name, src);
            return obj;
        }
        public void Refresh()
        {
            UpdatePointList();
            // SelectedPoint is a field of struct type, so its X and Y can be set in place. The
            // value (-1,-1) means no point is selected.
            this.SelectedPoint.X = -1;
            this.SelectedPoint.Y = -1;
            Random randow = new Random();
            // Both random values are replaced, but only UpdateChartRandom is raised.
            updateGridRandom = randow.NextDouble();
            updateChartRandom = randow.NextDouble();
            this.OnPropertyChanged("UpdateChartRandom");
        }

        #endregion
        #region INotifyPropertyChanged成员

        public event PropertyChangedEventHandler PropertyChanged;

        private void OnPropertyChanged(string name)
        {
            // Notifications are suppressed when no WPF Application exists.
            if (PropertyChanged != null && Application.Current != null)
                PropertyChanged(this, new PropertyChangedEventArgs(name));
        }
        #endregion
        #region static  Method
        /// <summary>
        /// Returns the indices of the points on either side of x; -1 marks no neighbour on that
        /// side. For points with X values 0, 50 and 100: x=60 gives nearest index 1, which is less
        /// than 60, so the result is [1,2]. x=50 lands on a point, so the result is [0,2]. An empty
        /// list makes First throw. Indices beyond the list are not clamped: for x past the last
        /// point, the second index equals the count.
        /// </summary>
        public static int[] GetNearIndex(List<System.Windows.Point> pointList, double x)
        {
            int[] neerIndex = new int[2];
            // OrderBy is stable, so when two points are equally close, the one earlier in the list
            // wins.
            int minIndex = pointList.Select((d, i) => new { Value = d, Index = i })
                    .OrderBy(p => Math.Abs(p.Value.X - x)).First().Index;
            if (pointList[minIndex].X < x)
            {
                neerIndex[0] = minIndex;
                neerIndex[1] = minIndex + 1;
            }
            else if (pointList[minIndex].X > x)
            {
                neerIndex[0] = minIndex - 1;
                neerIndex[1] = minIndex;
            }
            //如果刚好是在某个点上
            else if (pointList[minIndex].X == 0)
            {
                neerIndex[0] = -1;
                neerIndex[1] = minIndex + 1;
            }
            else if (pointList[minIndex].X == 100)
            {
                neerIndex[0] = minIndex - 1;
                neerIndex[1] = -1;
            }
            else
            {
                neerIndex[0] = minIndex - 1;
                neerIndex[1] = minIndex + 1;
            }
            return neerIndex;
        }
        #endregion
    }
}
