/*
 * Edits the value of a string-named data source as text. The source is resolved once, in
 * OnInitialized. Refresh puts the bound value into the box and selects it all. Losing focus writes
 * the text back to the source. Dispose only records that it has run.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Bravevia.Phoenix.UI.Interactions.Behaviors;

namespace WaterJetControls
{
    public class LaserTextBox : TextBox, ILaserElement, IDisposable
    {
        /// <summary>
        /// Null when Source is blank at initialization; it is not rebuilt if Source changes later.
        /// </summary>
        private DynamicBindingForLuaBehavior.UISource BindingSource;

        /// <summary>
        /// 字符串源
        /// </summary>
        public static readonly DependencyProperty SourceProperty =
            DependencyProperty.Register(
            "Source", typeof(string), typeof(LaserTextBox),
            null);

        public string Source
        {
            get
            {
                return (string)this.GetValue(SourceProperty);
            }
            set
            {
                this.SetValue(SourceProperty, value);
            }
        }

        /// <summary>
        /// 重写初始化函数
        /// </summary>
        /// <param name="e">参数</param>
        protected override void OnInitialized(EventArgs e)
        {
            base.OnInitialized(e);

            // 数据绑定
            if (!string.IsNullOrWhiteSpace(this.Source))
            {
                this.BindingSource = this.GetSource();
                // The first value is loaded only when a binding exists; otherwise the text from
                // markup is left as it is.
                this.Refresh();
            }
        }

        /// <summary>
        /// 刷新
        /// </summary>
        public void Refresh()
        {
            if (this.BindingSource == null || this.BindingSource.Value == null)
            {
                return;
            }

            this.Text = this.BindingSource.Value.ToString();
            // Selecting everything lets the next keystroke replace the whole refreshed value
            // instead of being inserted into it.
            this.SelectAll();
        }

        /// <summary>
        /// 取得输入数据源
        /// </summary>
        /// <returns>取得输入数据源</returns>
        private DynamicBindingForLuaBehavior.UISource GetSource()
        {
            if (string.IsNullOrEmpty(this.Source))
            {
                return null;
            }

            // Reached only with a non-blank Source, because OnInitialized checks for whitespace
            // first.
            return new DynamicBindingForLuaBehavior.UISource(this.Source);
        }

        protected override void OnLostFocus(RoutedEventArgs e)
        {
            if (this.BindingSource != null)
            {
                // Text is always a string, so a bound number comes back as its text form, for
                // example 5 is written back as "5".
                this.BindingSource.Value = this.Text;
            }

            base.OnLostFocus(e);
            // Handled is set after base.OnLostFocus, so only handlers registered to see handled
            // events get LostFocus from this box.
            e.Handled = true;
        }

        #region 实现IDisposable接口

        /// <summary>
        /// 释放资源
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Guards Dispose(bool), which only flips this flag; no other state is released here.
        /// </summary>
        private bool isDisposed;

        /// <summary>
        /// 资源释放
        /// </summary>
        /// <param name="disposing">是否释放</param>
        private void Dispose(bool disposing)
        {
            if (this.isDisposed)
            {
                return;
            }

            this.isDisposed = true;
        }
        #endregion
    }
}
