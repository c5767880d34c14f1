/*
 * Matches the bound block against a block name given as the converter parameter, which suits a set
 * of options that select one block each.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using Melnotro.Common.Dialogs.PrintPreviewDialog.Infrastructure;

namespace Melnotro.Common.Dialogs.FabricationDialog.Converters
{
    [ValueConversion(typeof(string), typeof(bool))]
    public class StringToBooleanConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // With no value or no parameter it returns UnsetValue instead of a bool.
            if (value == null || parameter == null) return DependencyProperty.UnsetValue;

            // The bound value must be an IConfigurableSectionBlock. Names are compared ignoring
            // case, so "Layers" matches "layers".
            string currentBlockName = ((IConfigurableSectionBlock)value).Name;
            string blockName = parameter.ToString();
            return currentBlockName.Equals(blockName, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Only a true value writes back, returning the parameter. A false value returns UnsetValue
        /// so the source is left unchanged.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if ((bool)value)
            {
                return parameter;
            }
            return DependencyProperty.UnsetValue;
        }
    }
}
