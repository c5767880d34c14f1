/*
 * Picks a foreground brush for a constraint grid cell from five bound values: the item, an
 * edit-mode flag, an emptiness flag, and error and warning flags. Edit mode wins first, then a
 * non-empty IConstraintData gets the constraint-set foreground, then errors beat warnings, and all
 * other cases fall back to the text brush. ProvideValue returns the instance, so XAML can use it
 * inline.
 */
using Melnotro.ConstraintsManager.Abstractions;
using Melnotro.Controls.Wpf.Helpers;
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using System.Windows.Markup;
using Melnotro.ConstraintsManager.UI.Utils;

namespace Melnotro.ConstraintsManager.UI.Views.Converters
{
    public class ConstraintCellToForegroundConverter : MarkupExtension, IMultiValueConverter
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

            // When the item is IConstraintData with a bool emptiness flag, the error and warning
            // flags are never read, and an empty item falls through to the text brush.
            if (values[0] is IConstraintData && values[2] is bool isEmpty)
            {
                if (!isEmpty)
                {
                    return ThemeUIHelper.ConstraintSetForeground;
                }
            }
            else
            {
                // This branch reads values[3] and values[4], so the binding must supply at least
                // five values, or indexing throws.
                if (values[3] is bool hasValidationErrors && hasValidationErrors)
                {
                    return ResourceHelper.GetSolidBrushByKey("ErrorBrush");
                }

                if (values[4] is bool hasValidationWarnings && hasValidationWarnings)
                {
                    return ResourceHelper.GetSolidBrushByKey("WarningBrush");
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
