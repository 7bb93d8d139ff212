/*
 * Shows axis parameters as a grid with one row per parameter and one column per axis. The
 * constructor fetches the Axes object, compiles a row class at run time with one object property
 * per axis, named after the axis, and creates one instance for each entry of the fixed parameter
 * list. Each row's getters read the named parameter from the live axis through reflection. On each
 * GeneralTimer tick, RefreshAxisData calls every row's Update, which raises a change for every
 * axis column so bindings read the values again. AddTimerTick and DeleteTimerTick attach and
 * detach that refresh and should be called in pairs.
 */
using Diagnosis.Util;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.CodeDom.Compiler;
using System.Windows.Threading;
using Bravevia.Phoenix.MotionControl.Core;
using Bravevia.Phoenix.Framework;
using Microsoft.CSharp;
using System.Text;
using System.ComponentModel;
using System.Reflection;

namespace Diagnosis.ViewModel{
    public class MotionControlViewModel: BaseViewModel
    {
        private Axes axes;
        /// <summary>
        /// Maps an axis property name, read by reflection, to the label shown in that row.
        /// </summary>
        private Dictionary<string, string> bindingPropertiesDic;
        private ObservableCollection<object> axisDataSource;
        public ObservableCollection<object> AxisDataSource
        {
            get
            {
                return axisDataSource;
            }
            set
            {
                axisDataSource = value;
                NotifyPropertyChanged("AxisDataSource");
            }
        }
        public MotionControlViewModel() 
        {
            // A null result leaves axes null and the grid empty. An object of another type makes
            // the cast throw here.
            axes = (Axes)CNCDataSource.GetObject(CNCDataSource.Prefix_Sharp+"Axes");
            bindingPropertiesDic = GetRequiredProperties();
            var axisData = GetAxisBindingSource();
            ShowAxisData(axisData);
        }
        /// <summary>
        /// Each call adds another handler, so calling it twice refreshes twice per tick until
        /// DeleteTimerTick is called the same number of times.
        /// </summary>
        public void AddTimerTick()
        {
            GeneralTimer.Instance.Tick += RefreshAxisData;
        }
        public void DeleteTimerTick()
        {
            GeneralTimer.Instance.Tick -= RefreshAxisData;
        }
        private void ShowAxisData(List<object> axisDatas)
        {
            // Replacing the whole collection goes through the setter, so the view gets one
            // notification for the new list.
            AxisDataSource = new ObservableCollection<object>(axisDatas);
        }
        private Dictionary<string, string> GetRequiredProperties() 
        {
            return new Dictionary<string, string>(){
                    {"Index","轴索引号"},
                    {"GroupIndex","分组索引"},
                    {"EncoderType","编码器类型"},
                    {"PerPulse","脉冲当量"},
                    {"CommandPPR","每圈命令脉冲数"},
                    {"ReducerRatioNum","机械减速分子"},
                    {"ReducerRatioDen","机械减速比分母"},
                    {"BackLash","反向间隙--单位（mm）"},
                    {"EncoderPPR","每圈编码器脉冲数"},
                    {"IsCheckLimit","是否检查限位"},  
                    {"UpperLimit","工作台行程上限"},
                    {"LowerLimit","工作台行程下限"},
                    {"ActiveUpperLimit","活动行程上限"},
                    {"ActiveLowerLimit","活动行程下限"},
                    {"IsUpperSoftLimit","轴正向软限位状态"},
                    {"IsLowerSoftLimit","轴负向软限位状态"},
                    {"IsUpperHardLimit","轴正向硬限位状态"},
                    {"IsLowerHardLimit","轴负向硬限位状态"},
                    {"Velocity","当前进给速度"},
                    {"MaxVelocity","最大速度"},
                    {"DeviceMaxVelocity","硬件支持的最大速度"},
                    {"MaxPpc","周期最大脉冲数"},
                    {"Position","机械坐标"},
                    {"FeedBackPulse","反馈脉冲"},
                    {"SimuPosition","仿真坐标"},
                    {"Feedback","反馈坐标"},
                    {"RotateMode","电机旋转模式"},
                    {"BaseAbsPulse","基准脉冲数"},
                    {"IsBasePulseValid","当前基准脉冲数是否有效"},
                    {"Activated","物理轴的激活状态"},
                    {"SafeAxis","是否是安全轴"},
                    {"IsHomed","回机械原点标识"},
                    {"HomePosition","原点位置"},
                    {"CommMode","伺服轴通讯类型"},
                    {"ThreadPitch","丝杠螺距"},
                    {"EncodeDigit","编码器位数"},
                    {"GearRatioNum","电子齿轮比分子"},
                    {"GearRatioDen","电子齿轮比分母"},
                };
        }
        private List<object> GetAxisBindingSource() 
        {
            var axisPropertyItems = new List<object>();
            // Without axes nothing is compiled and an empty list is returned.
            if (axes != null) 
            {
                // One compilation per view model; every row below is an instance of the same
                // generated type.
                var compilerResults=DynamicCompile();

                foreach (var keyValue in bindingPropertiesDic)
                {
                    // The constructor arguments are axes, then the label, then the key, matching
                    // the generated constructor, so the label becomes PropertyName and the key
                    // selects which axis property each column reads.
                    var item =compilerResults.CompiledAssembly.CreateInstance("Diagnosis.ViewModel.AxisPropertyItem",
                      true, BindingFlags.Default, null, new object[] { axes, keyValue.Value, keyValue.Key }, null, null);
                    axisPropertyItems.Add(item);
                }
            }
            return axisPropertyItems;
        }
        private CompilerResults DynamicCompile()
        {
            //创建c#代码变编译器，也可以使用vb.net 或者javascript的编译器，这里为了方便，使用c#的
            CSharpCodeProvider codeProvider = new CSharpCodeProvider();
            // GenerateInMemory keeps the assembly in memory instead of writing a file. The
            // referenced assemblies must define Axes and the other types the generated source
            // names, or compilation fails.
            CompilerParameters parameter = new CompilerParameters();
             //添加所需要的引用项
            parameter.ReferencedAssemblies.Add("System.dll");
            parameter.ReferencedAssemblies.Add("System.Core.dll");
            parameter.ReferencedAssemblies.Add("Bravevia.Phoenix.MotionControl.Core.dll");
            parameter.ReferencedAssemblies.Add("Bravevia.Phoenix.Framework.dll");
            parameter.GenerateInMemory = true;

            var res = codeProvider.CompileAssemblyFromSource(parameter, GetClassString());
            // Any compile error throws, and since this runs from the constructor, the view model
            // is not created.
            if (res.Errors.HasErrors)
            {
                throw new Exception("Compile failed, please check dynamic compile.");
            }
            return res;
        }
        private string GetClassString() 
        {
            // The source is appended without line breaks, which C# accepts because every statement
            // and block ends with a semicolon or brace.
            var classStr = new StringBuilder();
            classStr.Append("using System.Collections.Generic;"); 
            classStr.Append("using System.ComponentModel;"); 
            classStr.Append("using System.Reflection;");
            classStr.Append("using System.Reflection;"); 
            classStr.Append("using Bravevia.Phoenix.MotionControl.Core;");
            classStr.Append("namespace Diagnosis.ViewModel");
            classStr.Append("{");
            classStr.Append("public class AxisPropertyItem : INotifyPropertyChanged");
            classStr.Append("{");
            classStr.Append("     Axes axes;");
            classStr.Append("     string propertyKeyName;");
            classStr.Append("public AxisPropertyItem(Axes axes, string propertyName, string propertyKeyName)");
            classStr.Append("{");
            classStr.Append("     this.axes = axes;");
            classStr.Append("     this.propertyKeyName = propertyKeyName;");
            classStr.Append("     this.PropertyName = propertyName;");
            classStr.Append("}");
            classStr.Append("public event PropertyChangedEventHandler PropertyChanged;");
            classStr.Append("public string PropertyName { get; private set; }");
            classStr.Append("private void NotifyPropertyChanged(string propertyName)");
            classStr.Append("{");
            classStr.Append("if (PropertyChanged != null)");
            classStr.Append("     PropertyChanged(this, new PropertyChangedEventArgs(propertyName));");
            classStr.Append("}");
            classStr.Append("public void Update()");
            classStr.Append("{");
            // Raises one notification per axis, using the same axis names as the properties
            // generated below, so each column of the row is read again.
            for (int i = 0; i < axes.Length; i++)
            {
                classStr.Append(string.Format("     NotifyPropertyChanged(\"{0}\");",((ModuleBase)axes[i]).Name));
            }
            classStr.Append("}");
            for (int i = 0; i < axes.Length; i++)
            {
                // Each axis name becomes a C# property name: axes named X and Y produce properties
                // X and Y. A name that is not a valid identifier, or that repeats, makes
                // compilation fail.
                classStr.Append(string.Format("public object {0}",((ModuleBase)axes[i]).Name));
                classStr.Append("{");
                classStr.Append("    get{ ");
                // Inside the generated getter, axes is indexed by the axis's Index value, not by
                // the loop position i. The key must be a public property on each axis type,
                // because GetProperty returns null otherwise and the getter call then throws.
                classStr.Append(string.Format("return axes[{0}].GetType().GetProperty(propertyKeyName).GetValue(axes[{0}], null); ", axes[i].Index));
                classStr.Append("         }");
                classStr.Append("}");
            }
            classStr.Append("  }");
            classStr.Append("}");
            return classStr.ToString();
        }
        private void RefreshAxisData(object sender, EventArgs e) 
        {
            // Reflection is used because the row type exists only in the dynamically compiled
            // assembly and is not known at build time.
            foreach (var item in axisDataSource)
            {
                var method = item.GetType().GetMethod("Update");
                if (method != null)
                {
                    method.Invoke(item, null);
                }
            }
        }
    }
}
