using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows;
using System.Windows.Media;
using Bravevia.Phoenix.Framework;

namespace Bravevia.Phoenix.UI.LaserControls
{
    /// <summary>
    /// A recorded curve: value (Y) over time in seconds (X).
    /// </summary>
    public class Curve
    {
        public List<Point> Points { get; } = new List<Point>();

        public Brush CurveBrush { get; set; } = Brushes.Lime;
    }

    /// <summary>
    /// Samples the value at a Phoenix path on each major timer tick into its curve.
    /// </summary>
    public class CurveGetter
    {
        /// <summary>Points kept; older ones are dropped.</summary>
        public const int MaxPoints = 5000;
        private readonly Stopwatch clock = new Stopwatch();

        public CurveGetter(string path)
        {
            Path = path;
        }

        public string Path { get; private set; }

        public Curve Curve { get; } = new Curve();

        internal void Restart()
        {
            Curve.Points.Clear();
            clock.Restart();
        }

        internal void Sample()
        {
            object value;
            if (!Framework.Phoenix.TryGetObject(Path, out value) || value == null) return;
            double y;
            try
            {
                y = Convert.ToDouble(value, System.Globalization.CultureInfo.InvariantCulture);
            }
            catch (Exception)
            {
                return;
            }
            Curve.Points.Add(new Point(clock.Elapsed.TotalSeconds, y));
            if (Curve.Points.Count > MaxPoints) Curve.Points.RemoveAt(0);
        }
    }

    /// <summary>
    /// The sampling of one parameter: started by RestartTick, held by WhetherPause, ended by Dispose.
    /// </summary>
    public class CurveParam : IDisposable
    {
        private bool ticking;

        public CurveParam(string path)
        {
            CurveGetter = new CurveGetter(path);
        }

        public CurveGetter CurveGetter { get; private set; }

        /// <summary>While set, no samples are taken (the curve stays as it is).</summary>
        public bool WhetherPause { get; set; }

        public void RestartTick()
        {
            CurveGetter.Restart();
            if (ticking || Runtime.Instance == null) return;
            Runtime.Instance.Application.MajorTimer.Tick += Tick;
            ticking = true;
        }

        public void Dispose()
        {
            if (!ticking) return;
            Runtime.Instance.Application.MajorTimer.Tick -= Tick;
            ticking = false;
        }

        private void Tick(object sender, EventArgs e)
        {
            if (!WhetherPause) CurveGetter.Sample();
        }
    }

    /// <summary>
    /// One CurveParam per parameter path, shared by the views that show it.
    /// </summary>
    public static class CurveParamManager
    {
        private static readonly Dictionary<string, CurveParam> objects = new Dictionary<string, CurveParam>();

        /// <param name="name">The Phoenix path of the parameter.</param>
        /// <param name="group">The owner's group ("" for none); part of the key.</param>
        public static CurveParam GetObjects(string name, string group)
        {
            string key = group + "|" + name;
            lock (objects)
            {
                CurveParam param;
                if (!objects.TryGetValue(key, out param)) objects[key] = param = new CurveParam(name);
                return param;
            }
        }
    }
}
