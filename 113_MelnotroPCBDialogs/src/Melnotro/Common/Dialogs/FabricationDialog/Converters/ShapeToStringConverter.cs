/*
 * Shows aperture shape integers as display names by using each value as a list index, and maps
 * names back to TApertureShape by their position.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Data;

namespace Melnotro.Common.Dialogs.FabricationDialog.Converters
{
  public class ShapeToStringConverter : IValueConverter
  {
    private static List<string> shapeNames = new List<string>
      {
      "Round", "Rectangle", "Rounded Rectangle", "Octagon", "Relief", "Oval Relief", "Square Relief", "Rectangle Relief"
      };
    public static List<string> ShapeNames
    {
      get { return shapeNames; }
      set { shapeNames = value; }
    }

    public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
    {
      int shape = (int)value;
      // Negative values fall back to the first name. Any other value indexes the list directly, so
      // the list must keep one name per shape at the enum's position.
      if (shape < 0)
      {
        return ShapeNames[0];
      }
      return ShapeNames[shape];
    }

    public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
    {
      // A name missing from the list gives -1, which is cast to TApertureShape as is.
      return (RT_GerberOutputs.TApertureShape)shapeNames.IndexOf((string)value);
    }
  }
}
