/*
 * Holds one axis's label pair and the four start/stop commands a jog button uses for positive and
 * negative motion. The commands start as the jog set, and InnerControlViewModel swaps them on mode
 * changes.
 */
using System.Windows.Input;
using Bravevia.Phoenix.Framework;

namespace NcTune
{
    public class JogInfo
    {
        private string positiveTitle;
        /// <summary>
        /// Titles are built on first read from the axis name plus "+" or "-" and then cached, so a
        /// later AxisName change does not alter them.
        /// </summary>
        public string PositiveTitle {
            get {
                if (positiveTitle == null) {
                    positiveTitle = AxisName+"+";
                }
                return positiveTitle;
            }
        }
        private string negativeTitle;
        public string NegativeTitle {
            get {
                if (negativeTitle == null) {
                    negativeTitle = AxisName+"-";
                }
                return negativeTitle;
            }
        }
        private string axisName="";
        public string AxisName {
            get { return axisName; }
            set {
                if (value == axisName) return;
                axisName = value;
            }
        }
        public ICommand PositiveStart { get; set; }
        public ICommand PositiveStop { get; set; }
        public ICommand NegativeStart { get; set; }
        public ICommand NegativeStop { get; set; }

        public JogInfo(Axis axis, JogCommandInfo jogCommandInfo) {
            AxisName = axis.Name;
            PositiveStart = jogCommandInfo.PositiveStart;
            PositiveStop = jogCommandInfo.PositiveStop;
            NegativeStart = jogCommandInfo.NegativeStart;
            NegativeStop = jogCommandInfo.NegativeStop;
        }
    }
}
