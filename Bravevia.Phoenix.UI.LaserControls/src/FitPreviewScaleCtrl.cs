/*
 * Draws a plain ruler with no numbers. It has an axis line with an arrowhead at its far end, the
 * unit name beside the arrow, and ticks at 20 equal steps, with every fifth tick longer. The
 * control runs horizontally when it is wider than tall, and vertically otherwise. ExtendPoint
 * carries positions along and across the axis and converts them to control points. In vertical
 * mode the control sets its own Width during rendering so that the unit text fits.
 */
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using WaterJetControls;

namespace Bravevia.Phoenix.UI.LaserControls
{
// ReSharper disable InconsistentNaming
    public class FitPreviewScaleCtrl : Control
    {
        #region field
        
        /// <summary>
        /// The typeface is chosen by family name and is used for the unit text at 12 units.
        /// </summary>
        private readonly Typeface typeface = new Typeface("新宋体");
        private readonly double fontSize = 12;


        #endregion

        #region dependencyproperty
        
        /// <summary>
        /// An optional brush for every line and the text. Black is used when it is null.
        /// </summary>
        private static readonly DependencyProperty ColorProperty
            = DependencyProperty.Register("Color"
                , typeof(SolidColorBrush)
                , typeof(FitPreviewScaleCtrl));

        public double MinValue { get; set; }

        public double MaxValue { get; set; }

        public string ScaleUnitName { get; set; }

        public double ScaleMarkLen { get; set; }

        public SolidColorBrush Color
        {
            get { return (SolidColorBrush)GetValue(ColorProperty); }
            set { SetValue(ColorProperty, value); }
        }
        #endregion
        protected override void OnRender(DrawingContext drawingContext)
        {
            double controlWidth = 0;
            var pen =  Color==null ? new Pen(Brushes.Black, 1)
                                                  : new Pen(Color, 1);
            double renderWidth = RenderSize.Width;
            double renderHeight = RenderSize.Height;
            double sideLength = renderWidth;
            Point originalPoint = new Point(0, 0);
            bool isVertical = false;
            // A square control counts as vertical, and the full height then becomes the axis
            // length.
            if (renderHeight >= renderWidth)
            {
                sideLength = renderHeight;
                originalPoint = new Point(renderWidth, renderHeight);
                isVertical = true;
            }
            // The spacing between ticks, with integer division. It leaves 10 units for the arrow.
            // Example: a side of 210 gives 200 / 20 = 10, so the ticks sit at 0, 10, …, 200. A
            // side of 215 also gives 10.
            int gridWidth = ((int) (sideLength - 10)) / 20;
            ExtendPoint axisStart = new ExtendPoint(0, 0, isVertical, originalPoint);
            ExtendPoint axisEnd = new ExtendPoint(sideLength, 0, isVertical, originalPoint);
            drawingContext.DrawLine(pen, axisStart.ToPoint(), axisEnd.ToPoint());
            // Starts at the axis end and draws two short strokes back from the tip, 4 units along
            // and 4 units to either side, to form the arrowhead.
            ExtendPoint unitPos = new ExtendPoint(axisEnd);
            unitPos.X -= 4;
            unitPos.Y -= 4;
            drawingContext.DrawLine(pen, axisEnd.ToPoint(), unitPos.ToPoint());
            unitPos.Y += 8;
            drawingContext.DrawLine(pen, axisEnd.ToPoint(), unitPos.ToPoint());
            var unitText = new FormattedText(ScaleUnitName ?? string.Empty, CultureInfo.CurrentCulture, FlowDirection.LeftToRight, typeface,
                                        fontSize, pen.Brush);
            // The unit text goes beside the arrow. Vertically, the width it needs, plus 5, becomes
            // the control's width. Horizontally, its right edge sits 2 units before the
            // arrowhead's base.
            if (isVertical)
            {
                unitPos.X  += 2;
                unitPos.Y -= 12;
                controlWidth = unitText.Width + 5;
            }
            else
            {
                unitPos.Y -= 28;
                unitPos.X = unitPos.X - unitText.Width-2;
            }
            drawingContext.DrawText(unitText, unitPos.ToPoint());
            ExtendPoint tickEnd = new ExtendPoint(axisStart);
            ExtendPoint tickStart = new ExtendPoint(axisStart);
            tickEnd.Y = tickEnd.Y - ScaleMarkLen;
            // Step 0 draws no tick because it lies at the axis start. Every fifth step gets an
            // 8-unit tick and the others get 4 units. tickHead is already a control Point, so
            // these offsets go up in horizontal mode and right in vertical mode.
            for (int i = 0; i <= 20; i++)
            {
                tickEnd.X = tickStart.X;
                Point tickFoot = tickStart.ToPoint();
                var tickHead = tickFoot;
                if (i != 0)
                {
                    if (!isVertical)
                    {
                        if (i%5==0)
                        {
                            tickHead.Y = tickHead.Y -8;
                        }
                        else
                        {
                            tickHead.Y = tickHead.Y - 4;
                        }
                    }
                    else if (i % 5 == 0)
                    {
                        tickHead.X = tickHead.X + 8;
                    }
                    else
                    {
                        tickHead.X = tickHead.X + 4;
                    }
                    drawingContext.DrawLine(pen, tickHead, tickFoot);
                }
                tickStart.X = tickStart.X + gridWidth;
            }
            // Setting Width inside OnRender invalidates the layout, so WPF measures and renders
            // the control again.
            if (isVertical) Width = controlWidth;
            base.OnRender(drawingContext);
        }
    }
// ReSharper restore InconsistentNaming
}
