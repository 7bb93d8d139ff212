/*
 * Draws a fitted curve from the shared FitParam point list on a scale of 0–100 horizontally and
 * 0–1000 vertically, stretched to the control's render size. OnRender samples the curve every 0.5
 * units by adding slopes from getYPosition, merges the real points back in, then draws the
 * connecting lines, a small circle per real point and a larger one for the selected point. A
 * change to UpdateRandom or SmoothType redraws the control. A change to ForceRefresh first calls
 * Refresh on the shared FitParam and then redraws. The control holds no point data of its own and
 * reads FitParam.GetObjects() on every render.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Bravevia.Phoenix.Framework;

namespace WaterJetControls
{
    /// <summary>
    /// 拟合曲线
    /// </summary>
    public class FitCarveCtrl : Control
    {
        #region 拟合曲线参数

        public string FitParamName
        {
            get { return (string)GetValue(FitParamNameProperty); }
            set { SetValue(FitParamNameProperty, value); }
        }

        private static readonly DependencyProperty FitParamNameProperty =
            DependencyProperty.Register("FitParamName", typeof(string), typeof(FitCarveCtrl));

        #endregion

        #region Param3可选

        public double UpdateRandom
        {
            get { return (double)GetValue(UpdateRandomProperty); }
            set { SetValue(UpdateRandomProperty, value); }
        }

        private static readonly DependencyProperty UpdateRandomProperty =
            DependencyProperty.Register("UpdateRandom", typeof(double), typeof(FitCarveCtrl),
                new PropertyMetadata(0d, PropertyChanged));

        public int ForceRefresh
        {
            set { SetValue(ForceRefreshProperty, value); }
            get { return (int)GetValue(ForceRefreshProperty); }
        }

        private static readonly DependencyProperty ForceRefreshProperty =
            DependencyProperty.Register("ForceRefresh", typeof(int), typeof(FitCarveCtrl),
                new PropertyMetadata(0, SelectChangedCall));

        public SolidColorBrush Color
        {
            get { return (SolidColorBrush)GetValue(ColorProperty); }
            set { SetValue(ColorProperty, value); }
        }

        private static readonly DependencyProperty ColorProperty =
            DependencyProperty.Register("Color", typeof(SolidColorBrush), typeof(FitCarveCtrl));

        public int? SmoothType
        {
            get { return (int?)GetValue(SmoothTypeProperty); }
            set { SetValue(SmoothTypeProperty, value); }
        }

        private static readonly DependencyProperty SmoothTypeProperty =
            DependencyProperty.Register("SmoothType", typeof(int?), typeof(FitCarveCtrl),
                new PropertyMetadata(0, PropertyChanged));

        #endregion

        /// <summary>
        /// Invalidation goes through the application dispatcher with a synchronous Invoke, so
        /// callbacks raised off the UI thread can still request a redraw; with no running
        /// Application nothing is redrawn.
        /// </summary>
        public void StrikeRender()
        {
            if (Application.Current == null)
            {
                return;
            }
            Application.Current.Dispatcher.Invoke(new Action(InvalidateVisual));
        }

        private static void PropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var p = d as FitCarveCtrl;
            if (null == p) return;
            p.StrikeRender();
        }

        /// <summary>
        /// Refreshes the shared parameters before redrawing, so the next OnRender reads the updated
        /// point list.
        /// </summary>
        private static void SelectChangedCall(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var p = d as FitCarveCtrl;
            if (null == p) return;
            var par = FitParam.GetObjects();
            if (e.OldValue != e.NewValue)
            {
                par.Refresh();
                p.StrikeRender();
            }
        }

        /// <summary>
        /// Upper bound of the vertical scale: samples are clamped to 0..MAXSANDVALUE, and the
        /// control height is divided by it to get pixels per unit.
        /// </summary>
        private const double MAXSANDVALUE = 1000;   //砂量最大值
        protected override void OnRender(DrawingContext drawingContext)
        {
            if (Visibility != Visibility.Visible)
                return;
            if (null == Background) Background = Brushes.Transparent;
            drawingContext.DrawRectangle(Background, null, new Rect(RenderSize));

            Pen pen = null == Color ? new Pen(Brushes.Blue, 1) : new Pen(Color, 1);

            FitParam param = FitParam.GetObjects();

            List<Point> sourcePointList = param.PointList;
            // Sorts the shared list in place, so the ascending order persists in FitParam itself;
            // getYPosition depends on this order to find the segment ahead of x.
            sourcePointList.Sort((a1, b1) => a1.X.CompareTo(b1.X));   //根据切割距离大小进行排序

            if (sourcePointList.Count < 2)   //如果曲线点个数少于2个，不做任何显示
                return;


            // Sampling begins at the first point's X and Y and runs up to X = 100, so nothing is
            // drawn left of the first point.
            double x = sourcePointList[0].X;
            double y = sourcePointList[0].Y;

            double xIncrease = 0.5;

            List<Point> sampleListPoint = new List<Point>();     //用于显示的采样点

            while (x <= 100)
            {
                var point = new Point();
                point.X = x;
                // Clamping rewrites y itself, so later slope increments continue from the clamped
                // value rather than from the unclamped curve.
                if (y < 0) //边界
                {
                    y = 0;
                }
                if (y > MAXSANDVALUE)
                {
                    y = MAXSANDVALUE;
                }
                point.Y = y;
                sampleListPoint.Add(point);
                // Advances y to the next sample by the slope of the segment ahead of x; past the
                // last real point y stays flat.
                getYPosition(x, ref y, sourcePointList, xIncrease);
                x = x + xIncrease;
            }

            // Each real curve point overrides or joins the samples, which keeps the drawn line
            // passing through the user's points. Point is a struct, so the changed copy is written back.
            foreach (var i in sourcePointList)
            {
                if (sampleListPoint.Exists(element => Math.Abs(i.X - element.X) <= 0.0000001))
                {
                    int index = sampleListPoint.FindIndex(element => Math.Abs(i.X - element.X) <= 0.0000001);
                    var p = sampleListPoint[index];
                    p.Y = i.Y;
                    sampleListPoint[index] = p;
                }
                else
                {
                    sampleListPoint.Add(i);
                }
            }

            sampleListPoint.Sort((a1, b1) => a1.X.CompareTo(b1.X));   //根据切割距离大小进行排序

            var actualSize = RenderSize;
            // Maps curve units to pixels with Y inverted, so 0 is at the bottom: in a 400×300
            // control, (50, 500) lands at (200, 150).
            var POINT_WIDTH = actualSize.Width / 100.0;
            var POINT_HEIGHT = actualSize.Height / MAXSANDVALUE;

            Point startPoint = sampleListPoint[0];
            Point endPoint = new Point();
            
            startPoint.X = startPoint.X * POINT_WIDTH;
            startPoint.Y = actualSize.Height - POINT_HEIGHT * startPoint.Y;

            for (int i = 1; i < sampleListPoint.Count; i++)
            {
                Point point = sampleListPoint[i];
                double xPos = POINT_WIDTH * point.X;
                double yPos = actualSize.Height - POINT_HEIGHT * point.Y;

                endPoint.X = xPos;
                endPoint.Y = yPos;

                drawingContext.DrawLine(pen, startPoint, endPoint);

                // Point is a struct, so startPoint receives a copy, and reusing endPoint on the
                // next pass does not move it.
                startPoint = endPoint;
            }

            foreach (var point in sourcePointList)
            {
                double xPos = POINT_WIDTH * point.X;
                double yPos = actualSize.Height - POINT_HEIGHT * point.Y;

                endPoint.X = xPos;
                endPoint.Y = yPos;

                drawingContext.DrawEllipse(Brushes.White, pen, endPoint, 2, 2);
            }

            // A negative X means no point is selected; FitOperateCtrl sets it to -1 when a click
            // or drag clears the selection.
            if (param.SelectedPoint.X >= 0)
            {
                double xPos = POINT_WIDTH * param.SelectedPoint.X;
                double yPos = actualSize.Height - POINT_HEIGHT * param.SelectedPoint.Y;

                endPoint.X = xPos;
                endPoint.Y = yPos;

                drawingContext.DrawEllipse(Brushes.White, pen, endPoint, 3, 3);
            }

        }

        /// <summary>
        /// 寻找拟合曲线中的曲线点
        /// </summary>
        /// <param name="x">关注的切割距离</param>
        /// <param name="y"></param>
        /// <param name="sampleListPoint">拟合曲线点列表</param>
        /// <param name="xIncrease"></param>
        private void getYPosition(double x, ref double y, List<Point> sampleListPoint, double xIncrease)

        {
            double yIncrease = 0;
            // Finds the first point strictly right of x and adds xIncrease times the slope of the
            // segment ending there; with points (0,100) and (50,600) the slope is 10, so each 0.5
            // step adds 5. x must be no smaller than the first point's X, as OnRender ensures,
            // because the first point has no segment before it.
            for (int i = 0; i < sampleListPoint.Count; i++)
            {
                if (x < sampleListPoint[i].X)
                {
                    double k = (sampleListPoint[i].Y - sampleListPoint[i - 1].Y) / (sampleListPoint[i].X - sampleListPoint[i - 1].X);
                    yIncrease = xIncrease * k;
                    y = y + yIncrease;
                    break;
                }
            }

        }

    }
}
