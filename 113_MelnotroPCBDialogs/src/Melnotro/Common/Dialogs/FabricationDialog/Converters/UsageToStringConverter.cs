/*
 * Shows TApertureUsage values as display names, for example 1 as "Drawing", and maps names back by
 * their position in a static list shared by every instance.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using RT_GerberOutputs;

namespace Melnotro.Common.Dialogs.FabricationDialog.Converters
{
    public class UsageToStringConverter : IValueConverter
    {
        private static List<string> useForNames = new List<string>
        {
          "Flashing", "Drawing", "Anything"
        };
        public static List<string> UseForNames
        {
          get { return useForNames; }
          set { useForNames = value; }
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
          int Usage = (int)value;
          // Negative values fall back to "Flashing", the first name. Other values index the list
          // directly, so names must stay in enum order.
          if (Usage < 0)
          {
            return UseForNames[0];
          }
          return UseForNames[Usage];
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
          // A name missing from the list gives -1, which is cast to TApertureUsage.
          return (TApertureUsage)useForNames.IndexOf((string)value);
        }
    }
}
