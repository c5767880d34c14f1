using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Input;

namespace Melnotro.Edp.ComponentSearch.View.Converters
{
    public class BoolToCursorConverter : IValueConverter
    {
        /// <summary>
        /// True gives the wait cursor and false gives the arrow. Any parameter gives the arrow. A
        /// null or non-bool value throws on the cast.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (parameter == null)
            {
                return (bool)value ? Cursors.Wait : Cursors.Arrow;
            }
            return Cursors.Arrow;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value is Cursor v ? (v == Cursors.Wait) : (object)false;
        }
    }
}
