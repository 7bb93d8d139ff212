/*
 * A TabItem that reacts to two bubbling routed events raised by elements inside it.
 * LaserTabItemFlash starts or stops a blink, which toggles FlashOn on the major timer's idle
 * ticks, and LaserTabItemSelect selects the tab. Both handlers mark the event handled, so an
 * enclosing tab of this type does not react as well. A left double click raises TabDoubleClick.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Bravevia.Phoenix.Framework;
using System.Windows.Input;

namespace WaterJetControls
{
    public class LaserFlashTabItem : TabItem
    {
        #region 属性
        /// <summary>
        /// 复合闪烁条件
        /// </summary>
        public static readonly RoutedEvent LaserTabItemFlashEvent = EventManager.RegisterRoutedEvent(
            "LaserTabItemFlash", RoutingStrategy.Bubble, typeof(LaserTabItemFlashEventHandler), typeof(LaserFlashTabItem));

        public event LaserTabItemFlashEventHandler LaserTabItemFlash
        {
            add { AddHandler(LaserTabItemFlashEvent, value); }
            remove { RemoveHandler(LaserTabItemFlashEvent, value); }
        }
        #endregion

        #region 属性
        public static readonly RoutedEvent LaserTabItemSelectEvent = EventManager.RegisterRoutedEvent(
            "LaserTabItemSelect", RoutingStrategy.Bubble, typeof(LaserTabItemSelectEventHandler), typeof(LaserFlashTabItem));

        public event LaserTabItemSelectEventHandler LaserTabItemSelect
        {
            add { AddHandler(LaserTabItemSelectEvent, value); }
            remove { RemoveHandler(LaserTabItemSelectEvent, value); }
        }
        #endregion

        #region 依赖属性
        /// <summary>
        /// Registered without metadata, so FlashOn starts false; MajorTimer_IdleTick flips it while
        /// blinking.
        /// </summary>
        public static readonly DependencyProperty FlashOnProperty = DependencyProperty.Register("FlashOn", typeof(bool), typeof(LaserFlashTabItem));

        public bool FlashOn
        {
            get { return (bool)GetValue(FlashOnProperty); }
            set { SetValue(FlashOnProperty, value); }
        }
        #endregion

        #region 构造函数
        public LaserFlashTabItem()
        {
            // Handlers added here through AddHandler catch the events raised by descendants as
            // they bubble up.
            this.LaserTabItemFlash += new LaserTabItemFlashEventHandler(OnFlashChange);
            this.LaserTabItemSelect += new LaserTabItemSelectEventHandler(OnTabItemSelect);
        }
        #endregion

        #region 事件
        public delegate void LaserTabItemFlashEventHandler(object sender, LaserTabItemFlashEventArgs e);
        public delegate void LaserTabItemSelectEventHandler(object sender, LaserTabItemSelectEventArgs e);
        public event EventHandler TabDoubleClick;

        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            // ClickCount 2 is the second press of a double click. Handled is set, and the base
            // handler still runs.
            if (e.ClickCount == 2)
            {
                if (this.TabDoubleClick != null)
                    this.TabDoubleClick(this, new EventArgs());

                e.Handled = true;
            }

           base.OnMouseLeftButtonDown(e);
        }
        #endregion

        #region 定时器
        private int tickCount = 0;
        /// <summary>
        /// IsFlash true subscribes the tick handler, removing it first so repeated flash requests
        /// do not double the blink rate. IsFlash false unsubscribes and leaves FlashOn false. A new
        /// EventHandler for the same method and instance compares equal, so the removal finds the
        /// earlier delegate.
        /// </summary>
        private void OnFlashChange(object sender, LaserTabItemFlashEventArgs e)
        {
            if (e.IsFlash) 
            {
                Runtime.Instance.Application.MajorTimer.IdleTick -= new EventHandler(MajorTimer_IdleTick);
                Runtime.Instance.Application.MajorTimer.IdleTick += new EventHandler(MajorTimer_IdleTick);
            }
            else
            {
                Runtime.Instance.Application.MajorTimer.IdleTick -= new EventHandler(MajorTimer_IdleTick);
                this.FlashOn = false;
            }

			e.Handled = true;
        }

        /// <summary>
        /// One blink cycle lasts five ticks. Ticks 1 and 2 set FlashOn false, ticks 3 and 4 set it
        /// true, and tick 5 resets the counter while FlashOn is still true, so the tab is off for
        /// two ticks and on for three. The counter is not reset when blinking stops, so a restart
        /// resumes mid-cycle.
        /// </summary>
        private void MajorTimer_IdleTick(object sender, EventArgs e)
        {
            this.tickCount++;
            if (this.tickCount <= 2)
            {
                this.FlashOn = false;
                return;
            }

            if (this.tickCount <= 4)
            {
                this.FlashOn = true;
                return;
            }

            this.tickCount = 0; 
        }
        #endregion

        #region Tab选中
        /// <summary>
        /// An alarm selection selects the first tab of this type the event reaches. A non-alarm
        /// selection selects only the tab named LaserLogBaseItem. Either way the event is marked
        /// handled and bubbles no higher.
        /// </summary>
        private void OnTabItemSelect(object sender, LaserTabItemSelectEventArgs e)
        {
            if (e.IsAlarm)
            {
                this.IsSelected = true;
            }
            else
            {
                if (this.Name == "LaserLogBaseItem")
                {
                    this.IsSelected = true;
                }
            }

            e.Handled = true;
        }
        #endregion
    }
}
