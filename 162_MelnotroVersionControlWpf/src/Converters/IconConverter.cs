/*
 * Loads a named icon through Icons and reads the converter parameter as a scale factor to choose
 * the small or the large size.
 */
using System.Globalization;
using System.Windows.Data;

namespace Melnotro.VersionControl.Wpf.Converters
{
    public class IconConverter : IValueConverter
    {
        public object Convert(object value, System.Type targetType, object parameter, CultureInfo culture)
        {
            float factor = 1.0f;
            if (parameter != null)
            {
                // When parsing fails, TryParse sets factor to 0, so a bad parameter gives the
                // small icon. A parameter that is not a string throws on the cast.
                float.TryParse((string)parameter, out factor);
            }

            // Only a factor strictly above 1 picks the 32-pixel icon. For example, "2" gives
            // large, while "1", "0.5" or no parameter give small.
            return !(factor > 1) ? 
                Icons.GetSmallIcon((string)value)
                : Icons.GetLargeIcon((string)value);
        }

        public object ConvertBack(object value, System.Type targetType, object parameter, CultureInfo culture)
        {
            throw new System.NotSupportedException();
        }
    }
}
