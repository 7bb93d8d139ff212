/*
 * Picks the grid cell template for a parameter value from its ParameterContext. A non-empty Editor
 * selects the color template; otherwise the value type decides, checked in the order bool, Int32,
 * double, Enum, string. Each branch applies only when its template is set; otherwise the next
 * check runs, and the base selector is the last resort.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace NcTune
{
    public class ParameterValueCellSelector : DataTemplateSelector
    {
        public DataTemplate DoubleTypeTemplate { get; set; }

        public DataTemplate IntTypeTemplate { get; set; }

        public DataTemplate TextTypeTemplate { get; set; }

        public DataTemplate ColorTypeTemplate { get; set; }

        public DataTemplate BoolTypeTemplate { get; set; }

        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            if (item == null)
            {
                return base.SelectTemplate(item, container);
            }

            var pc = item as ParameterContext;

            // Objects that are not a ParameterContext get the text template.
            if (pc == null)
                return TextTypeTemplate;

            if (!string.IsNullOrWhiteSpace(pc.Editor)&& ColorTypeTemplate != null)
            {
                return ColorTypeTemplate;
            }

            if (pc.ValueType == typeof(bool) && BoolTypeTemplate != null)
            {
                return BoolTypeTemplate;
            }
            if (pc.ValueType == typeof(Int32)  && IntTypeTemplate != null)
            {
                return IntTypeTemplate;
            }

            if (pc.ValueType == typeof(double) && DoubleTypeTemplate != null)
            {
                var dy = pc.DisplayValue;
                if (dy == null)
                    return base.SelectTemplate(item, container);
                // Chooses by the displayed text: 1.5 contains a dot and gets the double template,
                // while 2 does not and gets the int template.
                if (dy.ToString().Contains("."))     
                    return DoubleTypeTemplate;
                else
                    return IntTypeTemplate;
            }

            // Compared with typeof(Enum) itself, so only a ValueType set to exactly Enum takes
            // this branch, not a concrete enum type.
            if (pc.ValueType == typeof(Enum) && IntTypeTemplate != null)
            {
                return IntTypeTemplate;
            }

            if (pc.ValueType == typeof(string) && TextTypeTemplate != null)
            {
                var ss = pc.DisplayValue as string;
                if (string.IsNullOrWhiteSpace(ss))
                {
                    return TextTypeTemplate;
                }
                // Text containing a character in the regex range keeps the text template; other
                // non-blank strings get the int template.
                bool hasChinese = false;
                foreach (var v in ss)
                {

                    var reg = new System.Text.RegularExpressions.Regex("^[\u4e00-\u9fbb]$");
                    if (reg.IsMatch(v.ToString()))
                    {
                        hasChinese = true;
                        break;
                    }
                }
                if (hasChinese)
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
