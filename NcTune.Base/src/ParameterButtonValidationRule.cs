/*
 * WPF validation rule that checks an entered value against the parameter found at Path, returning
 * the parameter's failure reason converted by UnitService for display.
 */
using System;
using System.Globalization;
using System.Windows.Controls;
using Bravevia.Phoenix.Framework;
namespace NcTune
{
    public class ParameterButtonValidationRule : ValidationRule
    {
        /// <summary>
        /// 参数访问路径
        /// </summary>
        public string Path { get; set; }

        /// <summary>
        /// 检查
        /// </summary>
        /// <param name="value">参数</param>
        /// <param name="cultureInfo">文化</param>
        /// <returns></returns>
        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            // An unset Path, or one that ParameterEntity.Create cannot resolve, lets every value
            // pass rather than blocking input.
            if (String.IsNullOrWhiteSpace(Path))
            {
                return ValidationResult.ValidResult;
            }

            ParameterEntity pe = ParameterEntity.Create(Path);
            if (pe == null)
            {
                return ValidationResult.ValidResult;
            }

            string reason = null;
            // ApplyCheck hands back its message through the ref reason argument, which is read
            // only when the check fails.
            if (!pe.ApplyCheck(value, ref reason))
            {
                return new ValidationResult(false, UnitService.MetricToSLU_Msg(reason));
            }

            return ValidationResult.ValidResult;
            
        }
    }
}
