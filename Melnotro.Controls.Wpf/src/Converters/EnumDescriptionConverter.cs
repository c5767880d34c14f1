using System;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Data;

namespace Melnotro.Controls.Wpf.Converters
{
    /// <summary>
    /// Shows an enum value by the text of its [Description] attribute, or by its name when it has
    /// none. Null stays null.
    /// </summary>
    public class EnumDescriptionConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null)
                return null;
            if (!(value is Enum))
                return value.ToString();
            var name = value.ToString();
            var field = value.GetType().GetField(name);
            if (field == null)
                return name;
            var attribute = (DescriptionAttribute)Attribute.GetCustomAttribute(field, typeof(DescriptionAttribute));
            return attribute?.Description ?? name;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
