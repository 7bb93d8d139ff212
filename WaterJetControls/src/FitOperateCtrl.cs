/*
 * Turns mouse input over the curve area into edits of the shared FitParam point list, on the same
 * 0–100 by 0–1000 scale as the curve drawing. Each mouse move stores the pixel position and
 * invalidates the control. OnRender then converts that position to whole chart units in _lPoint
 * and draws them as a label, and the click, double-click and drag handlers act on that _lPoint.
 * Left-button down picks a nearby point and starts a drag, mouse moves reshape the curve, and
 * double-click deletes or inserts a point. Inserted and dragged points keep their Y between their
 * neighbours' Y, and the handlers end by writing a new random UpdateChartRandom.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Bravevia.Phoenix.Framework;

namespace WaterJetControls
{
    /// <summary>
    /// 操作控制
    /// </summary>
    public class FitOperateCtrl : Control
    {
        private static readonly DependencyProperty ColorProperty =
            DependencyProperty.Register("Color", typeof(SolidColorBrush), typeof(FitOperateCtrl));
        public SolidColorBrush Color
        {
            get { return (SolidColorBrush)GetValue(ColorProperty); }
            set { SetValue(ColorProperty, value); }
        }

        private readonly Typeface _typeface = new Typeface("Microsoft YaHei");
        private readonly double _fontSize = 13;
        private const double MAXSANDVALUE = 1000;   //砂量最大值
        /// <summary>
        /// Set by mouse enter and leave; while it is true, OnRender draws no label and marks
        /// _lPoint as invalid.
        /// </summary>
        private bool OutOfContent = true; //鼠标在控件外，不会在控件内

        private Point _lBtnPressedPoint = new Point(-1, -1); //鼠标在控件的物理坐标位置
        private Point _lPoint = new Point(-1, -1); //鼠标在控件的坐标系坐标位置，单位MM

        /// <summary>
        /// Reads and writes the drag flag on the shared FitParam object instead of a field of this
        /// control.
        /// </summary>
        private bool IsDragPoint
        {
            get
            {
                return FitParam.GetObjects().IsDragPoint;
            }
            set
            {
                FitParam.GetObjects().IsDragPoint = value;
            }
        }

        private bool m_bEnable = true; //允许编辑
        /// <summary>
        /// The point being dragged, as last written to the list; the drag code finds it again by
        /// its X to remove it.
        /// </summary>
        private Point PrePoint = new Point(-1, -1);

        public bool EnableModify
        {
            get { return m_bEnable; }
            set { m_bEnable = value; }
        }

        private static readonly DependencyProperty FitParamNameProperty =
            DependencyProperty.Register("FitParamName", typeof(string), typeof(FitOperateCtrl));
        public string FitParamName
        {
            get { return (string)GetValue(FitParamNameProperty); }
            set { SetValue(FitParamNameProperty, value); }
        }

        protected override void OnRender(DrawingContext drawingContext)
        {
            var actualWidth = RenderSize.Width;
            var actualHeight = RenderSize.Height;
            if (null == Background) Background = Brushes.Transparent;
            drawingContext.DrawRectangle(Background, null, new Rect(RenderSize));
            Brush brush = null == Color ? Brushes.Black : Color; //字色

            // When the pointer is outside the control or more than 15 px past an edge, X = -1
            // disables double-click edits until the pointer returns.
            if (OutOfContent || _lBtnPressedPoint.X <= -15 || _lBtnPressedPoint.X > actualWidth + 15 || _lBtnPressedPoint.Y <= -15 ||
                _lBtnPressedPoint.Y > actualHeight + 15)
            {
                _lPoint.X = -1;
                return;
            }
            double POINT_WIDTH = actualWidth / 100.0;
            double POINT_HEIGHT = actualHeight / MAXSANDVALUE;

            // Converts pixels to chart units: in a 400×300 control, the pointer at (200, 150)
            // gives x = 50 and y = (300 − 150) / 0.3 = 500, truncated to whole numbers.
            double xPos = _lBtnPressedPoint.X / POINT_WIDTH;
            double yPos = (actualHeight - _lBtnPressedPoint.Y) / POINT_HEIGHT;

            int x = (int)xPos;
            int y = (int)yPos;

            Point lLocation = new Point(_lBtnPressedPoint.X - 2, _lBtnPressedPoint.Y - 14);

            if (x < 0)
            {
                x = 0;
            }
            else if (x > 100)
            {
                x = 100;
            }
            else if (x > 95)
            {
                // Near the right edge the label moves 40 px left so that it stays inside the
                // control.
                lLocation.X -= 40;
            }

            if (y < 0) y = 0;
            else if (y > MAXSANDVALUE) y = 1000;

            _lPoint.X = x;
            _lPoint.Y = y;
            
            drawingContext.DrawText(new FormattedText(
                    string.Format("({0},{1})", x, y), 
                    System.Globalization.CultureInfo.CurrentCulture, 
                    FlowDirection.LeftToRight, 
                    _typeface, 
                    _fontSize, 
                    brush
                ), 
                lLocation
            );
        }

        protected override void OnMouseDoubleClick(MouseButtonEventArgs e)
        {
            if (!EnableModify)
                return;
            if (MouseButton.Left == e.ChangedButton)
            {
                // _lPoint comes from the last render; -1 means the pointer was outside, so nothing
                // changes.
                if (_lPoint.X < 0)
                    return;

                var param = FitParam.GetObjects();
                // Find returns a default (0,0) Point when nothing lies within 2 units, so X of 0
                // covers both "no match" and the left endpoint. Points at 0 and 100 are not
                // deleted here and fall through to insertion.
                var point = param.PointList.Find(x => Math.Abs(x.X - _lPoint.X) < 2 && Math.Abs(x.Y - _lPoint.Y) < 2);
                if (point.X != 0 && point.X != 100)
                    param.PointList.Remove(point);
                else
                {
                    var positions = FitParam.GetNearIndex(param.PointList, _lPoint.X);
                    int preIndex = positions[0], nextIndex = positions[1];
                    Point targetPoint = new Point();
                    targetPoint.X = _lPoint.X;

                    // The new Y is held between the preceding point's Y and the following point's
                    // Y. With neighbours (20,300) and (60,700), a click at Y 800 inserts 700 and a
                    // click at Y 100 inserts 300. The code treats -1 from GetNearIndex as no
                    // neighbour on that side.
                    if (preIndex != -1 && nextIndex != -1)
                    {
                        if (param.PointList[preIndex].Y > _lPoint.Y)
                            targetPoint.Y = param.PointList[preIndex].Y;
                        else if (param.PointList[nextIndex].Y < _lPoint.Y)
                            targetPoint.Y = param.PointList[nextIndex].Y;
                        else
                            targetPoint.Y = _lPoint.Y;
                    }
                    else if (preIndex == -1)
                    {
                        if (param.PointList[nextIndex].Y < _lPoint.Y)
                            targetPoint.Y = param.PointList[nextIndex].Y;
                        else
                            targetPoint.Y = _lPoint.Y;
                    }
                    else
                    {
                        if (param.PointList[preIndex].Y > _lPoint.Y)
                            targetPoint.Y = param.PointList[preIndex].Y;
                        else
                            targetPoint.Y = _lPoint.Y;
                    }
                    // A point already at exactly this X is removed first, so the insertion
                    // replaces it instead of duplicating its X.
                    var selectedPoint = param.PointList.Find(x => x.X == _lPoint.X);
                    if (Math.Abs(selectedPoint.X - _lPoint.X) < 1)
                    {
                        param.PointList.Remove(selectedPoint);
                    }
                    param.PointList.Add(targetPoint);
                    param.PointList.Sort((x, y) => x.X.CompareTo(y.X));
                }
                // The value is random; FitCarveCtrl redraws on any change of its UpdateRandom and
                // never reads the value itself.
                Random r = new Random();
                param.UpdateChartRandom = r.NextDouble();
            }
        }

        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            if (!EnableModify)
                return;
            var param = FitParam.GetObjects();
            param.SelectedPoint.X = -1;
            foreach (var point in param.PointList)
            {
                // The selection tolerance is 2 units in X but 20 in Y, because the vertical scale
                // spans 1000 units against 100 horizontally.
                if (Math.Abs(_lPoint.X - point.X) < 2 && Math.Abs(_lPoint.Y - point.Y) < 20)
                {
                    param.SelectedPoint.X = point.X;
                    param.SelectedPoint.Y = point.Y;
                    PrePoint = point;
                    IsDragPoint = true;
                    break;
                }
            }
            var r = new Random();
            param.UpdateChartRandom = r.NextDouble();
        }

        protected override void OnMouseLeftButtonUp(MouseButtonEventArgs e)
        {
            if (!EnableModify)
                return;
            IsDragPoint = false;
        }

        protected override void OnMouseLeave(MouseEventArgs e)
        {
            IsDragPoint = false;
            // Marking the pointer as outside before invalidating makes the next render hide the
            // label and set _lPoint.X to -1.
            OutOfContent = true;
            InvalidateVisual();
            base.OnMouseLeave(e);
        }

        protected override void OnMouseEnter(MouseEventArgs e)
        {
            OutOfContent = false;
            base.OnMouseEnter(e);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            // InvalidateVisual only queues a render, so the drag code below still reads _lPoint
            // from the previous render, one move behind.
            _lBtnPressedPoint = e.GetPosition(this);
            InvalidateVisual();
            base.OnMouseMove(e);
            if (IsDragPoint)
            {
                var param = FitParam.GetObjects();
                Point point;
                if (param.SelectedPoint.X >= 0)
                    param.SelectedPoint.X = -1;

                point = new Point();
                // Endpoints keep their X: the point at 0 may not rise above the second point's Y,
                // and the point at 100 may not drop below the second-to-last point's Y. Both cases
                // need at least two points in the list.
                if (PrePoint.X == 0)
                {
                    if (_lPoint.Y > param.PointList[1].Y)
                        point = new Point(0, param.PointList[1].Y);
                    else
                        point = new Point(0, _lPoint.Y);
                }
                else if (PrePoint.X == 100)
                {
                    if (_lPoint.Y < param.PointList[param.PointList.Count - 2].Y)
                        point = new Point(100, param.PointList[param.PointList.Count - 2].Y);
                    else
                        point = new Point(100, _lPoint.Y);
                }
                else
                {
                    point.X = _lPoint.X;
                    // Neighbours are looked up in a copy that lacks the dragged point, so its own
                    // old position does not bound it.
                    var tmp = new System.Collections.Generic.List<Point>(param.PointList.ToArray());
                    if (tmp.Exists(x => x.X == PrePoint.X))
                    {
                        var p = tmp.Find(x => x.X == PrePoint.X);
                        tmp.Remove(p);
                    }

                    var positions = FitParam.GetNearIndex(tmp, _lPoint.X);
                    int i = positions[0], j = positions[1];
                    if (i != -1 && j != -1)
                    {
                        if (tmp[i].Y > _lPoint.Y)
                            point.Y = tmp[i].Y;
                        else if (tmp[j].Y < _lPoint.Y)
                            point.Y = tmp[j].Y;
                        else
                            point.Y = _lPoint.Y;
                    }
                    else if (i == -1)
                    {
                        if (tmp[j].Y < _lPoint.Y)
                            point.Y = tmp[j].Y;
                        else
                            point.Y = _lPoint.Y;
                    }
                    else
                    {
                        if (tmp[i].Y > _lPoint.Y)
                            point.Y = tmp[i].Y;
                        else
                            point.Y = _lPoint.Y;
                    }
                }

                // Any point already at the new X is dropped, so dragging onto another point's X
                // takes its place. The old position is then removed, and the moved point is added
                // and the list re-sorted.
                if (param.PointList.Exists(x => x.X == point.X))
                {
                    var p = param.PointList.Find(x => x.X == point.X);
                    param.PointList.Remove(p);
                }
                if (param.PointList.Exists(x => x.X == PrePoint.X))
                {
                    var p = param.PointList.Find(x => x.X == PrePoint.X);
                    param.PointList.Remove(p);
                }

                param.PointList.Add(point);
                param.PointList.Sort((x, y) => x.X.CompareTo(y.X));
                // PrePoint follows the point, so the next move removes this new position.
                PrePoint = point;
                var r = new Random();
                param.UpdateChartRandom = r.NextDouble();
            }
        }
    }
}
