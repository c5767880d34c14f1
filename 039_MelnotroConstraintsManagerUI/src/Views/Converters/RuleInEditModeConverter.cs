/*
 * Makes an element visible only while edit mode is on and the two bound rules, values[1] and
 * values[2], resolve to the same rule data.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using Melnotro.ConstraintsManager.Abstractions;
using Melnotro.ConstraintsManager.UI.Models.Rules;

namespace Melnotro.ConstraintsManager.UI.Views.Converters
{
    public class RuleInEditModeConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // Unwraps a RuleDataModel to its Source. Any other object is cast straight to
            // IRuleData, so null stays null and a non-rule object throws.
            IRuleData? GetRuleData(object obj)
            {
                if (obj is RuleDataModel model)
                    return model.Source;
                return (IRuleData)obj;
            }

            // values[0] must be a bool, or the cast throws.
            bool isInEditMode = (bool)values[0];
            var target = GetRuleData(values[1]);
            var source = GetRuleData(values[2]);
            // Equality is decided by target.Equals. A null target always collapses, even when
            // source is also null.
            if (isInEditMode && target is not null && target.Equals(source))
            {
                return Visibility.Visible;
            }
            return Visibility.Collapsed;
        }

        public object[]? ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
