/*
 * Converts between one SortingType value, set in RequiredSortingType, and a check state. Convert
 * reports whether the bound SortingType equals RequiredSortingType, and ConvertBack writes that
 * value back only when the state becomes true.
 */
using Melnotro.License.FrameViews.ViewModels.Licensing.Parts;
using System;
using System.Globalization;
using System.Windows.Data;

namespace Melnotro.License.FrameViews.Converters;

public class SortingTypeToBoolConverter : IValueConverter
{
    public SortingType RequiredSortingType { get; set; }

    /// <inheritdoc/>
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        if (value is SortingType sortingType)
        {
            return sortingType == RequiredSortingType;
        }

        return false;
    }

    /// <inheritdoc/>
    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        // Unchecking, or any null or non-bool input, returns Binding.DoNothing, so clearing this
        // choice never changes the source.
        if (value is not bool checkStatus || !checkStatus)
        {
            return Binding.DoNothing;
        }

        return RequiredSortingType;
    }
}
