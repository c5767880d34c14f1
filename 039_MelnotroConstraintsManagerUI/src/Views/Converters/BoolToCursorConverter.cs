using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Input;

namespace Melnotro.ConstraintsManager.UI.Views.Converters
{
    /// <summary>
    /// Maps a bool to one of two configurable cursors; either cursor may be left null.
    /// </summary>
    public class BoolToCursorConverter : IValueConverter
    {                 
        public Cursor TrueCursor { get; set; }
        public Cursor FalseCursor { get; set; }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // With no converter parameter the value must be a bool, or the cast throws; with any
            // parameter the result is FalseCursor.
            if (parameter == null)
                return ((bool)value) ? TrueCursor : FalseCursor;
            return FalseCursor;
        }

        /// <summary>
        /// Only an exact match with TrueCursor reads back as true; anything else, including a
        /// non-cursor value, gives false.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is Cursor cursor)
            {
                return cursor == TrueCursor;
            }
            return false;
        }
    }
}
