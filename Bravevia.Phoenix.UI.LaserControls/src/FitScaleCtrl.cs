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
        /// <summary>
        /// Draws one axis from 0 to 100 in 20 steps, with a label every 10; when the control is at
        /// least as tall as wide it is drawn vertically.
        /// </summary>
        protected override void OnRender(DrawingContext drawingContext)
        {
            double vnewWidth = 0;
            var pn =  Color==null ? new Pen(Brushes.Black, 1)
                                                  : new Pen(Color, 1);
            var pn1 = DashedColor == null ? new Pen(Brushes.LightGray, 1)
                                                  : new Pen(DashedColor, 1);
            pn1.DashStyle = new DashStyle(new List<double>() {2, 4}, 1);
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
            // Step size in pixels, with 20 pixels held back for the arrow and unit, e.g. a length
            // of 420 gives (420 - 20) / 20 = 20.
            int vlen = ((int) (xymin - 20)) / 20;
            // ExtendPoint maps axis coordinates onto the control, using yP and the vertical flag
            // when the axis runs upright.
            ExtendPoint yX0 = new ExtendPoint(0, 0, ifVer, yP);
            ExtendPoint xMax = new ExtendPoint(xymin, 0, ifVer, yP);
            drawingContext.DrawLine(pn, yX0.ToPoint(), xMax.ToPoint());
            // Two short strokes from the axis end form the arrowhead, 4 pixels back and 4 to each
            // side.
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
                // Vertically the unit text is moved clear of the arrow, and the width it needs
                // starts the control width count.
                vexll.X += vsf.Width/2+8;
                vexll.Y += vsf.Width + 2;
                vnewWidth = vsf.Width + 5;
            }
            else
            {
                vexll.Y += 8;
                vexll.X =vexll.X - vsf.Width+4 ;
            }
            drawingContext.DrawText(vsf, vexll.ToPoint());
            ExtendPoint vpi = new ExtendPoint(yX0);
            ExtendPoint vpiStart = new ExtendPoint(yX0);
            vpi.Y = vpi.Y - ScaleMarkLen;
            for (int i = 0; i <= 20; i++)
            {
                vpi.X = vpiStart.X;
                if (i % 2 == 0)
                {
                    int varg = i*5;
                    var vtmpstr = new FormattedText(varg.ToString(), CultureInfo.CurrentCulture, FlowDirection.LeftToRight,
                                                    typeface, fontSize, pn.Brush);
                    var vload = vpiStart.ToPoint();
                    // Labels are centred on their tick; vertical labels move another half width
                    // and half height to sit beside the axis.
                    vload.X -= vtmpstr.Width/2;
                    if (ifVer)
                    {
                        int vwidth = (int)(vtmpstr.Width +2);
                        // Tracks the widest label so the control can take that width once drawing
                        // is done.
                        if (vwidth>vnewWidth) vnewWidth = vwidth;
                        vload.X -= vtmpstr.Width / 2;
                        vload.Y -= vtmpstr.Height / 2;
                    }
                    else if (i == 0)
                    {
                        vload.X -= vtmpstr.Width/4;
                    }
                    // The 0 label is left out on a vertical axis, where it would overlap the other
                    // axis.
                    if (!(i==0&ifVer)) drawingContext.DrawText(vtmpstr, vload);
                }
                var vv1 = vpiStart.ToPoint();
                var vv2 = vpi.ToPoint();


                // No dashed line at 0, which lies on the axis itself.
                if (i != 0) drawingContext.DrawLine(pn1, vv2, vv1);
                vpiStart.X = vpiStart.X + vlen;
            }
            // Setting Width while rendering causes a new layout pass when the width changes.
            if (ifVer) Width = vnewWidth;
            base.OnRender(drawingContext);
        }
}
// ReSharper restore InconsistentNaming
}
