/*
 * Computes a work-coordinate origin by centering on a channel. Two-point centering averages two
 * recorded positions on one axis; three-point centering finds the centre of the circle through
 * three recorded XY points. The result, less the existing offset and the tool offset, is written
 * to the channel's WorkCoor.Current.OffsetEx keys through PhoenixDelegate, followed by a Save
 * request. A spindle toggle switches the spindle to a centering speed and back through
 * SpindleAdapter, which reads and writes the channel's Spindle keys. Points start at the 999999
 * marker, which PointDataConverter shows as NA. A first point must be recorded before the matching
 * centering command will compute.
 */
using System;
using System.Collections.Generic;
using System.Text;
using GalaSoft.MvvmLight;
using Bravevia.Phoenix.Framework;
using System.Windows.Data;
using Bravevia.Phoenix.LogService;
using System.Windows.Input;
using GalaSoft.MvvmLight.Command;
using NcTune.Delegate;

namespace NcTune.Center
{
    public class InnerCenterViewModel : ViewModelBase
    {
        /// <summary>
        /// The constructor looks up workCoor and tools by name on the channel; spindle wraps the
        /// channel's Spindle keys.
        /// </summary>
        Channel channel;
        WorkCoor workCoor;
        Tools tools;
        SpindleAdapter spindle;
        
        /// <summary>
        /// 999999 means "not recorded". TwoPointCenterCommand and ThreePointCircleCommand test for
        /// it before computing, and PointDataConverter renders it as NA. Assigning 999999 to a
        /// point property makes that point count as unrecorded again.
        /// </summary>
        double twoPointX1 = 999999d;
        double twoPointX2 = 999999d;
        double twoPointY1 = 999999d;
        double twoPointY2 = 999999d;
        
        /// <summary>
        /// Three-point data as P1=(X1,Y1), P2=(X2,Y2) and P3=(X3,Y3). P1 and P2 come from
        /// ThreePointRecordCommand; P3 is captured by ThreePointCircleCommand itself.
        /// </summary>
        double threePointX1 = 999999d;
        double threePointX2 = 999999d;
        double threePointX3 = 999999d;
        double threePointY1 = 999999d;
        double threePointY2 = 999999d;
        double threePointY3 = 999999d;
        /// <summary>
        /// Set to 0 by TwoPointCenterSubMenuItem and to 1 by ThreePointCenterSubMenuItem.
        /// </summary>
        int selectedIndex;


        /// <summary>
        /// Each command is built on the first getter call and cached, so every binding receives the
        /// same instance.
        /// </summary>
        ICommand twoPointRecordCommand;
        ICommand twoPointCenterCommand;
        ICommand threePointRecordCommand;
        ICommand threePointCircleCommand;
        
        ICommand startCenterCommand;

        /// <summary>
        /// With a null channel this logs a warning and returns, leaving all channel-derived fields
        /// null. Otherwise the two handlers turn WorkCoorTypeChanged and StateChanged into property
        /// notifications, so bindings refresh when the channel changes these values itself.
        /// </summary>
        public InnerCenterViewModel(Channel channel)
        {
            if (channel == null)
            {
                Log.Warning("当前通道为空");
                return;
            }
            this.channel = channel;
            workCoor = channel["WorkCoor"] as WorkCoor;
            tools = channel["Tools"] as Tools;
            workCoor.WorkCoorTypeChanged += (sender, args) =>
            {
                RaisePropertyChanged(() => this.WorkCoorType);
            };
            channel.StateChanged += (sender, args) =>
            {
                RaisePropertyChanged(() => this.State);
            };

            spindle = new SpindleAdapter(channel);
        }

        public ChannelState State
        {
            get { return channel.State; }
        }

        #region 工件坐标系
        /// <summary>
        /// The equality check skips both the write to workCoor and the notification when the same
        /// type is assigned again.
        /// </summary>
        public string WorkCoorType
        {
            get { return workCoor.WorkCoorType; }
            set
            {
                if (workCoor.WorkCoorType == value)
                    return;

                workCoor.WorkCoorType = value;
                RaisePropertyChanged(() => this.WorkCoorType);
            }
        }

        /// <summary>
        /// Builds a new list of the Coors keys, in dictionary enumeration order, on every read.
        /// </summary>
        public List<string> WorkCoorTypeList
        {
            get
            {
                List<string> list = new List<string>();
                foreach (KeyValuePair<string, Coor> var in workCoor.Coors)
                {
                    list.Add(var.Key);
                }
                return list;
            }
        }
        #endregion
        #region property
        public int SelectedIndex
        {
            get { return selectedIndex; }
            set
            {
                if (selectedIndex == value)
                    return;
                selectedIndex = value;
                RaisePropertyChanged(() => this.SelectedIndex);
            }
        }
        /// <summary>
        /// As with every point setter here, assigning the stored value again does nothing and
        /// raises no notification. The record commands supply values already rounded to three
        /// decimals.
        /// </summary>
        public double TwoPointX1
        {
            get { return twoPointX1; }
            set
            {
                if (twoPointX1 == value)
                    return;
                twoPointX1 = value;
                RaisePropertyChanged(() => this.TwoPointX1);
            }
        }
        public double TwoPointX2
        {
            get { return twoPointX2; }
            set
            {
                if (twoPointX2 == value)
                    return;
                twoPointX2 = value;
                RaisePropertyChanged(() => this.TwoPointX2);
            }
        }
        public double TwoPointY1
        {
            get { return twoPointY1; }
            set
            {
                if (twoPointY1 == value)
                    return;
                twoPointY1 = value;
                RaisePropertyChanged(() => this.TwoPointY1);
            }
        }
        public double TwoPointY2
        {
            get { return twoPointY2; }
            set
            {
                if (twoPointY2 == value)
                    return;
                twoPointY2 = value;
                RaisePropertyChanged(() => this.TwoPointY2);
            }
        }
        
        
        public double ThreePointX1
        {
            get { return threePointX1; }
            set
            {
                if (threePointX1 == value)
                    return;
                threePointX1 = value;
                RaisePropertyChanged(() => this.ThreePointX1);
            }
        }
        public double ThreePointX2
        {
            get { return threePointX2; }
            set
            {
                if (threePointX2 == value)
                    return;
                threePointX2 = value;
                RaisePropertyChanged(() => this.ThreePointX2);
            }
        }
        public double ThreePointX3
        {
            get { return threePointX3; }
            set
            {
                if (threePointX3 == value)
                    return;
                threePointX3 = value;
                RaisePropertyChanged(() => this.ThreePointX3);
            }
        }
        public double ThreePointY1
        {
            get { return threePointY1; }
            set
            {
                if (threePointY1 == value)
                    return;
                threePointY1 = value;
                RaisePropertyChanged(() => this.ThreePointY1);
            }
        }
        public double ThreePointY2
        {
            get { return threePointY2; }
            set
            {
                if (threePointY2 == value)
                    return;
                threePointY2 = value;
                RaisePropertyChanged(() => this.ThreePointY2);
            }
        }
        public double ThreePointY3
        {
            get { return threePointY3; }
            set
            {
                if (threePointY3 == value)
                    return;
                threePointY3 = value;
                RaisePropertyChanged(() => this.ThreePointY3);
            }
        }
        /// <summary>
        /// Key formed from Phoenix.Prefix_G, the channel name and ".Spindle.CenterS".
        /// </summary>
        public string CenterSpindleS
        {
            get { return string.Format("{0}{1}.Spindle.CenterS",
                                            Phoenix.Prefix_G, channel.Name); }
        }
        /// <summary>
        /// True only when the store reports both IsCenter and On. The flags are read live from
        /// PhoenixDelegate on every get. Assigning a value stores nothing and only re-raises the
        /// notification, so bindings re-read the flags.
        /// </summary>
        public bool IsStartCenter
        {
            get 
            {
                if (spindle == null)
                    return false;
                return spindle.IsCenter && spindle.On; 
            }
            set
            {
                RaisePropertyChanged(() => this.IsStartCenter);
            } 
        }
        #endregion

        #region command
        /// <summary>
        /// The command parameter is the axis index: 0 records X1 from Axes[0], 1 records Y1 from
        /// Axes[1], and any other integer records nothing. Positions are rounded to three decimals,
        /// so 12.34567 becomes 12.346.
        /// </summary>
        public ICommand TwoPointRecordCommand
        {
            get
            {
                return twoPointRecordCommand ??
                    (twoPointRecordCommand = new RelayCommand<object>((parameter) =>
                    {
                        // If the mode is not already Jog, Inc or HW, ModeManager.ToManual is
                        // tried, and the command stops silently when it returns false. All five
                        // commands share this gate.
                        if (channel.Mode != "Jog" && channel.Mode != "Inc" && channel.Mode != "HW" &&
                            !Delegate.ModeManager.ToManual(channel))
                            return;

                        int index = 0;
                        // A parameter that does not parse as an integer logs a warning and records
                        // nothing.
                        if (!int.TryParse(parameter.ToString(), out index))
                        {
                            Log.Warning("两点分中轴索引错误！");
                            return;
                        }
                        if (index == 0)
                            TwoPointX1 = Math.Round(channel.Axes[index].Position, 3);
                        else if (index == 1)
                            TwoPointY1 = Math.Round(channel.Axes[index].Position, 3);

                    }, (parameter) =>
                    {
                        // Commands can execute only while the channel is Ready; the other four
                        // commands use the same test.
                        if (channel.State != ChannelState.Ready)
                            return false;
                        return true;
                    })
                    );
            }
        }

        /// <summary>
        /// Reads the second point on the chosen axis and stores the midpoint of both points as the
        /// axis origin. The first point must already hold a value from TwoPointRecordCommand.
        /// </summary>
        public ICommand TwoPointCenterCommand
        {
            get
            {
                return twoPointCenterCommand ??
                    (twoPointCenterCommand = new RelayCommand<object>((parameter) =>
                    {

                        if (channel.Mode != "Jog" && channel.Mode != "Inc" && channel.Mode != "HW" &&
                            !Delegate.ModeManager.ToManual(channel))
                            return;

                        int index = 0;
                        if (!int.TryParse(parameter.ToString(), out index))
                        {
                            Log.Warning("两点分中轴索引错误！");
                            return;
                        }
                        // An unrecorded first point logs a localized warning that names the axis
                        // and stops before anything is written.
                        if ((index == 0 && TwoPointX1 == 999999d) ||
                            (index == 1 && TwoPointY1 == 999999d))
                        {
                            Log.Warning(string.Format(ICSharpCode.Core.ResourceService.GetString("NcTune.Center.NoAxisRecord"),
                                                                                                channel.Axes[index].Name));
                            return;
                        }
                        double x0 = 999999d;
                        double x1 = 999999d;
                        // Index 0 uses the X pair and index 1 the Y pair. The second point is
                        // stored on the property, so the view shows it too.
                        if (index == 0)
                        {
                            TwoPointX2 = Math.Round(channel.Axes[index].Position, 3);
                            x0 = TwoPointX1;
                            x1 = TwoPointX2;
                        }
                        else
                        {
                            TwoPointY2 = Math.Round(channel.Axes[index].Position, 3);
                            x0 = TwoPointY1;
                            x1 = TwoPointY2;
                        }


                        // Example: X1 = -40 and X2 = 60 give 10. With PublicOffsetEx[0] = 3 and a
                        // tool offset of 1, the value written to OffsetEx[0] is 10 - 3 - 1 = 6.
                        double offset = (x0 + x1) / 2;
                        double oldOffset = workCoor.PublicOffsetEx[index];
                        double toolOffset = tools.Current.Offset[index];
                        // The key names the channel and the axis index, so only the chosen axis's
                        // offset changes.
                        PhoenixDelegate.Set(string.Format(Bravevia.Phoenix.Framework.Phoenix.Prefix_Sharp + "{0}.WorkCoor.Current.OffsetEx[{1}]",channel.Name,index), offset - oldOffset - toolOffset);
                        // Save is requested only after the offset write.
                        PhoenixDelegate.Set(string.Format(Bravevia.Phoenix.Framework.Phoenix.Prefix_Sharp + "{0}.WorkCoor.Current.Save", channel.Name), true);
                    }, (parameter) =>
                    {
                        if (channel.State != ChannelState.Ready)
                            return false;
                        return true;
                    }));
            }
        }
        
        /// <summary>
        /// Index 0 records P1 and any other integer records P2, taking X and Y together from
        /// Axes[0] and Axes[1]. Recording again overwrites the previous point.
        /// </summary>
        public ICommand ThreePointRecordCommand
        {
            get
            {
                return threePointRecordCommand ??
                    (threePointRecordCommand = new RelayCommand<object>((parameter) =>
                    {
                        if (channel.Mode != "Jog" && channel.Mode != "Inc" && channel.Mode != "HW" &&
                            !Delegate.ModeManager.ToManual(channel))
                            return;

                        int index = 0;
                        if (!int.TryParse(parameter.ToString(), out index))
                        {
                            Log.Warning("三点分中轴索引错误！");
                            return;
                        }
                        if (index == 0)
                        {
                            ThreePointX1 = Math.Round(channel.Axes[0].Position, 3);
                            ThreePointY1 = Math.Round(channel.Axes[1].Position, 3);
                        }
                        else
                        {
                            ThreePointX2 = Math.Round(channel.Axes[0].Position, 3);
                            ThreePointY2 = Math.Round(channel.Axes[1].Position, 3);
                        }
                    }, (parameter) =>
                    {
                        if (channel.State != ChannelState.Ready)
                            return false;
                        return true;
                    })
                    );
            }
        }

        /// <summary>
        /// Takes the current position as P3, computes the centre of the circle through P1, P2 and
        /// P3, and writes it as the new X and Y origin.
        /// </summary>
        public ICommand ThreePointCircleCommand
        {
            get
            {
                return threePointCircleCommand ??
                    (threePointCircleCommand = new RelayCommand(() =>
                    {
                        if (channel.Mode != "Jog" && channel.Mode != "Inc" && channel.Mode != "HW" &&
                            !Delegate.ModeManager.ToManual(channel))
                            return;
                        // Only X1 and X2 are tested. ThreePointRecordCommand always writes X and Y
                        // together, so a recorded X marks the whole point as recorded.
                        if (ThreePointX1 == 999999d || ThreePointX2 == 999999d)
                        {
                            Log.Warning(ICSharpCode.Core.ResourceService.GetString("NcTune.Center.NoP1P2Record"));
                            return;
                        }
                        ThreePointX3 = Math.Round(channel.Axes[0].Position, 3);
                        ThreePointY3 = Math.Round(channel.Axes[1].Position, 3);

                        // (Y1-Y2)(X1-X3) equals (Y1-Y3)(X1-X2) exactly when b*c equals a*d, i.e.
                        // the three points are collinear and the solver's denominator below is
                        // zero. Example: (0,0), (1,1), (2,2) give 2 on both sides, so a warning is
                        // logged and nothing is written.
                        if (EQ((ThreePointY1 - ThreePointY2) * (ThreePointX1 - ThreePointX3), (ThreePointY1 - ThreePointY3) * (ThreePointX1 - ThreePointX2)))
                        {
                            Log.Warning(ICSharpCode.Core.ResourceService.GetString("NcTune.Center.CenterError"));
                            return;
                        }
                        // The perpendicular bisectors give a*x + b*y = k1 and c*x + d*y = k2, with
                        // k1 = (X1²-X2²+Y1²-Y2²)/2 and k2 likewise for P3. Cramer's rule then
                        // yields x and y. Example: (12,2), (2,12), (-8,2) give a=10, b=-10, c=20,
                        // d=0, k1=0 and k2=40. Then x = -400/-200 = 2 and y = -400/-200 = 2, so
                        // the centre is (2,2).
                        double a = ThreePointX1 - ThreePointX2;
                        double b = ThreePointY1 - ThreePointY2;
                        double c = ThreePointX1 - ThreePointX3;
                        double d = ThreePointY1 - ThreePointY3;
                        double k1 = ((ThreePointX1 + ThreePointX2) * (ThreePointX1 - ThreePointX2) - (ThreePointY1 + ThreePointY2) * (ThreePointY2 - ThreePointY1)) / 2;
                        double k2 = ((ThreePointX1 + ThreePointX3) * (ThreePointX1 - ThreePointX3) - (ThreePointY1 + ThreePointY3) * (ThreePointY3 - ThreePointY1)) / 2;
                        double x = (b * k2 - d * k1) / (b * c - a * d);
                        double y = (c * k1 - a * k2) / (b * c - a * d);
                        // As in two-point centering, the existing offset and the tool offset on
                        // each axis are subtracted before writing. Both axes are written before
                        // Save.
                        double offsetX = tools.Current.Offset[0];
                        double offsetY = tools.Current.Offset[1];
                        double oldOffsetX = workCoor.PublicOffsetEx[0];
                        double oldOffsetY = workCoor.PublicOffsetEx[1];
                        PhoenixDelegate.Set(string.Format(Bravevia.Phoenix.Framework.Phoenix.Prefix_Sharp+"{0}.WorkCoor.Current.OffsetEx[0]", channel.Name), x - oldOffsetX-offsetX);
                        PhoenixDelegate.Set(string.Format(Bravevia.Phoenix.Framework.Phoenix.Prefix_Sharp + "{0}.WorkCoor.Current.OffsetEx[1]", channel.Name), y - oldOffsetY-offsetY);
                        PhoenixDelegate.Set(string.Format(Bravevia.Phoenix.Framework.Phoenix.Prefix_Sharp + "{0}.WorkCoor.Current.Save", channel.Name), true);
                    }, () =>
                    {
                        if (channel.State != ChannelState.Ready)
                            return false;
                        return true;
                    })
                    );
            }
        }
        /// <summary>
        /// Toggles centering. When the spindle is off, it starts at CenterS with IsCenter set. When
        /// it is on, it stops and the previous speed is restored.
        /// </summary>
        public ICommand StartCenterCommand
        {
            get
            {
                return startCenterCommand ??
                    (startCenterCommand = new RelayCommand(() =>
                    {
                        if (channel.Mode != "Jog" && channel.Mode != "Inc" && channel.Mode != "HW" &&
                            !Delegate.ModeManager.ToManual(channel))
                            return;

                        if (!spindle.On)
                        {
                            // LastS must be captured before S is overwritten; otherwise the later
                            // restore would bring back CenterS.
                            spindle.LastS = spindle.S;
                            spindle.S = spindle.CenterS;
                            spindle.On = true;
                            spindle.IsCenter = true;
                        }
                        else
                        {
                            spindle.S = spindle.LastS;
                            spindle.On = false;
                            spindle.IsCenter = false;
                        }
                        
                        // IsCenterSEnable depends on IsStartCenter, which has just changed in the
                        // store.
                        RaisePropertyChanged(() => this.IsCenterSEnable);
                    }, () =>
                    {
                        // Raising IsStartCenter here refreshes the toggle's bound state from the
                        // store each time the can-execute state is queried.
                        RaisePropertyChanged(() => this.IsStartCenter);
                        if (channel.State != ChannelState.Ready)
                            return false;
                        return true;
                    }));
            }
        }
        /// <summary>
        /// False while the channel is not Ready or while centering is running. For example, when
        /// the spindle is on with IsCenter set, this returns false even on a Ready channel.
        /// </summary>
        public bool IsCenterSEnable
        {
            get
            {
                if (State != ChannelState.Ready)
                    return false;
                if (IsStartCenter)
                    return false;
                return true;

            }
        }
        #endregion
        /// <summary>
        /// Treats values within 1e-8 as equal, absorbing rounding in the products of the
        /// collinearity test. For example, 2.0 and 2.000000001 differ by 1e-9 and count as equal.
        /// </summary>
        private bool EQ(double x, double y)
        {
            if (Math.Abs(x - y) < Math.Pow(10, -8))
                return true;
            else
                return false;
        }
    }

    [ValueConversion(typeof(double), typeof(object))]
    public class PointDataConverter : IValueConverter
    {
        /// <summary>
        /// The 999999 marker becomes "NA". Any other value is converted from mm by
        /// UnitService.MetricToSLU and formatted with a fixed number of decimals. The decimal count
        /// is 3, or the integer in parameter, plus one when UnitSystem is non-zero. Example:
        /// parameter "2" with UnitSystem 0 uses "f2"; with no parameter and a non-zero UnitSystem
        /// it uses "f4". value must be a boxed double.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if ((double)value == 999999d)
                return "NA";

            int length = 3;
            int l;
            if (parameter != null && int.TryParse(parameter.ToString(), out l))
            {
                length = l;
            }

            double distanc = UnitService.MetricToSLU((double)value,"mm");
            return distanc.ToString("f" + (UnitService.UnitSystem == 0 ? length : length + 1).ToString());
        }

        /// <summary>
        /// The conversion is one-way; nothing is converted back.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }
    }

    /// <summary>
    /// Every property reads or writes PhoenixDelegate directly under BaseKey, the channel's BaseKey
    /// plus ".Spindle". Nothing is cached, so two consecutive reads can differ.
    /// </summary>
    public class SpindleAdapter
    {
        public SpindleAdapter(Channel ch)
        {
            BaseKey = ch.BaseKey + ".Spindle";
        }

        public string BaseKey { get; private set; }

        public Channel Channel { get; }

        public bool On
        {
            get { return PhoenixDelegate.Get<bool>(BaseKey, "On"); }
            set { PhoenixDelegate.Set(BaseKey, "On", value); }
        }
        public bool IsCenter
        {
            get
            {
                return PhoenixDelegate.Get<bool>(BaseKey, "IsCenter");
            }
            set
            {
                PhoenixDelegate.Set(BaseKey, "IsCenter",value);
            }
        }


        public double S
        {
            get { return PhoenixDelegate.Get<double>(BaseKey, "S"); }
            set { PhoenixDelegate.Set(BaseKey, "S", value); }
        }

        public double CenterS
        {
            get { return PhoenixDelegate.Get<double>(BaseKey, "CenterS"); }
            set { PhoenixDelegate.Set(BaseKey, "CenterS", value); }
        }
        public double LastS
        {
            get { return PhoenixDelegate.Get<double>(BaseKey, "LastS"); }
            set { PhoenixDelegate.Set(BaseKey, "LastS", value); }
        }
    }
}
