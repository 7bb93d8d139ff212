/*
 * Picks the editing cell template for a parameter row from its LaserParameterContext. A non-blank
 * Editor selects the colour template first; otherwise ValueType picks among the text, integer and
 * floating templates, and any case not matched falls back to the base selector. Each branch also
 * needs its template to be set, or the checks go on down the list.
 */
using System.Windows;
using System.Windows.Controls;
using Bravevia.Phoenix.UI.Controls;
using System;
using WaterJetControls;

namespace Bravevia.Phoenix.UI.LaserControls
{
	/// <summary>
	/// 参数值编缉模版选择器。
	/// </summary>
	public class LaserParameterValueCellSelector : DataTemplateSelector
	{
		/// <summary>
		/// 获取和设置浮点型模版。
		/// </summary>
		public DataTemplate DoubleTypeTemplate { get; set; }
		/// <summary>
		/// 获取和设置整型数模版。
		/// </summary>
		public DataTemplate IntTypeTemplate { get; set; }
		/// <summary>
		/// 获取和设置字符串模版。
		/// </summary>
		public DataTemplate TextTypeTemplate { get; set; }
		/// <summary>
		/// 获取和设置颜色模版。
		/// </summary>
		public DataTemplate ColorTypeTemplate { get; set; }
		///<inheritDoc/>
		public override DataTemplate SelectTemplate(object item, DependencyObject container)
		{
			if (item == null)
			{
				return base.SelectTemplate(item, container);
			}
			LaserParameterContext context = item as LaserParameterContext;

			if (!string.IsNullOrWhiteSpace(context.Editor) && ColorTypeTemplate != null)
			{
				return ColorTypeTemplate;
			}

			if (context.ValueType == typeof(bool) && TextTypeTemplate != null)
			{
				return TextTypeTemplate;
			}

			if (context.ValueType == typeof(int) && IntTypeTemplate != null)
			{
				return IntTypeTemplate;
			}
			// Doubles are split by their displayed text. For example, 1.5 gives "1.5", which has a
			// dot, so it gets DoubleTypeTemplate, while 2.0 gives "2" and gets IntTypeTemplate.
			if (context.ValueType == typeof(double) && DoubleTypeTemplate != null)
			{
				object value = context.DisplayValue;
				if (value == null)
				{
					return base.SelectTemplate(item, container);
				}
				if (value.ToString().Contains("."))
				{
					return DoubleTypeTemplate;
				}
				return IntTypeTemplate;
			}

			if (context.ValueType == typeof(Enum) && IntTypeTemplate != null)
			{
				return IntTypeTemplate;
			}

			// A blank string, or one with any character that matches the single-character regex
			// range, gets the text template. Any other string, such as "A12", gets
			// IntTypeTemplate.
			if (context.ValueType == typeof(string) && TextTypeTemplate != null)//文本
			{
				string value = context.DisplayValue as string;
				if (string.IsNullOrWhiteSpace(value))
				{
					return TextTypeTemplate;
				}
				bool isChinese = false;
				foreach (char ch in value)
				{
					var chExp = new System.Text.RegularExpressions.Regex("^[一-龻]$");
					if (chExp.IsMatch(ch.ToString()))
					{
						isChinese = true;
						break;
					}
				}
				if (isChinese)
				{
					return TextTypeTemplate;
				}
				else
				{
					return IntTypeTemplate;
				}
			}
			return base.SelectTemplate(item, container);
		}
	}
}
