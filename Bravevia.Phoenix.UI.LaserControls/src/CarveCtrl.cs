/*
 * Draws one curve as a polyline scaled into the control's area. Each render fetches the current
 * curve from CurveParamManager by CurveParamName. It maps every point at or right of
 * HorizontalMinValue to pixels, at 4 px per horizontal unit and 5.6 px per vertical unit, each
 * divided by the matching scale unit value. Redraws are triggered only by changes to UpdateRandom,
 * and Loaded and Unloaded call RestartTick and Dispose on the manager object for that name, so
 * CurveParamName must be set before the control loads.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Bravevia.Phoenix.UI.LaserControls
{
    public class CarveCtrl : Control
    {
        private static readonly DependencyProperty CurveParamNameProperty = DependencyProperty.Register("CurveParamName", typeof(string), typeof(CarveCtrl)); //绑定的数据名称

        private static readonly DependencyProperty HorizontalMinValueProperty = DependencyProperty.Register("HorizontalMinValue", typeof(double), typeof(CarveCtrl), new PropertyMetadata(0.0));

        /// <summary>
        /// With this default the horizontal step is about 4e-7 px per unit, so until a real scale
        /// is bound every point collapses onto the left edge.
        /// </summary>
        private static readonly DependencyProperty HorizontalScaleUnitValueProperty = DependencyProperty.Register("HorizontalScaleUnitValue", typeof(double), typeof(CarveCtrl), new PropertyMetadata(9999999.0));

        private static readonly DependencyProperty VerticalMinValueProperty = DependencyProperty.Register("VerticalMinValue", typeof(double), typeof(CarveCtrl), new PropertyMetadata(0.0));

        private static readonly DependencyProperty VerticalScaleUnitValueProperty = DependencyProperty.Register("VerticalScaleUnitValue", typeof(double), typeof(CarveCtrl), new PropertyMetadata(9999999.0));

        /// <summary>
        /// UpdateRandom is the only property here with a change callback, so a new value is what
        /// forces a redraw; changes to the scale, minimum or colour properties show only after
        /// something else invalidates the control.
        /// </summary>
        private static readonly DependencyProperty UpdateRandomProperty = DependencyProperty.Register("UpdateRandom", typeof(double), typeof(CarveCtrl), new PropertyMetadata(0.0, PropertyChanged));

        private static readonly DependencyProperty ColorProperty = DependencyProperty.Register("Color", typeof(SolidColorBrush), typeof(CarveCtrl)); //画笔颜色

        public string CurveParamName
        {
            get { return (string)GetValue(CurveParamNameProperty); }
            set { SetValue(CurveParamNameProperty, value); }
        }

        /// <summary>
        /// Cleared and refilled on every render with exactly the one curve fetched for
        /// CurveParamName, so items added from outside are dropped at the next render.
        /// </summary>
        public System.Collections.Generic.List<Curve> CurveList = new System.Collections.Generic.List<Curve>();

        public double HorizontalMinValue
        {
            get { return (double)GetValue(HorizontalMinValueProperty); }
            set { SetValue(HorizontalMinValueProperty, value); }
        }

        public double HorizontalScaleUnitValue
        {
            get { return (double)GetValue(HorizontalScaleUnitValueProperty); }
            set { SetValue(HorizontalScaleUnitValueProperty, value); }
        }

        public double VerticalMinValue
        {
            get { return (double)GetValue(VerticalMinValueProperty); }
            set { SetValue(VerticalMinValueProperty, value); }
        }

        public double VerticalScaleUnitValue
        {
            get { return (double)GetValue(VerticalScaleUnitValueProperty); }
            set { SetValue(VerticalScaleUnitValueProperty, value); }
        }

        public double UpdateRandom
        {
            get { return (double)GetValue(UpdateRandomProperty); }
            set { SetValue(UpdateRandomProperty, value); }
        }

        public SolidColorBrush Color
        {
            get { return (SolidColorBrush)GetValue(ColorProperty); }
            set { SetValue(ColorProperty, value); }
        }

        public CarveCtrl()
        {
            // In the designer no Loaded or Unloaded handlers are attached, so no manager object is
            // restarted or disposed there.
            if (DesignerProperties.GetIsInDesignMode(this)) { return; }

            Loaded += CarveCtrl_Loaded;
            Unloaded += CarveCtrl_Unloaded;
        }

        /// <summary>
        /// Invoke runs InvalidateVisual on the application's dispatcher and blocks the caller until
        /// it has run; with no Application nothing is redrawn.
        /// </summary>
        public void StrikeRender()
        {
            if (Application.Current == null) { return; }

            Application.Current.Dispatcher.Invoke(InvalidateVisual);
        }

        private static void PropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var carveCtrl = d as CarveCtrl;
            if (carveCtrl != null)
            {
                carveCtrl.StrikeRender();
            }
        }

        protected override void OnRender(DrawingContext drawingContext)
        {
            if (Visibility != Visibility.Visible) { return; }

            Curve curve1 = CurveParamManager.GetObjects(CurveParamName, "").CurveGetter.Curve;
            CurveList.Clear();
            CurveList.Add(curve1);

            if (Background == null)
            {
                Background = Brushes.Transparent;
            }

            drawingContext.DrawRectangle(Background, null, new Rect(RenderSize));

            foreach (var curve in CurveList)
            {
                // A set Color overrides the curve's own CurveBrush for every segment.
                var pen = Color != null ? new Pen(Color, 1) : new Pen(curve.CurveBrush, 1);
                var height = RenderSize.Height;
                bool isFirst = true;
                Point startPoint, endPoint;
                startPoint = new Point();
                endPoint = new Point();

                var points = curve.Points;
                // Example: HorizontalMinValue 100 and HorizontalScaleUnitValue 2 give 2 px per
                // unit, so X 120 maps to 40 px; with VerticalMinValue 0, VerticalScaleUnitValue 1
                // and height 200, Y 10 maps to 200 - 56 = 144, since Y grows up from the bottom
                // edge.
                var horizontalStep = 4d / HorizontalScaleUnitValue;                  //每一次width的步长
                var verticalStep = 5.6 / VerticalScaleUnitValue;                       //每一次height的步长

                for (int i = 0; i < points.Count; i++)
                {
                    var point = points[i];

                    // Points left of the minimum are skipped, but nothing past the right or top
                    // edge is cut off.
                    if (point.X < HorizontalMinValue) { continue; }

                    if (isFirst)
                    {
                        isFirst = false;

                        startPoint.X = (point.X - HorizontalMinValue) * horizontalStep;
                        startPoint.Y = height - (point.Y - VerticalMinValue) * verticalStep;
                    }
                    else
                    {
                        endPoint.X = (point.X - HorizontalMinValue) * horizontalStep;
                        endPoint.Y = height - (point.Y - VerticalMinValue) * verticalStep;
                        // A segment is drawn, and startPoint moved, only once it spans at least
                        // one pixel, so short steps accumulate: points 0.4 px apart give one line
                        // from the first point to the fourth, 1.2 px away.
                        if (Math.Pow((startPoint.X - endPoint.X) * (startPoint.X - endPoint.X) + (startPoint.Y - endPoint.Y) * (startPoint.Y - endPoint.Y), 0.5) >= 1)
                        {
                            drawingContext.DrawLine(pen, startPoint, endPoint);
                            startPoint.X = endPoint.X;
                            startPoint.Y = endPoint.Y;
                        }
                    }
                }
            }
        }

        private void CarveCtrl_Loaded(object sender, RoutedEventArgs e)
        {
            CurveParamManager.GetObjects(CurveParamName, "").RestartTick();
        }

        private void CarveCtrl_Unloaded(object sender, RoutedEventArgs e)
        {
            // Uses the same name lookup as Loaded, so a CurveParamName changed while loaded makes
            // this act on the object for the new name.
            CurveParamManager.GetObjects(CurveParamName, "").Dispose();
        }
    }
}
