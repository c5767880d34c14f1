/*
 * Colors a result by its percentage. The value is converted to a double, AnalyzeResultHelper
 * classifies it as Ok, Warning or Error, and the matching brush is fetched from resources.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using Melnotro.Controls.Wpf.Helpers;
using PDNAnalyzer.UI.Enums;
using PDNAnalyzer.UI.Helpers;

namespace PDNAnalyzer.UI.Converters;

public class ResultPercentageToBrushConverter : IValueConverter
{
    #region IValueConverter Members
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        try
        {
            // A value that is not IConvertible throws InvalidCastException, which the catch below
            // turns into the success brush; null converts to 0.
            double percentage = System.Convert.ToDouble(value);

            return AnalyzeResultHelper.GetResultFromPercentage(percentage) switch
            {
                AnalyzeResult.Ok => ResourceHelper.GetSolidBrushByKey("SuccessBrush"),
                AnalyzeResult.Warning => ResourceHelper.GetSolidBrushByKey("WarningBrush"),
                AnalyzeResult.Error => ResourceHelper.GetSolidBrushByKey("ErrorBrush"),
                _ => throw new ArgumentOutOfRangeException()
            };
        }
        catch (System.InvalidCastException)
        {
            return ResourceHelper.GetSolidBrushByKey("SuccessBrush");
        }
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        return DependencyProperty.UnsetValue;
    }
    #endregion
}
