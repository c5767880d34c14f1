/*
 * Maps a DevExpress ColumnSortOrder to one of three content objects set as properties: Ascending
 * to ContentUp, Descending to ContentDown, and None or any other value to ContentEmpty.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using DevExpress.Data;

namespace Melnotro.Edp.ComponentSearch.View.Converters
{
    public class SortOrderToContentConverter : IValueConverter
    {
        public object? ContentUp { get; set; }

        public object? ContentDown { get; set; }

        public object? ContentEmpty { get; set; }

        public object? Convert(object? value, Type? targetType, object? parameter, CultureInfo? culture)
        {
            // A null or non-ColumnSortOrder value throws instead of returning ContentEmpty.
            if (!(value is ColumnSortOrder sortOrder))
            {
                throw new ArgumentException("Unexpected type");
            }

            switch (sortOrder)
            {
                case ColumnSortOrder.Ascending:
                    return ContentUp;
                case ColumnSortOrder.Descending:
                    return ContentDown;
                case ColumnSortOrder.None:
                default:
                    return ContentEmpty;
            }
        }

        public object? ConvertBack(object? value, Type? targetType, object? parameter, CultureInfo? culture)
        {
            // The converter is one-way only, and a TwoWay binding would throw here when the target
            // changes.
            throw new NotSupportedException();
        }
    }
}
