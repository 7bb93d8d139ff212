/*
 * Keeps a piecewise-linear curve of points, with X as a percentage from 0 to 100, and uses it to
 * derive the sand-to-water ratio exposed to bindings. On construction the points come from the XML
 * config, where the active file wins over the OEM file and the OEM file over the default, with a
 * straight line from (0,0) to (100,425) as fallback, and are then sorted by X. SandWaterRatio is
 * the curve's Y at the abrasive voltage rate, divided by the water quantity per minute. SaveToFile
 * copies both strings into the shared G.SandRatio settings and writes the points to the active
 * config, and GetObjects hands out one shared instance.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows;
using XmlSerializer = Bravevia.Phoenix.Framework.XmlSerializer;
using static Bravevia.Phoenix.Framework.Phoenix;

namespace WaterJetControls
{
    public class FitParam : INotifyPropertyChanged
    {
        string waterPerMin;
        public string WaterPerMin
        {
            get { return waterPerMin; }
            // Every assignment recomputes SandWaterRatio, which parses this string, so it must
            // hold a number by then.
            set
            {
                waterPerMin = value;
                OnPropertyChanged("WaterPerMin");
                RefreshSandWaterRatio();
            }
        }

        string sandWaterRatio;
        public string SandWaterRatio
        {
            get
            {
                return sandWaterRatio;
            }
            set
            {
                sandWaterRatio = value;
                OnPropertyChanged("SandWaterRatio");
            }
        }

        private bool isDragPoint;
        public bool IsDragPoint
        {
            get { return isDragPoint; }
            set
            {
                if (isDragPoint == value)
                    return;
                isDragPoint = value;
                // When a drag ends, a new grid value is raised so the grid picks up the moved
                // point; while dragging, only the chart is notified.
                if (!value)
                {
                    Random randomValueMethod = new Random();
                    updateGridRandom = randomValueMethod.NextDouble();
                    OnPropertyChanged("UpdateGridRandom");
                }
            }
        }

        /// <summary>
        /// Kept sorted by ascending X, which the interpolation in GetSandWaterRatio walks in order.
        /// </summary>
        public List<Point> PointList = new List<Point>();
        /// <summary>
        /// (-1,-1) is the value set at construction and restored by Refresh.
        /// </summary>
        public Point SelectedPoint = new Point(-1, -1);

        private static FitParam currentParam;

        private double updateChartRandom;
        public double UpdateChartRandom
        {
            get
            {
                return updateChartRandom;
            }
            // Besides its own notification, this also refreshes the grid value unless a point is
            // being dragged.
            set
            {
                updateChartRandom = value;
                if (!IsDragPoint)
                {
                    Random randomValueMethod = new Random();
                    updateGridRandom = randomValueMethod.NextDouble();
                    OnPropertyChanged("UpdateGridRandom");
                }
                OnPropertyChanged("UpdateChartRandom");
            }
        }
        private double updateGridRandom;
        public double UpdateGridRandom
        {
            get { return updateGridRandom; }
            // Setting the grid value also draws a new chart value and raises both names, so chart
            // and grid listeners are both notified.
            set
            {
                updateGridRandom = value;
                Random randomValueMethod = new Random();
                updateChartRandom = randomValueMethod.NextDouble();
                OnPropertyChanged("UpdateChartRandom");
                OnPropertyChanged("UpdateGridRandom");
            }
        }

        /// <summary>
        /// Candidate config files, checked in LoadData from the lowest to the highest priority.
        /// </summary>
        private readonly string DefaultConfigPath = Path.Combine(G.Setting.TocsDir, "WaterRatio/WaterRatio.config");
        private readonly string OEMConfigPath = Path.Combine(G.Setting.OEMConfigDir, "WaterRatio.config");
        private readonly string ActiveConfigPath = Path.Combine(G.Setting.ActiveConfigDir, "WaterRatio.config");
        string configPath;

        public FitParam()
        {
            this.waterPerMin = "";
            this.sandWaterRatio = "";

            UpdatePointList();
        }

        private void UpdatePointList()
        {
            PointList.Clear();
            // With no readable config, the curve falls back to two endpoints, (0,0) and (100,425).
            if (!LoadData())
            {
                Point startPoint = new Point(0, 0);
                Point endPoint = new Point(100, 425);
                PointList.Add(startPoint);
                PointList.Add(endPoint);
            }

            // The loaded file may list points in any order, so they are sorted before
            // interpolation.
            PointList.Sort((x, y) => (x.X.CompareTo(y.X)));

            // Assigning through the property already recomputes the ratio once.
            WaterPerMin = G.SandRatio.WaterQuantity.ToString();
            RefreshSandWaterRatio();
        }

        private bool LoadData()
        {
            try
            {
                // Each existing file overrides the previous choice, so the active config beats the
                // OEM one, which beats the default.
                configPath = DefaultConfigPath;
                if (File.Exists(OEMConfigPath))
                {
                    configPath = OEMConfigPath;
                }
                if (File.Exists(ActiveConfigPath))
                {
                    configPath = ActiveConfigPath;
                }

                // A null result or any exception reports failure; points are only added after a
                // successful load.
                List<Point> pList = (List<Point>)XmlSerializer.LoadFromXml(configPath, typeof(List<Point>));
                if (pList == null)
                {
                    return false;
                }

                for (int i = 0; i < pList.Count; i++)
                {
                    PointList.Add(pList[i]);
                }
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        public void SaveToFile()
        {
            // Both strings are parsed before the XML is written, so a non-numeric value throws and
            // nothing is saved.
            G.SandRatio.WaterQuantity = double.Parse(WaterPerMin);
            G.SandRatio.SandWaterRatio = double.Parse(SandWaterRatio);

            XmlSerializer.SaveToXml(ActiveConfigPath, PointList, null, "");
        }

        public static FitParam GetObjects()
        {
            if (currentParam == null)
            {
                currentParam = new FitParam();
            }
            return currentParam;
        }

        /// <summary>
        /// Reloads the curve from disk, clears the selection and draws new chart and grid values.
        /// </summary>
        public void Refresh()
        {
            UpdatePointList();
            SelectedPoint.X = -1;
            SelectedPoint.Y = -1;
            Random randomValueMethod = new Random();
            updateGridRandom = randomValueMethod.NextDouble();
            updateChartRandom = randomValueMethod.NextDouble();
            // Both fields are set directly, so only the chart name is raised here.
            OnPropertyChanged("UpdateChartRandom");
        }
        private void OnPropertyChanged(string name)
        {
            // Outside a running WPF application (Application.Current is null) no event is raised.
            if (PropertyChanged != null && Application.Current != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Finds the point nearest to x by X distance, taking the first one on ties, then returns
        /// the indices of the points on either side of x. Example with X values {0,50,100}: x=30
        /// has nearest 50, which lies above 30, giving [0,1]; x=50 is an exact inner hit, giving
        /// its neighbours [0,2].
        /// </summary>
        public static int[] GetNearIndex(List<Point> pointList, double x)
        {
            int[] index = new int[2];

            var nearestData = pointList
                .Select((d, i) => new { Value = d, Index = i })
                .OrderBy(p => Math.Abs(p.Value.X - x)).First();
            int nearestIndex = nearestData.Index;
            if (pointList[nearestIndex].X < x)
            {
                index[0] = nearestIndex;
                index[1] = nearestIndex + 1;
            }
            else if (pointList[nearestIndex].X > x)
            {
                index[0] = nearestIndex - 1;
                index[1] = nearestIndex;
            }
            else
            {
                // An exact hit on the 0 or 100 endpoint has no neighbour on the outer side, marked
                // by -1.
                if (pointList[nearestIndex].X == 0)
                {
                    index[0] = -1;
                    index[1] = nearestIndex + 1;
                }
                else if (pointList[nearestIndex].X == 100)
                {
                    index[0] = nearestIndex - 1;
                    index[1] = -1;
                }
                else
                {
                    index[0] = nearestIndex - 1;
                    index[1] = nearestIndex + 1;
                }
            }

            return index;
        }

        public void RefreshSandWaterRatio()
        {
            // VoltageRate is scaled by 100 to match the 0 to 100 X range of the curve.
            GetSandWaterRatio(G.Abrasive.VoltageRate * 100);
        }

        private void GetSandWaterRatio(double percent)
        {
            double sandWaterRatio = 0;

            // The exact endpoints read Y straight from the first or last point without
            // interpolating.
            if (percent == 0)
            {
                sandWaterRatio = PointList[0].Y;
            }
            else if (percent == 100)
            {
                sandWaterRatio = PointList[PointList.Count - 1].Y;
            }
            else
            {
                // Interpolates between the first point at or above percent and the one before it.
                // Example with (0,0) and (100,425) at percent 40: slope 4.25, offset 170, so Y is
                // 170.
                for (int i = 0; i < PointList.Count; i++)
                {
                    if (percent <= PointList[i].X)
                    {
                        double deriative = (PointList[i].Y - PointList[i - 1].Y) / (PointList[i].X - PointList[i - 1].X);
                        double b = (percent - PointList[i - 1].X) * deriative;
                        sandWaterRatio = PointList[i - 1].Y + b;
                        break;
                    }
                }

            }
            // The curve's Y is divided by the water quantity and rounded to two places, e.g. 170
            // with WaterPerMin "10" gives "17".
            double waterPerMin = double.Parse(this.waterPerMin);
            sandWaterRatio = Math.Round(sandWaterRatio / waterPerMin, 2);
            SandWaterRatio = sandWaterRatio.ToString();
        }

    }
}
