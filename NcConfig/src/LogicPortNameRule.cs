using System;
using System.Windows.Controls;

namespace NcConfig
{
    /// <summary>
    /// 逻辑端口名称验证规则
    /// </summary>
    public class LogicPortNameRule : ValidationRule
    {
        /// <summary>
        /// The view model is assigned by the binding owner; while it is null, validation
        /// always fails.
        /// </summary>
        public PortMappingViewModel ViewModel { get; set; }

        /// <summary>
        /// 验证有效性
        /// </summary>
        /// <param name="value"></param>
        /// <param name="cultureInfo"></param>
        /// <returns></returns>
        public override ValidationResult Validate(object value, System.Globalization.CultureInfo cultureInfo)
        {
            if (ViewModel == null)
                return new ValidationResult(false, ICSharpCode.Core.ResourceService.GetString("NcConfig.Topology.DidNotPassCompareSet"));

            // The selected row is skipped so that a row does not clash with its own current
            // address.
            int index = ViewModel.PortMappings.IndexOf(ViewModel.PortMappingsSelectedItem);

            string inputStr = value.ToString().Trim();
            for (int i = 0; i < ViewModel.PortMappings.Count; i++)
            {
                // The comparison is case-sensitive and uses the trimmed input; blank input always
                // passes.
                if (i != index && ViewModel.PortMappings[i].LogicAddress == inputStr && !string.IsNullOrWhiteSpace(inputStr))
                {
                    return new ValidationResult(false, ICSharpCode.Core.ResourceService.GetString("NcConfig.Topology.CanNotAddSameLogicalAddress"));
                }
            }
            return new ValidationResult(true, null);
        }
    }
}
