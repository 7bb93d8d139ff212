/*
 * Draws a labelled ruler. It has an axis line with an arrowhead at its end, the unit name near the
 * arrow, and 20 equal steps. Each step after the first gets a dashed grid line of length
 * ScaleMarkLen, and every second step gets a number from 0 to 100. The control is horizontal when
 * it is wider than tall, and vertical otherwise, with ExtendPoint mapping along-axis and
 * across-axis positions to control points. In vertical mode it resizes its own Width to fit the
 * widest text.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using WaterJetControls;

namespace Bravevia.Phoenix.UI.LaserControls
{
// ReSharper disable InconsistentNaming
    public class FitScaleCtrl:Control
    {
        #region field
        
        /// <summary>
        /// The typeface is chosen by family name and is shared by the unit text and the labels at
        /// 13 units.
        /// </summary>
        private readonly Typeface typeface = new Typeface("新宋体");
        private readonly double fontSize = 13;


        #endregion

        #region dependencyproperty

        private static readonly DependencyProperty ColorProperty
            = DependencyProperty.Register("Color"
                , typeof(SolidColorBrush)
                , typeof(FitScaleCtrl));

        public double MinValue { get; set; }

        public double MaxValue { get; set; }

        public SolidColorBrush Color
        {
            get { return (SolidColorBrush)GetValue(ColorProperty); }
            set { SetValue(ColorProperty, value); }
        }

        /// <summary>
        /// An optional brush for the dashed grid lines. Light gray is used when it is null.
        /// </summary>
        private static readonly DependencyProperty DashedColorProperty
            = DependencyProperty.Register("DashedColor"
                , typeof (SolidColorBrush)
                , typeof (FitScaleCtrl));

        public double ScaleMarkLen { get; set; }

        public string ScaleUnitName { get; set; }

        public SolidColorBrush DashedColor
        {
            get { return (SolidColorBrush)GetValue(DashedColorProperty); }
            set { SetValue(DashedColorProperty, value); }
        }
        #endregion
        protected override void OnRender(DrawingContext drawingContext)
        {
            double controlWidth = 0;
            var pen =  Color==null ? new Pen(Brushes.Black, 1)
                                                  : new Pen(Color, 1);
            var dashedPen = DashedColor == null ? new Pen(Brushes.LightGray, 1)
                                                  : new Pen(DashedColor, 1);
            // WPF measures dashes in multiples of pen thickness. With thickness 1 this gives
            // 2-unit dashes and 4-unit gaps, with an offset of 1.
            dashedPen.DashStyle = new DashStyle(new List<double>() {2, 4}, 1);
            double renderWidth = RenderSize.Width;
            double renderHeight = RenderSize.Height;
            double sideLength = renderWidth;
            Point originalPoint = new Point(0, 0);
            bool isVertical = false;
            if (renderHeight >= renderWidth)
            {
                sideLength = renderHeight;
                originalPoint = new Point(renderWidth, renderHeight);
                isVertical = true;
            }
            // Leaves 20 units for the arrow and unit text. Example: a side of 420 gives 400 / 20 =
            // 20 units per step.
            int gridWidth = ((int) (sideLength - 20)) / 20;
            // ExtendPoint maps axis coordinates onto the control, using originalPoint and the vertical flag
            // when the axis runs upright.
            ExtendPoint axisStart = new ExtendPoint(0, 0, isVertical, originalPoint);
            ExtendPoint axisEnd = new ExtendPoint(sideLength, 0, isVertical, originalPoint);
            drawingContext.DrawLine(pen, axisStart.ToPoint(), axisEnd.ToPoint());
            ExtendPoint unitPos = new ExtendPoint(axisEnd);
            unitPos.X -= 4;
            unitPos.Y -= 4;
            drawingContext.DrawLine(pen, axisEnd.ToPoint(), unitPos.ToPoint());
            unitPos.Y += 8;
            drawingContext.DrawLine(pen, axisEnd.ToPoint(), unitPos.ToPoint());
            var unitText = new FormattedText(ScaleUnitName ?? string.Empty, CultureInfo.CurrentCulture, FlowDirection.LeftToRight, typeface,
                                        fontSize, pen.Brush);
            // Vertically, the text is placed beside and below the arrow, and its width plus 5
            // starts the running control width. Horizontally, it sits 8 units past the arrow's
            // side stroke and ends 4 units past the tip.
            if (isVertical)
            {
                unitPos.X += unitText.Width/2+8;
                unitPos.Y += unitText.Width + 2;
                controlWidth = unitText.Width + 5;
            }
            else
            {
                unitPos.Y += 8;
                unitPos.X =unitPos.X - unitText.Width+4 ;
            }
            drawingContext.DrawText(unitText, unitPos.ToPoint());
            ExtendPoint tickEnd = new ExtendPoint(axisStart);
            ExtendPoint tickStart = new ExtendPoint(axisStart);
            // The grid line runs from tickEnd to tickStart, so ScaleMarkLen sets its length across
            // the axis. A value of 0 draws zero-length lines.
            tickEnd.Y = tickEnd.Y - ScaleMarkLen;
            for (int i = 0; i <= 20; i++)
            {
                tickEnd.X = tickStart.X;
                if (i % 2 == 0)
                {
                    // Labels depend only on the step, giving 0, 10, …, 100 on even steps, whatever
                    // MinValue and MaxValue hold.
                    int labelValue = i*5;
                    var label = new FormattedText(labelValue.ToString(), CultureInfo.CurrentCulture, FlowDirection.LeftToRight,
                                                    typeface, fontSize, pen.Brush);
                    var labelPos = tickStart.ToPoint();
                    // Horizontally, labels are centred on their tick, and the 0 label shifts a
                    // further quarter of its width.
                    labelPos.X -= label.Width/2;
                    if (isVertical)
                    {
                        // The control width grows to the widest label plus 2. The label is moved a
                        // further half width so that its right edge sits at the tick, and it is
                        // centred vertically.
                        int labelWidth = (int)(label.Width +2);
                        if (labelWidth>controlWidth) controlWidth = labelWidth;
                        labelPos.X -= label.Width / 2;
                        labelPos.Y -= label.Height / 2;
                    }
                    else if (i == 0)
                    {
                        labelPos.X -= label.Width/4;
                    }
                    // In vertical mode the 0 label at the origin is not drawn. The single &
                    // evaluates both sides, with the same result as &&.
                    if (!(i==0&isVertical)) drawingContext.DrawText(label, labelPos);
                }
                var tickFoot = tickStart.ToPoint();
                var tickHead = tickEnd.ToPoint();


                // Step 0 gets no grid line because the axis start is there.
                if (i != 0) drawingContext.DrawLine(dashedPen, tickHead, tickFoot);
                tickStart.X = tickStart.X + gridWidth;
            }
            // Setting Width inside OnRender triggers another layout pass, which lets the control
            // widen to fit the labels.
            if (isVertical) Width = controlWidth;
            base.OnRender(drawingContext);
        }
}
// ReSharper restore InconsistentNaming
}
