/*
 * Draws a scale axis with an arrow, a unit label, 21 dashed grid lines and numeric labels on every
 * second line, laid out in axis-local coordinates that ExtendPoint maps to the control. When the
 * control is at least as tall as it is wide, the axis runs upward from the bottom-right corner and
 * is labelled 0 to 1000. Otherwise it runs right along the top edge and is labelled 0 to 100. In
 * the upright layout the control sets its own Width to fit its widest label.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Bravevia.Phoenix.Framework;

namespace WaterJetControls
{
    /// <summary>
    /// 可缩放的坐标轴
    /// </summary>
    public class FitScaleCtrl : Control
    {
        public double MinValue { get; set; }
        public double MaxValue { get; set; }
        public double ScaleMarkLen { get; set; }
        public string ScaleUnitName { get; set; }

        private static readonly DependencyProperty ColorProperty =
            DependencyProperty.Register("Color", typeof(SolidColorBrush), typeof(FitScaleCtrl));
        public SolidColorBrush Color
        {
            get { return (SolidColorBrush)GetValue(ColorProperty); }
            set { SetValue(ColorProperty, value); }
        }

        private static readonly DependencyProperty DashedColorProperty =
            DependencyProperty.Register("DashedColor", typeof(SolidColorBrush), typeof(FitScaleCtrl));
        public SolidColorBrush DashedColor
        {
            get { return (SolidColorBrush)GetValue(DashedColorProperty); }
            set { SetValue(DashedColorProperty, value); }
        }

        private readonly Typeface _typefaceText = new Typeface("Microsoft YaHei");
        private readonly Typeface _typefaceNumber = new Typeface("Consolas");
        private readonly double _fontSize = 13;
        private const double MAXSANDVALUE = 1000;   //砂量最大值
        protected override void OnRender(DrawingContext drawingContext)
        {
            double characterWidth = 0;
            Pen pen = null == Color ? new Pen(Brushes.Black, 1) : new Pen(Color, 1);
            Pen dashedPen = null == DashedColor ? new Pen(Brushes.LightGray, 1) : new Pen(DashedColor, 1);
            dashedPen.DashStyle = new DashStyle(new List<double>() { 2, 4 }, 1);

            // The names are swapped: height holds the render width and width holds the render
            // height.
            var height = RenderSize.Width; //应该y轴的长度
            var width = RenderSize.Height; //应该x轴的长度

            double SideLength = height;
            Point OriginalPoint = new Point(0, 0);
            bool isReverse = width >= height;
            if (isReverse)
            {
                SideLength = width; //应该x轴的长度
                // Origin at the bottom-right corner: with ExtendPoint's reversal, axis X runs up
                // from the bottom and axis Y runs left.
                OriginalPoint = new Point(height, width); //公共坐标原点           
            }

            // Leaves 20 px for the arrow: a 420 px side gives (420 − 20) / 20 = 20 px per grid
            // step. The cast truncates before the integer division.
            int gridWidth = (int)(SideLength - 20) / 20;

            ExtendPoint point1 = new ExtendPoint(0, 0, isReverse, OriginalPoint);
            ExtendPoint point2 = new ExtendPoint(SideLength, 0, isReverse, OriginalPoint);
            drawingContext.DrawLine(pen, point1.ToPoint(), point2.ToPoint());

            // The two arrow strokes run from the tip back 4 units, to axis Y −4 and +4.
            ExtendPoint arrowStart = new ExtendPoint(point2);
            arrowStart.X -= 4;
            arrowStart.Y -= 4;
            drawingContext.DrawLine(pen, point2.ToPoint(), arrowStart.ToPoint());

            arrowStart.Y += 8;
            drawingContext.DrawLine(pen, point2.ToPoint(), arrowStart.ToPoint());

            FormattedText text = new FormattedText(
                ScaleUnitName ?? string.Empty, 
                System.Globalization.CultureInfo.CurrentCulture, 
                FlowDirection.LeftToRight, 
                _typefaceText, 
                _fontSize, 
                pen.Brush
            );

            // Upright, the unit name sits 14 units beyond the arrow tip along the axis. Otherwise
            // it is right-aligned to the tip and 12 units below the axis.
            if (isReverse)
            {
                arrowStart.X += 18;
                characterWidth = 5;
            }
            else
            {
                arrowStart.Y += 8;
                arrowStart.X -= (text.Width - 4);   
            }

            drawingContext.DrawText(text, arrowStart.ToPoint());

            ExtendPoint next = new ExtendPoint(point1);
            ExtendPoint prev = new ExtendPoint(point1);
            // Each grid line runs from the axis ScaleMarkLen units toward negative axis Y.
            next.Y -= ScaleMarkLen;
            Point lastScalePoint;
            for (int i = 0; i <= 20; i++)
            {
                next.X = prev.X;
                if (i % 2 == 0)
                {
                    // Labels every second line with 0, 10, … 100 across or 0, 100, … 1000 upright,
                    // matching the curve's scales.
                    double val = i * (isReverse ? 50 : 5);
                    FormattedText text2 = new FormattedText(
                        val.ToString(),
                        System.Globalization.CultureInfo.CurrentCulture,
                        FlowDirection.LeftToRight,
                        _typefaceNumber,
                        _fontSize,
                        pen.Brush
                    ); 
                    Point location = prev.ToPoint();
                    location.X -= text2.Width / 2;
                    if (isReverse)
                    {
                        // characterWidth keeps the widest upright label plus 2 px, starting from
                        // 5, and becomes the control's Width after the loop.
                        int length = (int)(text2.Width + 2); 
                        if (length > characterWidth) characterWidth = length;
                        // The second half-width shift places the label wholly left of the axis,
                        // and the vertical shift centres it on its tick.
                        location.X -= text2.Width / 2;
                        location.Y -= text2.Height / 2;
                    }
                    else
                    {
                        if (i == 0)
                        {
                            location.X -= text2.Width / 4; //第一位是0, 宽度小一些  
                        }
                    }
                    
                    if (i != 0 || !isReverse) 
                        drawingContext.DrawText(text2, location);
                }

                lastScalePoint = prev.ToPoint();
                Point newScalePoint = next.ToPoint();
                if (i != 0) 
                    drawingContext.DrawLine(dashedPen, newScalePoint, lastScalePoint);
                prev.X += gridWidth;
            }

            // Setting Width during render starts a new layout pass whenever the value changes.
            if (isReverse) Width = characterWidth;
            base.OnRender(drawingContext);
        }

    }
}
