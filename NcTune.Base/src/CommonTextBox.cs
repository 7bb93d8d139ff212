/*
 * Extends TextBox so that a binding written on its Source property is rebuilt as a two-way binding
 * on Text. The rebuilt binding writes back on lost focus, validates through exceptions and gives
 * localized messages for format and overflow errors. The rebuild is queued at Loaded priority from
 * Initialized, so the Source binding has had time to supply a value. Enter pushes the text to the
 * source at once and Escape restores it from the source, and each then selects all the text.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Threading;
using ICSharpCode.Core;
using Bravevia.Phoenix.LogService;

namespace NcTune
{
    /// <summary>
    /// 文本框通用控件
    /// </summary>
    public class CommonTextBox : TextBox
    {
        /// <summary>静态构造函数</summary>
        static CommonTextBox()
        {
            // Runs once per type. The resource dictionary is merged only when an Application
            // exists.
            SourceProperty = DependencyProperty.Register("Source", typeof (string), typeof (CommonTextBox),
                new PropertyMetadata(null));

            // 因需动态创建样式，故需提前加载一些资源字典
            if (Application.Current == null)
            {
                return;
            }
            Uri uri = new Uri(@"pack://application:,,,/NcTune.Base;component/ResourceDictionary.xaml",
                              UriKind.RelativeOrAbsolute);
            ResourceDictionary resource = new ResourceDictionary { Source = uri };
            Application.Current.Resources.MergedDictionaries.Add(resource);
        }

        /// <summary>
        /// 源属性
        /// </summary>
        public string Source
        {
            // The value of Source is only checked for null; its binding supplies the path,
            // converter and source for the Text binding.
            get { return (string) GetValue(SourceProperty); }
            set { SetValue(SourceProperty, value); }
        }

        /// <summary>The source property</summary>
        public static readonly DependencyProperty SourceProperty;


        /// <summary>
        /// 获取或设置一个函数用于在处理更新源期间筛选异常
        /// </summary>
        /// <param name="bindExpression">绑定表达式</param>
        /// <param name="exception">要筛选的异常</param>
        /// <returns>对象值</returns>
        private object UpdateSourceExceptionFilterCallback(object bindExpression, Exception exception)
        {
            Validation.GetErrors(this);

            // The returned object becomes the content of the validation error for the failed
            // update. Format and overflow failures get localized texts, and any other exception
            // gives its own message.
            if (exception is FormatException)
            {
                return ResourceService.GetString("NcTune.Base.Parameter.TypeError");
            }
            if (exception is OverflowException)
            {
                return ResourceService.GetString("NcTune.Base.Parameter.Overflow");
            }
            return exception.Message;
        }

        /// <summary>
        /// 绑定
        /// </summary>
        private void DoBinding()
        {
            // A null Source, or no binding on Source, leaves Text as declared.
            if (Source == null)
            {
                return;
            }
            Binding binding = BindingOperations.GetBinding(this, SourceProperty);

            if (binding == null)
            {
                return;
            }

            try
            {
                Binding

                    bind = new Binding();

                bind.Path = new PropertyPath(binding.Path.Path);
                bind.UpdateSourceExceptionFilter += UpdateSourceExceptionFilterCallback;
                bind.ValidatesOnExceptions = true;
                bind.NotifyOnValidationError = true;
                // Mode is always TwoWay, whatever mode the Source binding declared.
                bind.Mode = BindingMode.TwoWay;
                bind.Converter = binding.Converter;
                bind.ConverterParameter = binding.ConverterParameter;
                // Only one binding source is copied, checked in the order ElementName, Source,
                // RelativeSource; with none set, the new binding resolves against the DataContext.
                if (binding.ElementName != null)
                {
                    bind.ElementName = binding.ElementName;
                }
                else if (binding.Source != null)
                {
                    bind.Source = binding.Source;
                }
                else if (binding.RelativeSource != null)
                {
                    bind.RelativeSource = binding.RelativeSource;
                }
                bind.StringFormat = binding.StringFormat;
                bind.TargetNullValue = binding.TargetNullValue;
                // With LostFocus, typing alone does not write back; Enter in PreviewKeyUp pushes
                // the value earlier.
                bind.UpdateSourceTrigger = UpdateSourceTrigger.LostFocus;
                foreach (ValidationRule validationRule in binding.ValidationRules)
                {
                    bind.ValidationRules.Add(validationRule);
                }

                BindingOperations.ClearBinding(this, TextProperty);

                SetBinding(TextProperty, bind);
            }
            catch (Exception exception)
            {
                // Failures are logged as a warning with the control's Name and do not propagate.
                Log.Warning("控件" + Name + "异常, 异常信息: " + exception.Message);
            }
        }


        /// <summary>
        /// 构造函数
        /// </summary>
        public CommonTextBox()
        {
            // In the designer no handlers are attached, so the binding is never rebuilt there.
            if (DesignerProperties.GetIsInDesignMode(this))
            {
                return;
            }
            PreviewKeyUp += CommonTextBox_PreviewKeyUp;
            Initialized += CommonTextBox_Initialized;
        }

        private void CommonTextBox_Initialized(object sender, EventArgs e)
        {
            // Queued rather than run at once, so that it runs after initialization finishes and
            // the Source binding has had a chance to supply a value.
            Dispatcher.BeginInvoke(new Action(() => DoBinding()), DispatcherPriority.Loaded);
        }

        /// <summary>
        ///     按键事件
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="KeyEventArgs" /> instance containing the event data.</param>
        private void CommonTextBox_PreviewKeyUp(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return || e.Key == Key.Return)
            {
                BindingExpression be = GetBindingExpression(TextProperty);

                if (be != null)
                {
                    // Writes the current text to the source now instead of waiting for focus to
                    // leave; SelectAll is queued so it runs after the key event has been handled.
                    be.UpdateSource();
                    Dispatcher.BeginInvoke(new Action(() => { SelectAll(); }));
                }
                e.Handled = true;
            }
            else if (e.Key == Key.Escape)
            {
                BindingExpression be = GetBindingExpression(TextProperty);

                if (be != null)
                {
                    // Discards the edit by reloading Text from the source.
                    be.UpdateTarget();
                    Dispatcher.BeginInvoke(new Action(() => { SelectAll(); }));
                }
                e.Handled = true;
            }
        }
    }
}
