/*
 * Draws an interactive overlay for a curve view and reads back data coordinates. While the left
 * button is held it draws lines from the left and bottom edges to the pointer, labelled with the
 * value found by inverting the mapping CarveCtrl uses. Its top-left corner shows an Auto label and
 * a pause symbol. A left double-click toggles WhetherUpdate, which sets the WhetherPause flag of
 * the CurveParamManager object for CurveParamName to its opposite. The scale, minimum and
 * AutoFixScale properties redraw on change, and the mouse handlers invalidate the control
 * themselves.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace Bravevia.Phoenix.UI.LaserControls
{
    public class OsclscpOperateCtrl : Control
    {
        #region Fields

        private readonly Typeface _typeface = new Typeface("新宋体");
        private readonly double _fontSize = 11.0;

        private static readonly DependencyProperty HorizontalMinValueProperty = DependencyProperty.Register("HorizontalMinValue", typeof(double), typeof(OsclscpOperateCtrl), new PropertyMetadata(0.0, PropertyChanged));

        private static readonly DependencyProperty HorizontalScaleUnitValueProperty = DependencyProperty.Register("HorizontalScaleUnitValue", typeof(double), typeof(OsclscpOperateCtrl), new PropertyMetadata(9999999.0, PropertyChanged));

        private static readonly DependencyProperty VerticalMinValueProperty = DependencyProperty.Register("VerticalMinValue", typeof(double), typeof(OsclscpOperateCtrl), new PropertyMetadata(0.0, PropertyChanged));

        private static readonly DependencyProperty VerticalScaleUnitValueProperty = DependencyProperty.Register("VerticalScaleUnitValue", typeof(double), typeof(OsclscpOperateCtrl), new PropertyMetadata(9999999.0, PropertyChanged));

        private static readonly DependencyProperty AutoFixScaleProperty = DependencyProperty.Register("AutoFixScale", typeof(bool), typeof(OsclscpOperateCtrl), new PropertyMetadata(false, PropertyChanged));

        private static readonly DependencyProperty ColorProperty = DependencyProperty.Register("Color", typeof(SolidColorBrush), typeof(OsclscpOperateCtrl));  //提示文本的颜色

        private static readonly DependencyProperty AutoColorProperty = DependencyProperty.Register("AutoColor", typeof(SolidColorBrush), typeof(OsclscpOperateCtrl)); //自动提示文本的颜色

        private static readonly DependencyProperty CurveParamNameProperty = DependencyProperty.Register("CurveParamName", typeof(string), typeof(OsclscpOperateCtrl));  // 绑定CurveGetter 唯一标识要调试的参数

        private static readonly DependencyProperty IsCanRealtimeProperty = DependencyProperty.Register("IsCanRealtime", typeof(bool), typeof(OsclscpOperateCtrl), new PropertyMetadata(true));  //是否可实时

        /// <summary>
        /// (-1, -1) means no button is held; OnRender compares X with -1 using a 1e-8 tolerance to
        /// decide whether to draw the crosshair.
        /// </summary>
        private Point _lBtnPressedPoint = new Point(-1, -1);

        /// <summary>
        /// Backing field for WhetherUpdate; false makes OnRender draw the pause symbol.
        /// </summary>
        private bool whetherUpdate = true; //是否接收波形数据渲染

        #endregion Fields

        #region Properties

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

        public bool AutoFixScale
        {
            get { return (bool)GetValue(AutoFixScaleProperty); }
            set { SetValue(AutoFixScaleProperty, value); }
        }

        public SolidColorBrush Color
        {
            get { return (SolidColorBrush)GetValue(ColorProperty); }
            set { SetValue(ColorProperty, value); }
        }

        public SolidColorBrush AutoColor
        {
            get { return (SolidColorBrush)GetValue(AutoColorProperty); }
            set { SetValue(AutoColorProperty, value); }
        }

        public string CurveParamName
        {
            get { return (string)GetValue(CurveParamNameProperty); }
            set { SetValue(CurveParamNameProperty, value); }
        }

        /// <summary>
        /// 设置是否接受波形数据
        /// </summary>
        public bool WhetherUpdate
        {
            get
            {
                return whetherUpdate;
            }
            set
            {
                // Without a CurveParamName only the local flag changes, so the pause symbol can
                // show while no manager object is told to pause.
                if (!String.IsNullOrEmpty(CurveParamName))
                {
                    CurveParamManager.GetObjects(CurveParamName, "").WhetherPause = !value;
                }
                whetherUpdate = value;
            }
        }

        /// <summary>
        /// 是否可实时
        /// </summary>
        public bool IsCanRealtime
        {
            get { return (bool)GetValue(IsCanRealtimeProperty); }
            set { SetValue(IsCanRealtimeProperty, value); }
        }

        #endregion Properties

        #region Public Methods

        /// <summary>
        /// Invalidates directly, without the dispatcher, because a dependency property change
        /// already runs on the control's own thread.
        /// </summary>
        private static void PropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var carveCtrl = d as OsclscpOperateCtrl;
            if (carveCtrl != null)
            {
                carveCtrl.InvalidateVisual();
            }
        }

        protected override void OnRender(DrawingContext drawingContext)
        {
            if (Background == null)
            {
                Background = Brushes.Transparent;
            }
            drawingContext.DrawRectangle(Background, null, new Rect(RenderSize));

            var brush = Color == null ? Brushes.Black : Color;
            var autoBrush = AutoColor == null ? Brushes.Blue : AutoColor;

            if (Math.Abs(_lBtnPressedPoint.X + 1) > 1e-8)
            {
                var renderSize = RenderSize;
                // The two lines run from the left edge and from the bottom edge to the pressed
                // point, forming a corner rather than a full crosshair.
                drawingContext.DrawLine(new Pen(brush, 1.0), new Point(0, _lBtnPressedPoint.Y), _lBtnPressedPoint);
                drawingContext.DrawLine(new Pen(brush, 1.0), new Point(_lBtnPressedPoint.X, renderSize.Height), _lBtnPressedPoint);

                // This inverts CarveCtrl's mapping: with height 200, HorizontalMinValue 100,
                // HorizontalScaleUnitValue 2, VerticalMinValue 0 and VerticalScaleUnitValue 1, a
                // press at (40, 144) gives 40 / 4 * 2 + 100 = 120 and (200 - 144) / 5.6 * 1 = 10,
                // the point CarveCtrl draws there. Changing 4 or 5.6 in only one control makes the
                // readout disagree with the curve.
                var width = _lBtnPressedPoint.X / 4.0;  //因为绘制的x轴是short类型
                var height = (renderSize.Height - _lBtnPressedPoint.Y) / 5.6;  //因为y轴的默认最大值在程序窗口限为5.6，所以这里固定
                var xValue = width * HorizontalScaleUnitValue + HorizontalMinValue;
                var yValue = height * VerticalScaleUnitValue + VerticalMinValue;

                // The label's top-left corner sits at the pressed point, and it prints three
                // decimals in the current culture's number format.
                drawingContext.DrawText(new FormattedText(string.Format("({0:F3},{1:F3})", xValue, yValue), System.Globalization.CultureInfo.CurrentCulture, FlowDirection.LeftToRight, _typeface, _fontSize, brush), _lBtnPressedPoint);
            }

            //Auto and Pause notify
            if (IsCanRealtime)
            {
                // Indicators start 5 px from the top-left corner; left moves past each drawn item,
                // so the pause bars sit right of the Auto label when both show.
                double left = 5;
                double top = 5;
                if (AutoFixScale)
                {
                    FormattedText autoFormattedText = new FormattedText("Auto", CultureInfo.CurrentCulture, FlowDirection.LeftToRight, _typeface, _fontSize, autoBrush);
                    drawingContext.DrawText(autoFormattedText, new Point(left, top));
                    left = left + autoFormattedText.Width;
                }
                if (!WhetherUpdate)//暂停
                {
                    //变成两条竖线
                    drawingContext.DrawRectangle(autoBrush, null, new Rect(left, top, 4, 10));
                    // Moving 6 px past a 4 px bar leaves a 2 px gap before the second bar.
                    left = left + 6;
                    drawingContext.DrawRectangle(autoBrush, null, new Rect(left, 5, 4, 10));
                }
            }
        }

        //是否执行按钮
        protected override void OnMouseDoubleClick(MouseButtonEventArgs e)
        {
            // Only a left double-click toggles pausing; for other buttons the base handler is not
            // called either.
            if (e.ChangedButton == MouseButton.Left)
            {
                // Goes through the property, not the field, so the manager object's WhetherPause
                // changes too.
                WhetherUpdate = !WhetherUpdate;
                InvalidateVisual();
                base.OnMouseDoubleClick(e);
            }
        }

        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            // The position is relative to this control, the same space OnRender draws in.
            _lBtnPressedPoint = e.GetPosition(this);
            InvalidateVisual();
            base.OnMouseLeftButtonDown(e);
        }

        protected override void OnMouseLeftButtonUp(MouseButtonEventArgs e)
        {
            // Restoring the sentinel on release hides the crosshair and readout at the next
            // render, so they show only while the button is held.
            _lBtnPressedPoint = new Point(-1, -1);
            InvalidateVisual();
            base.OnMouseLeftButtonUp(e);
        }

        #endregion Public Methods
    }
}
