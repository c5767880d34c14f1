/*
 * Appends a space and Unit to a value for display, and strips Unit again on the way back. As a
 * MarkupExtension that returns itself, it can be created inline in XAML with Unit set there.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Markup;

namespace Melnotro.Common.Dialogs.PrintPreviewDialog.Converters
{
  [ValueConversion(typeof(string), typeof(string))]
  public class AddUnitConverter : MarkupExtension, IValueConverter
  {
    public string Unit { get; set; } = null!;

    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
      return $"{value} {this.Unit}";
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
      var strValue = value.ToString()!.TrimEnd();

      if (string.IsNullOrEmpty(strValue))
      {
        // Empty or whitespace-only input is handed back unchanged.
        return value;
      }

      if (!strValue.EndsWith(this.Unit))
      {
        return value;
      }

      // With Unit "mm", "12 mm " is trimmed to "12 mm", the "mm" is cut off, and the result is
      // "12".
      return strValue.Substring(0, strValue.Length - this.Unit.Length).TrimEnd();
    }

    public override object ProvideValue(IServiceProvider serviceProvider)
    {
      return this;
    }
  }
}
