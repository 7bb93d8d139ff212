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
        
        private readonly Typeface typeface = new Typeface("新宋体");
        private readonly double fontSize = 12;


        #endregion

        #region dependencyproperty
        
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
        /// <summary>
        /// Draws a plain ruler: an arrowed axis, the unit name and 20 ticks, every fifth tick
        /// longer, with no numbers.
        /// </summary>
        protected override void OnRender(DrawingContext drawingContext)
        {
            double vnewWidth = 0;
            var pn =  Color==null ? new Pen(Brushes.Black, 1)
                                                  : new Pen(Color, 1);
            double xm = RenderSize.Width;
            double ym = RenderSize.Height;
            double xymin = xm;
            Point yP = new Point(0, 0);
            bool ifVer = false;
            if (ym >= xm)
            {
                xymin = ym;
                yP = new Point(xm, ym);
                ifVer = true;
            }
            // Only 10 pixels are held back here, e.g. a length of 210 gives a step of 10.
            int vlen = ((int) (xymin - 10)) / 20;
            ExtendPoint yX0 = new ExtendPoint(0, 0, ifVer, yP);
            ExtendPoint xMax = new ExtendPoint(xymin, 0, ifVer, yP);
            drawingContext.DrawLine(pn, yX0.ToPoint(), xMax.ToPoint());
            ExtendPoint vexll = new ExtendPoint(xMax);
            vexll.X -= 4;
            vexll.Y -= 4;
            drawingContext.DrawLine(pn, xMax.ToPoint(), vexll.ToPoint());
            vexll.Y += 8;
            drawingContext.DrawLine(pn, xMax.ToPoint(), vexll.ToPoint());
            var vsf = new FormattedText(ScaleUnitName ?? string.Empty, CultureInfo.CurrentCulture, FlowDirection.LeftToRight, typeface,
                                        fontSize, pn.Brush);
            if (ifVer)
            {
                vexll.X  += 2;
                vexll.Y -= 12;
                vnewWidth = vsf.Width + 5;
            }
            else
            {
                // Horizontally the unit name sits above and to the left of the arrow so the ticks
                // do not cover it.
                vexll.Y -= 28;
                vexll.X = vexll.X - vsf.Width-2;
            }
            drawingContext.DrawText(vsf, vexll.ToPoint());
            ExtendPoint vpi = new ExtendPoint(yX0);
            ExtendPoint vpiStart = new ExtendPoint(yX0);
            vpi.Y = vpi.Y - ScaleMarkLen;
            for (int i = 0; i <= 20; i++)
            {
                vpi.X = vpiStart.X;
                Point vv1 = vpiStart.ToPoint();
                var vp = vv1;
                if (i != 0)
                {
                    if (!ifVer)
                    {
                        // Ticks at 5, 10, 15 and 20 are 8 pixels long and the rest 4; horizontal
                        // ticks rise, vertical ones go right.
                        if (i%5==0)
                        {
                            vp.Y = vp.Y -8;
                        }
                        else
                        {
                            vp.Y = vp.Y - 4;
                        }
                    }
                    else if (i % 5 == 0)
                    {
                        vp.X = vp.X + 8;
                    }
                    else
                    {
                        vp.X = vp.X + 4;
                    }
                    drawingContext.DrawLine(pn, vp, vv1);
                }
                vpiStart.X = vpiStart.X + vlen;
            }
            // Vertically the width is set from the unit name alone, as no numbers are drawn.
            if (ifVer) Width = vnewWidth;
            base.OnRender(drawingContext);
        }
    }
// ReSharper restore InconsistentNaming
}
