/*
 * Chooses the foreground brush for a rule grid cell. The checks run in a fixed priority: edit
 * mode, then an empty cell of a non-default rule, then errors, then warnings, then a
 * template-based rule with exactly one rule data. Anything else, including a non-IDisplayValue
 * item, gets the text brush. ProvideValue returns the instance for inline XAML use.
 */
using Melnotro.Controls.Wpf.Helpers;
using Melnotro.ConstraintsManager.UI.Models.Presenters;
using Melnotro.ConstraintsManager.UI.Models.Rules;
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using System.Windows.Markup;
using System.Windows.Media;
using Melnotro.ConstraintsManager.UI.Utils;

namespace Melnotro.ConstraintsManager.UI.Views.Converters
{
    public class RuleCellToForegroundConverter : MarkupExtension, IMultiValueConverter
    {
        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return this;
        }

        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            if (values[1] is bool isInEditMode && isInEditMode)
            {
                return ResourceHelper.GetSolidBrushByKey("TextBrush");
            }

            if (values[0] is IDisplayValue displayValue)
            {
                var rule = displayValue.Rule;
                // An empty cell of a non-default rule is dimmed. This check comes before
                // validation, so such a cell never shows error or warning colours.
                if (displayValue.IsEmpty && !rule.IsDefault)
                {
                    // A new brush is built on each call and its opacity is set to 0.6, so the
                    // shared colour resource is left unchanged.
                    var brush = new SolidColorBrush(ResourceHelper.GetResourceByKey<Color>("TextDisabledColor"));
                    brush.Opacity = 0.6;
                    return brush;
                }

                if (rule.HasValidationErrors)
                {
                    return ResourceHelper.GetSolidBrushByKey("ErrorBrush");
                }

                if (rule.HasValidationWarnings)
                {
                    return ResourceHelper.GetSolidBrushByKey("WarningBrush");
                }

                // Only a rule that uses a template and has exactly one rule data gets the
                // constraint-set colour. A count of 0 or 2 or more gets the text brush.
                if (rule.IsTemplateUsed && rule.NumberRuleDatas == 1)
                {
                    return ThemeUIHelper.ConstraintSetForeground;
                }
            }

            return ResourceHelper.GetSolidBrushByKey("TextBrush");
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            return [DependencyProperty.UnsetValue];
        }
    }
}
