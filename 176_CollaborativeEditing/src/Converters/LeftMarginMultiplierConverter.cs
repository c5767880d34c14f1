/*
 * Turns a TreeViewItem into a left-only Thickness that grows with nesting: depth comes from
 * walking visual parents, an int parameter adds extra levels, and each level adds Length on top of
 * AdditionalIndent.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;

namespace CollaborativeEditing.Converters;

/// <summary>
///     Represents a converter that is based on tree depth and adjusts the left margin proportionally.
/// </summary>
public class LeftMarginMultiplierConverter : IValueConverter
{
    public double Length { get; set; }
    public double AdditionalIndent { get; set; }

    public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
    {
        if (value is not TreeViewItem item)
        {
            return new Thickness(0.0);
        }

        var depth = GetDepth(item);

        if (parameter is int treeDepth)
        {
            depth += treeDepth;
        }

        // Example: with Length 19 and AdditionalIndent 4, an item two levels below a root item,
        // with parameter 1, has depth 3 and gets a left margin of 19 * 3 + 4 = 61.
        return new Thickness(Length * depth + AdditionalIndent, 0.0, 0.0, 0.0);
    }

    public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture) => throw new NotSupportedException();

    public int GetDepth(TreeViewItem item)
    {
        TreeViewItem parent;

        // The loop body always returns, so this acts as an if: the depth is one more than the
        // parent's, and an item with no TreeViewItem parent has depth 0.
        while ((parent = GetParent(item)) != null)
        {
            return GetDepth(parent) + 1;
        }

        return 0;
    }

    private TreeViewItem GetParent(TreeViewItem item)
    {
        var parent = item is not null ? VisualTreeHelper.GetParent(item) : null;

        while (parent is not null && parent is not TreeViewItem && parent is not TreeView)
        {
            parent = VisualTreeHelper.GetParent(parent);
        }

        return parent as TreeViewItem;
    }
}
