/*
 * Turns a TObjectId binding value into a display label: pad objects give "Pad", via objects give
 * "Via" and every other value gives "Unknown". The conversion works in one direction only.
 */
using System;
using System.Windows.Data;
using RT_PCB;

namespace Melnotro.PVLIB.DocumentViews.Converters
{
    public class TObjectIDToDisplayTypeConverter : IValueConverter
    {
        private const string UnknownString = "Unknown";

        public object Convert(object value,
                              Type targetType,
                              object parameter,
                              System.Globalization.CultureInfo culture)
        {
            // Numeric values that are not named TObjectId members return Unknown before the cast.
            if (!Enum.IsDefined(typeof(TObjectId), value))
            {
                return UnknownString;
            }

            switch ((TObjectId)value)
            {
            case TObjectId.ePadObject:
                return "Pad";
            case TObjectId.eViaObject:
                return "Via";
            default:
                return UnknownString;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Converting a label back to an id is not supported.
            throw new NotSupportedException();
        }
    }
}
