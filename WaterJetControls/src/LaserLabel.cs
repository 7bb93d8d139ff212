/*
 * Shows the value of a string-named data source as the label's content, and writes the content
 * back to that source when the label loses focus. The source is resolved once, in OnInitialized.
 * Dispose only records that it has run.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Bravevia.Phoenix.UI.Interactions.Behaviors;

namespace WaterJetControls
{
    /// <summary>
    /// laser 自定义样式
    /// </summary>
    public class LaserLabel : Label, ILaserElement, IDisposable
    {
        /// <summary>
        /// 源
        /// </summary>
        public static readonly DependencyProperty SourceProperty =
            DependencyProperty.Register(
            "Source", typeof(string), typeof(LaserLabel),
            null);

        /// <summary>
        /// 数据源
        /// </summary>
        private DynamicBindingForLuaBehavior.UISource BindingSource;

        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="e">参数</param>
        protected override void OnInitialized(EventArgs e)
        {
            base.OnInitialized(e);

            // 数据绑定
            if (!string.IsNullOrWhiteSpace(this.Source))
            {
                // Source is read only here, and the property has no change callback, so setting
                // Source after initialization never creates or replaces BindingSource.
                this.BindingSource = this.GetSource();
                this.Refresh();
            }
        }

        /// <summary>
        /// 刷新数据
        /// </summary>
        public void Refresh()
        {
            // With no binding, or with a null bound value, the current Content is kept, so a null
            // value never clears the label.
            if (this.BindingSource == null || this.BindingSource.Value == null)
            {
                return;
            }

            // The content is always the string form of the value, whatever type the bound value
            // has.
            this.Content = this.BindingSource.Value.ToString();
        }

        /// <summary>
        /// 取得输入数据源
        /// </summary>
        /// <returns>取得输入数据源</returns>
        private DynamicBindingForLuaBehavior.UISource GetSource()
        {
            // OnInitialized already applies the stricter whitespace check, so this branch is not
            // reached from there.
            if (string.IsNullOrEmpty(this.Source))
            {
                return null;
            }

            return new DynamicBindingForLuaBehavior.UISource(this.Source);
        }

        protected override void OnLostFocus(RoutedEventArgs e)
        {
            if (this.BindingSource != null)
            {
                // Content is an object and is passed back unchanged; after Refresh it is the
                // string that Refresh set.
                this.BindingSource.Value = this.Content;
            }

            base.OnLostFocus(e);
            // The event is marked handled after the write-back, so ancestors that listen only for
            // unhandled LostFocus never see it.
            e.Handled = true;
        }

        #region 控件属性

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
        #endregion

        #region  资源销毁

        /// <summary>
        /// 释放资源
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Set only by Dispose(bool); a second Dispose call returns early and changes nothing.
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
