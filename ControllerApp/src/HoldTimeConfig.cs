/*
 * Pushes the controller-wide emergency-stop time into a controller's hold-time app, once for every
 * axis that belongs to that controller. Initialization looks the app up by name and, only when it
 * exists, enables the class, applies the current time at once, then subscribes to MCC's
 * EstopTimeChanged so later changes are re-sent. Each update builds one HoldConfig per matching
 * axis and sends them all in a single Set call; failures are logged as warnings rather than
 * thrown.
 */
using System;
using System.Collections.Generic;
using Bravevia.MotionControl;
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.Localization;
using Bravevia.Phoenix.LogService;
using Bravevia.Phoenix.MotionControl.Core;

namespace ControllerApp
{
    /// <summary>
    /// 紧停准备时间
    /// </summary>
    public class HoldTimeConfig
    {
        /// <summary>
        /// Key passed to Controller.GetApp; a null result means the controller has no hold-time app
        /// and the class stays disabled.
        /// </summary>
        private const string HOLDTIME_NAME = "HoldTime";

        /// <summary>
        /// 是否启用紧停减速时间
        /// </summary>
        public bool Enable { get; private set; }

        private Bravevia.MotionControl.HoldTime holdTime;
        /// <summary>
        /// Controller number captured at initialization; only axes whose ControlIndex equals it
        /// receive a hold time.
        /// </summary>
        private int ctrlIndex;

        private static HoldTimeConfig instance;
        /// <summary>
        /// 抱闸时间配置
        /// </summary>
        public static HoldTimeConfig Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new HoldTimeConfig();
                }
                return instance;
            }
        }

        /// <summary>
        /// 初始化
        /// </summary>
        public void Initialization(Bravevia.MotionControl.Controller ctrl)
        {
            // Reset first so a repeated Initialization on a controller without the app leaves the
            // class disabled.
            this.holdTime = null;
            this.ctrlIndex = ctrl.CtrlNo;
            this.Enable = false;
            object obj = ctrl.GetApp(HOLDTIME_NAME);
            if (obj != null)
            {
                this.Enable = true;
                holdTime = (Bravevia.MotionControl.HoldTime)obj;
                // Applies the current time immediately instead of waiting for the first change
                // event.
                OnEstopTimeChanged(null, null);
                Bravevia.Phoenix.MotionControl.Core.MCC.Instance.EstopTimeChanged += new EventHandler(OnEstopTimeChanged);
            }
        }

        private void OnEstopTimeChanged(object sender, EventArgs e)
        {
            // Guards event calls that arrive while disabled, since holdTime is null then.
            if (!Enable)
            {
                return;
            }
            try
            {
                List<HoldTime.HoldConfig> configArray = new List<HoldTime.HoldConfig>();
                for (int i = 0; i < Axes.Instance.Length; i++)
                {
                    if (Axes.Instance[i].ControlIndex == ctrlIndex)
                    {
                        var config = new HoldTime.HoldConfig();
                        // Each axis's TargetIndex is narrowed to a byte, so it must fit in 0–255.
                        config.Index = (byte)Axes.Instance[i].TargetIndex;
                        config.HoldTimeValue = MCC.Instance.EstopTime;
                        configArray.Add(config);
                    }
                }
                // Nothing is sent when no axis matches this controller.
                if (configArray.Count > 0)
                {
                    holdTime.Set(configArray.ToArray());
                }
            }
            catch (Exception ex)
            {
                Log.Inner(ex.Message, ex.StackTrace);
                Log.Warning(string.Format(Localizer.LS("APP.EstopTimeChanged", "紧停减速参数设置失败！")));
            }
        }
    }
}
