/*
 * Exposes the shared velocity-planning parameters to a bound view. Each property reads and writes
 * VelocityPlanningParam.Instance and then raises a change notification, so all range checks live
 * in the parameter class. Building a view model reloads every parameter from the store through
 * Init, and the save command writes them back through SaveData. The view model keeps no parameter
 * values of its own, so several view models see and change the same values.
 */
namespace WaterPreVelocityPlanningParam
{
    public class VelocityPlanningViewModel : BaseNotifyProperty
    {
        /// <summary>新版预处理速度规划参数前缀</summary>
        private const string PrePathPVP = "Phoenix.G.Pmt.Ch0.WaterPreVelocityPlanning.";

        /// <summary>旧版版默认预处理参数前缀</summary>
        private const string OldPrePathPVP = "Phoenix.G.Pmts.WaterPreVelocityPlanning_Ch0";

        /// <summary>普通预处理参数前缀</summary>
        private const string PrePathVP = "Phoenix.G.Pmt.Ch0.VelocityPlanning.";

        /// <summary>旧版普通预处理参数前缀</summary>
        private const string OldPrePathVP = "Phoenix.G.Pmts.VelocityPlanning_Ch0";

        /// <summary>
        /// Read by the save command's can-execute check each time it is queried. SetValueToG sets
        /// it back to false after a save.
        /// </summary>
        public bool CanSave;

        /// <summary>
        /// Backing field for SaveCommand, filled on first access of that property.
        /// </summary>
        public BaseCommand saveCommand;

        private string _errorMessage;

        /// <summary>
        /// 构造函数
        /// </summary>
        public VelocityPlanningViewModel()
        {
            // Init reloads the stored values into the shared instance, so any unsaved change made
            // through another view model is replaced.
            VelocityPlanningParam.Instance.Init();
        }

        /// <summary>
        /// 通知属性变更
        /// </summary>
        /// <param name="propertyName">属性名</param>
        /// <param name="value">传入的参数</param>
        private void SetValue<T>(string propertyName, T value)
        {
            // Only raises the notification and does not store the value, since each setter has
            // already written the shared instance.
            this.RaisePropertyChanged(propertyName);
        }

        #region 命令
        public BaseCommand SaveCommand
        {
            get
            {
                if (null == this.saveCommand)
                {
                    // Created once, on first read. Its can-execute delegate returns CanSave, so
                    // the command reports itself runnable only while that field is true.
                    this.saveCommand = new BaseCommand(this.SetValueToG, a => this.CanSave);
                }

                return this.saveCommand;
            }
        }
        #endregion

        /// <summary>
        /// 是否开启高级速度规划
        /// </summary>
        public bool Enabled
        {
            get
            {
                return VelocityPlanningParam.Instance.Enabled;
            }

            set
            {
                VelocityPlanningParam.Instance.Enabled = value;
                // Passes the new Enabled value to RaiseCanExecuteChanged; no property change is
                // raised for Enabled.
                this.SaveCommand.RaiseCanExecuteChanged(this.Enabled);
            }
        }

        /// <summary>
        /// 提前行数
        /// </summary>
        public int PrePeekNum
        {
            get
            {
                return VelocityPlanningParam.Instance.PrePeekNum;
            }

            set
            {
                // The shared setter clamps, and the notification makes the view read the getter
                // again, so entering 0 shows 1.
                VelocityPlanningParam.Instance.PrePeekNum = value;
                this.SetValue("PrePeekNum", value);
            }
        }

        /// <summary>
        /// 拐点速度
        /// </summary>
        public double InflectionStep
        {
            get
            {
                return VelocityPlanningParam.Instance.InflectionStep;
            }

            set
            {
                VelocityPlanningParam.Instance.InflectionStep = value;
                this.SetValue("InflectionStep", value);
            }
        }

        /// <summary>
        /// 加速步长
        /// </summary>
        public double AccStep
        {
            get
            {
                return VelocityPlanningParam.Instance.AccStep;
            }

            set
            {
                VelocityPlanningParam.Instance.AccStep = value;
                this.SetValue("AccStep", value);
            }
        }

        /// <summary>
        /// 减速步长
        /// </summary>
        public double DecStep
        {
            get
            {
                return VelocityPlanningParam.Instance.DecStep;
            }

            set
            {
                VelocityPlanningParam.Instance.DecStep = value;
                this.SetValue("DecStep", value);
            }
        }

        /// <summary>
        /// 加速频率
        /// </summary>
        public double AccFrequency
        {
            get
            {
                return VelocityPlanningParam.Instance.AccFrequency;
            }

            set
            {
                VelocityPlanningParam.Instance.AccFrequency = value;
                // Values here are per minute, as held after Init. SaveData divides them by 60
                // before writing.
                this.SetValue("AccFrequency", value);
            }
        }

        /// <summary>
        /// 减速频率
        /// </summary>
        public double DecFrequency
        {
            get
            {
                return VelocityPlanningParam.Instance.DecFrequency;
            }

            set
            {
                VelocityPlanningParam.Instance.DecFrequency = value;
                this.SetValue("DecFrequency", value);
            }
        }

        /// <summary>
        /// 引线速度
        /// </summary>
        public double LeapSpeed
        {
            get
            {
                return VelocityPlanningParam.Instance.LeapSpeed;
            }

            set
            {
                VelocityPlanningParam.Instance.LeapSpeed = value;
                this.SetValue("LeapSpeed", value);
            }
        }

        /// <summary>
        /// G指令速度
        /// </summary>
        public double GxxSpeed
        {
            get
            {
                return VelocityPlanningParam.Instance.GxxSpeed;
            }

            set
            {
                VelocityPlanningParam.Instance.GxxSpeed = value;
                // Clamped to 0–600000 per minute by the shared setter before the view is notified.
                this.SetValue("GxxSpeed", value);
            }
        }

        /// <summary>
        /// 插补方式
        /// </summary>
        public int InterpType
        {
            get
            {
                return VelocityPlanningParam.Instance.InterpType;
            }

            set
            {
                VelocityPlanningParam.Instance.InterpType = value;
                this.SetValue("InterpType", value);
            }
        }

        /// <summary>
        /// 工艺板厚度
        /// </summary>
        public double WorkpieceThickness
        {
            get
            {
                return VelocityPlanningParam.Instance.WorkpieceThickness;
            }

            set
            {
                VelocityPlanningParam.Instance.WorkpieceThickness = value;
                this.SetValue("WorkpieceThickness", value);
            }
        }

        /// <summary>
        /// 切割减速度
        /// </summary>
        public double GxxAccDown
        {
            get
            {
                return VelocityPlanningParam.Instance.GxxAccDown;
            }

            set
            {
                VelocityPlanningParam.Instance.GxxAccDown = value;
                this.SetValue("GxxAccDown", value);
            }
        }

        /// <summary>
        /// 切割加速度
        /// </summary>
        public double GxxAccUp
        {
            get
            {
                return VelocityPlanningParam.Instance.GxxAccUp;
            }

            set
            {
                VelocityPlanningParam.Instance.GxxAccUp = value;
                this.SetValue("GxxAccUp", value);
            }
        }

        public string ErrorMessage
        {
            get
            {
                return this._errorMessage;
            }

            set
            {
                this._errorMessage = value;
                // Raises the change for ErrorMessage so a bound view reads the new text.
                this.SetValue("ErrorMessage", value);
            }
        }

        /// <summary>
        /// 进行参数的保存
        /// </summary>
        /// <param name="parameter">传入的参数</param>
        public void SetValueToG(object parameter)
        {
            string errorMessage;
            // A false result sets CanSave to false, and the next line does the same after a
            // success, so can-execute reports false until CanSave is set to true again.
            if (!VelocityPlanningParam.Instance.SaveData(out errorMessage))
            {
                this.CanSave = false;
            }

            this.CanSave = false;
        }
    }
}
