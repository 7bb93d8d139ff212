/*
 * Holds the booster pump view model's command members. The write-only boolean properties act as
 * triggers that do nothing unless set to true. ClearTurnCount and SwitchSpeedCtrlP work on the
 * shared Instance.Model, the Phoenix.G.BoosterPump state and Param. QueryLog builds an SQL string
 * for Log.Query and copies the matching rows into Instance.Model.LogItems.
 */
using System;
using System.Linq;
using System.ComponentModel;
using System.Dynamic;
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.Localization;
using Bravevia.Phoenix.LogService;
using Bravevia.Phoenix.MotionControl.BusServo;

namespace BoosterPump
{
    // ReSharper disable once ClassTooBig
    public partial class BoosterPumpViewModel : INotifyPropertyChanged, IDisposable
    {
        /// <summary>
        /// 清零左开阀/右开阀的总计圈数
        /// </summary>
        public bool ClearTurnCount
        {
            set
            {
                if (!value) return;
                // Both the model's count collections and the global turn counters are reset, so
                // the view and the global state agree on zero.
                Instance.Model.LeftCount.Clear();
                Instance.Model.RightCount.Clear();
                Phoenix.G.BoosterPump.TurnLeftCount = 0;
                Phoenix.G.BoosterPump.TurnRightCount = 0;
            }
        }

        /// <summary>
        /// 恒压/恒转速 切换
        /// </summary>
        public bool SwitchSpeedCtrlP
        {
            set
            {
                if (!value || Param == null)
                    return;
                // Only oil pump type 0 is switched; any other type leaves the parameter untouched.
                if (Phoenix.G.BoosterPump.OilPumpType != 0)
                    return;
                if (Phoenix.G.BoosterPump.SpeedCtrlP)
                {
                    // The value written follows the current SpeedCtrlP flag: 8 goes with the
                    // constant-speed log message and 0 with pressure control.
                    Param.SetParamValueById(ParamServoID.逆变单元_伺服Y03_速率控制选择_270370_BIN, 8);
                    Log.Information(Localizer.LS("BoosterPump.SpeedCtrlPOn", "切换到恒转速模式。"));
                }
                else
                {
                    Param.SetParamValueById(ParamServoID.逆变单元_伺服Y03_速率控制选择_270370_BIN, 0);
                    Log.Information(Localizer.LS("BoosterPump.SpeedCtrlPOff", "切换到压力控制模式。"));
                }
            }
        }

        /// <summary>
        /// 查询报警日志
        /// </summary>
        public void QueryLog()
        {
            // Each of the ten IDs adds its own " or StateId" clause after the three fixed alarm
            // IDs inside the parenthesis.
            var middle = new[] {LOG_ID_WHP, LOG_ID_WLP, LOG_ID_OHP, LOG_ID_X04, LOG_ID_X05,LOG_ID_X06, 
                LOG_ID_X07, LOG_ID_X08,LOG_ID_X09,LOG_ID_X10}
                .Aggregate(string.Empty, (s, t) => s + " or StateId = \"" + t +"\" ");
            var s1 =
                "Select * from log where (StateId = \"BoosterAlarm01\" or StateId = \"BoosterAlarm02\" or StateId = \"BoosterAlarm03\" "
                + middle + " )"
                + string.Format(" and CreateTime between \"{0:yyyy-MM-dd HH:mm:ss}\" and \"{1:yyyy-MM-dd HH:mm:ss}\"", 
                Instance.Model.StartTime, Instance.Model.EndTime.AddDays(1));
            var i = Log.Query(s1);
            // The old items are cleared before the query results are added, so the list always
            // holds only the latest query's results.
            Instance.Model.LogItems.Clear();
            foreach (var item in i)
            {
                Instance.Model.LogItems.Add(new Logs
                {
                    CreateTime=item.CreateTime,
                    Text=item.Text
                });
            }
            
        }
        

        public event PropertyChangedEventHandler PropertyChanged;
        public void OnPropertyChanged(string propertyName)
        {
            // The handler is copied to a local first, so a subscriber removed between the null
            // check and the call cannot cause a null reference.
            var handler = PropertyChanged;
            handler?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
