/*
 * Maps a bool to one of two configurable cursors for a WPF binding, and maps a cursor back by
 * comparing it with TrueCursor.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Input;

namespace InteractiveProperties.Providers.CSTR.Views.Converters
{
    public class BoolToCursorConverter : IValueConverter
    {
        public Cursor TrueCursor
        {
            get;
            set;
        }

        public Cursor FalseCursor
        {
            get;
            set;
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Any non-null converter parameter yields FalseCursor, whatever the value.
            if (parameter != null)
            {
                return FalseCursor;
            }

            // Unboxing throws if the value is null or is not a bool.
            var selected = (bool)value;
            if (!selected)
            {
                return FalseCursor;
            }

            return TrueCursor;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Any cursor other than TrueCursor, and any value that is not a cursor, converts back
            // to false.
            if (value is Cursor cursor)
            {
                return cursor == TrueCursor;
            }

            return false;
        }
    }
}
