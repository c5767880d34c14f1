/*
 * Decides whether a scope editor inside a grid cell is shown. Only FromScope and ToScope columns
 * whose value is an AdvancedScopeExpressionModel can be visible, and the converter parameter picks
 * which kind of expression the editor serves.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using Melnotro.ConstraintsManager.UI.Models.Advanced;
using DevExpress.Xpf.Grid;

namespace Melnotro.ConstraintsManager.UI.Views.Converters
{
    public class ScopeColumnToVisibilityConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var editableDataObject = value as GridColumnData;
            if (editableDataObject == null)
            {
                return Visibility.Collapsed;
            }


            // A null Column yields a null FieldName, which matches neither name, so the result is
            // collapsed.
            if (editableDataObject.Column?.FieldName != "FromScope" &&
                editableDataObject.Column?.FieldName != "ToScope")
            {
                return Visibility.Collapsed;
            }

            // Without a parameter the editor stays collapsed, even for a scope model.
            if (editableDataObject.Value is AdvancedScopeExpressionModel model && parameter is not null)
            {
                var parameterValue = parameter.ToString();
                // "Named" shows named expressions and "Custom" shows the rest. For example, a
                // named expression is visible under "Named" and collapsed under "Custom". Any
                // other parameter text is always visible.
                if (parameterValue == "Named")
                {
                    return model.IsNamedExpression ? Visibility.Visible : Visibility.Collapsed;
                }
                else if (parameterValue == "Custom")
                {
                    return model.IsNamedExpression ? Visibility.Collapsed : Visibility.Visible;
                }
                else
                {
                    return Visibility.Visible;
                }
            }

            return Visibility.Collapsed;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return DependencyProperty.UnsetValue;
        }
    }
}
