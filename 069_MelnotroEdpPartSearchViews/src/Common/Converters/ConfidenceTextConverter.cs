/*
 * Shows a confidence as its rounded 0 to 10 score, using the same scale as the pie brush: 0.87
 * becomes 8.7, shown as "9". ConvertBack leaves the source untouched.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace Melnotro.Edp.PartSearch.Views.Common.Converters
{
    [ValueConversion(typeof(double), typeof(string))]
    public sealed class ConfidenceTextConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var matchConfidence = (double)value;
            var score = System.Convert.ToInt32(matchConfidence * 10);
            return score.ToString();
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) =>
            Binding.DoNothing;
    }
}
