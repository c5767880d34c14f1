/*
 * Grid column definition with a Visible flag that hides the column by coercing Width and MinWidth
 * to zero. Toggling Visible re-runs both coercions. Because coercion never replaces the stored
 * value, a star or fixed width set in markup comes back when the column is shown again.
 */
using System.Windows;
using System.Windows.Controls;

namespace Melnotro.ProjectDialogs.UI.Controls;

public class ColumnDefinitionEx : ColumnDefinition
{
    public static readonly DependencyProperty VisibleProperty;

    public bool Visible
    {
        get => (bool)GetValue(VisibleProperty);
        set => SetValue(VisibleProperty, value);
    }

    /// <summary>
    /// The metadata overrides keep the usual defaults, a width of 1* and a minimum of 0, and only
    /// add the coercion callbacks.
    /// </summary>
    static ColumnDefinitionEx()
    {
        VisibleProperty = DependencyProperty.Register(nameof(Visible), typeof(bool), typeof(ColumnDefinitionEx), new PropertyMetadata(true, OnVisibleChanged));

        WidthProperty.OverrideMetadata(typeof(ColumnDefinitionEx),
            new FrameworkPropertyMetadata(new GridLength(1, GridUnitType.Star), null, CoerceWidth));
        MinWidthProperty.OverrideMetadata(typeof(ColumnDefinitionEx),
            new FrameworkPropertyMetadata(0.0, null, CoerceMinWidth));
    }

    public static void SetVisible(DependencyObject obj, bool isVisible)
    {
        obj.SetValue(VisibleProperty, isVisible);
    }

    public static bool GetVisible(DependencyObject obj)
    {
        return (bool)obj.GetValue(VisibleProperty);
    }

    private static void OnVisibleChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e)
    {
        obj.CoerceValue(WidthProperty);
        obj.CoerceValue(MinWidthProperty);
    }

    /// <summary>
    /// The second argument is the uncoerced Width, which is returned unchanged while the column is
    /// visible.
    /// </summary>
    private static object CoerceWidth(DependencyObject obj, object isVisible)
    {
        if (!((ColumnDefinitionEx)obj).Visible)
        {
            // zero width, but enable star sizing still working after SetVisibility change to false->true 
            return new GridLength(0);
        }

        return isVisible;
    }

    /// <summary>
    /// MinWidth is zeroed as well; otherwise a non-zero minimum would keep a hidden column wide.
    /// </summary>
    private static object CoerceMinWidth(DependencyObject obj, object isVisible)
    {
        if (!((ColumnDefinitionEx)obj).Visible)
        {
            // zero width, but enable star sizing still working after SetVisibility change to false->true 
            return 0.0;
        }

        return isVisible;
    }
}
