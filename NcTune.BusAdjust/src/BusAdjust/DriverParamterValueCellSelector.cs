/*
 * Gives every non-null item IntTypeTemplate when it is set, whatever the item's type.
 */
using System.Windows.Controls;
using System.Windows;
using NcTune;

namespace NcTune.BusAdjust
{
	public class DriverParamterValueCellSelector : DataTemplateSelector
	{
		public DataTemplate IntTypeTemplate{
			get;
			set;
		}
		
		public override DataTemplate SelectTemplate(object item, DependencyObject container)
		{
			// A null item skips the template check and goes straight to the base selector.
			if(item == null) return base.SelectTemplate(item,container);
			
			if(IntTypeTemplate != null)
				return IntTypeTemplate;
			
			return base.SelectTemplate(item, container);
		}
	}
}
