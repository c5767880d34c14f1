/*
 * Shows TExtendedHoleType values as display names by using the enum's integer value as an index
 * into a static name list, and maps names back through their index.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Data;
using RT_PCB;

namespace Melnotro.Common.Dialogs.FabricationDialog.Converters
{
    public class HoleTypeToStringConverter : IValueConverter
    {
      private static List<string> holeTypeName = new List<string>
      {
        "Round", "Square", "Slot"
      };
      /// <summary>
      /// The static list is shared by every instance. A replacement list must keep each name at the
      /// index of its enum value.
      /// </summary>
      public static List<string> HoleTypeNames
      {
        get
        {
          return holeTypeName;
        }
        set
        {
          holeTypeName = value;
        }
      }

      public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
      {
        TExtendedHoleType holeType = (TExtendedHoleType)value;
        int type = (int)holeType;

        // Out-of-range values fall back to the first name. For example, 3 with three names gives
        // "Round".
        if (type < 0 || type >= HoleTypeNames.Count)
        {
          return HoleTypeNames[0];
        }
        return HoleTypeNames[type];
      }

      public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
      {
        // A name not in the list has index -1, which is cast to the enum as is.
        return (TExtendedHoleType)HoleTypeNames.IndexOf((string)value);
      }
    }
}
