/*
 * Shows a value with a trailing percent sign, and parses such text back into a double. Input that
 * is empty or cannot be parsed is returned unchanged.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace Melnotro.Common.Dialogs.PrintPreviewDialog.Converters
{
  [ValueConversion(typeof(double), typeof(string))]
  public class PercentToStringConverter : IValueConverter
  {
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
      return $"{value}%";
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
      if (string.IsNullOrEmpty(value.ToString()))
      {
        return value;
      }

      // "150%" becomes 150.0. The parse uses the current thread culture, not the culture argument.
      if (!double.TryParse(value.ToString()!.TrimEnd('%'), out var result))
      {
        return value;
      }

      return result;
    }
  }
}
