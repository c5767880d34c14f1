using System;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Melnotro.Edp.Search.Common.View.Controls;

namespace Melnotro.Edp.Search.Common.View;

/// <summary>
/// Converts suitable width for ToggleContentControl category filter.
/// </summary>
public class FilterCategoryHeaderConverter : DependencyObject, System.Windows.Data.IMultiValueConverter
{
    /// <summary>
    /// Delta between actual width of the ToggleContentControl and the header.
    /// </summary>
    public double Delta { get; set; }

    /// <summary>
    /// Default value which can be used if suitable width cannot be calculated.
    /// </summary>
    public double DefaultValue { get; set; }

    /// <inheritdoc />
    public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
    {
        // Only the first ToggleContentControl among the bound values is used; any other values
        // serve just to retrigger the conversion.
        ToggleContentControl filterCategory = values.OfType<ToggleContentControl>().FirstOrDefault();
        if (filterCategory == null)
        {
            return DefaultValue;
        }

        // An explicitly set Width wins. NaN means Auto, and zero is skipped so the header is never
        // sized negative from an unmeasured control. With Width 200 and Delta 20 the header gets
        // 180.
        if (!double.IsNaN(filterCategory.Width) && !double.IsInfinity(filterCategory.Width) &&
            filterCategory.Width != 0)
        {
            return filterCategory.Width - Delta;
        }

        // Without a fixed Width, the rendered bounds of the visual subtree are the fallback; they
        // come back empty before the first layout pass.
        Rect elementBounds = System.Windows.Media.VisualTreeHelper.GetDescendantBounds(filterCategory);
        double width = elementBounds.Width;
        if (!double.IsNaN(width) && !double.IsInfinity(width) &&
            elementBounds.Width != 0)
        {
            return width - Delta;
        }

        // DefaultSize is the last measured source before falling back to DefaultValue, which is
        // returned as is without subtracting Delta.
        if (!double.IsNaN(filterCategory.DefaultSize) && !double.IsInfinity(filterCategory.DefaultSize))
        {
            return filterCategory.DefaultSize - Delta;
        }

        return DefaultValue;
    }

    /// <inheritdoc />
    public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
    {
        // One-way converter: the binding source is never updated.
        return [DependencyProperty.UnsetValue];
    }
}
