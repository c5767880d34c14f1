/*
 * Declares an items control that also holds a single Content with its template and template
 * selector. It also has a set of state brushes, a corner radius and two flags for its default
 * style to use. No logic runs here: every property is a dependency property read and written
 * through GetValue/SetValue, so values can come from bindings, styles or triggers. How they are
 * drawn is left to the style looked up by this type.
 */
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.ComponentModel;
using System.Windows.Markup;
using System.Windows;
using System.Windows.Media;

namespace Melnotro.VariantManager.UI.Controls.Popups;

/// <summary>
/// ContentProperty makes a XAML child element set Content instead of being added to Items, so items
/// must be supplied through Items or ItemsSource.
/// </summary>
[DefaultProperty("Content")]
[ContentProperty("Content")]
public class PopupButtonEx : System.Windows.Controls.ItemsControl
{
    /// <summary>
    /// Content, ContentTemplate and ContentTemplateSelector give this ItemsControl the content slot
    /// a ContentControl would have. All three default to null.
    /// </summary>
    public static readonly DependencyProperty ContentProperty = DependencyProperty.Register("Content", typeof(object), typeof(PopupButtonEx), new FrameworkPropertyMetadata(null));
    public static readonly DependencyProperty ContentTemplateProperty = DependencyProperty.Register("ContentTemplate", typeof(DataTemplate), typeof(PopupButtonEx), new FrameworkPropertyMetadata(null));
    public static readonly DependencyProperty ContentTemplateSelectorProperty = DependencyProperty.Register("ContentTemplateSelector", typeof(DataTemplateSelector), typeof(PopupButtonEx), new FrameworkPropertyMetadata(null));
    /// <summary>
    /// The corner radius defaults to 3 on all four corners, and each state brush defaults to a
    /// named colour from Brushes; a style or a local value replaces these.
    /// </summary>
    public static readonly DependencyProperty CornerRadiusProperty = DependencyProperty.Register("CornerRadius", typeof(CornerRadius), typeof(PopupButtonEx), new PropertyMetadata(new CornerRadius(3.0)));
    public static readonly DependencyProperty DisabledBackgroundProperty = DependencyProperty.Register("DisabledBackground", typeof(Brush), typeof(PopupButtonEx), new PropertyMetadata(Brushes.Gray));
    public static readonly DependencyProperty DisabledBorderProperty = DependencyProperty.Register("DisabledBorder", typeof(Brush), typeof(PopupButtonEx), new PropertyMetadata(Brushes.DimGray));
    public static readonly DependencyProperty DisabledForegroundProperty = DependencyProperty.Register("DisabledForeground", typeof(Brush), typeof(PopupButtonEx), new PropertyMetadata(Brushes.Gray));
    public static readonly DependencyProperty FocusedBackgroundProperty = DependencyProperty.Register("FocusedBackground", typeof(Brush), typeof(PopupButtonEx), new PropertyMetadata(Brushes.DodgerBlue));
    public static readonly DependencyProperty FocusedBorderProperty = DependencyProperty.Register("FocusedBorder", typeof(Brush), typeof(PopupButtonEx), new PropertyMetadata(Brushes.CornflowerBlue));
    public static readonly DependencyProperty MouseOverBackgroundProperty = DependencyProperty.Register("MouseOverBackground", typeof(Brush), typeof(PopupButtonEx), new PropertyMetadata(Brushes.DodgerBlue));
    public static readonly DependencyProperty MouseOverBorderProperty = DependencyProperty.Register("MouseOverBorder", typeof(Brush), typeof(PopupButtonEx), new PropertyMetadata(Brushes.CornflowerBlue));
    public static readonly DependencyProperty PressedBackgroundProperty = DependencyProperty.Register("PressedBackground", typeof(Brush), typeof(PopupButtonEx), new PropertyMetadata(Brushes.DarkBlue));
    public static readonly DependencyProperty PressedBorderProperty = DependencyProperty.Register("PressedBorder", typeof(Brush), typeof(PopupButtonEx), new PropertyMetadata(Brushes.Black));
    /// <summary>
    /// Both flags default to false and, like the brushes, only affect the control through what its
    /// template binds to them.
    /// </summary>
    public static readonly DependencyProperty DropDownWidthAsButtonProperty = DependencyProperty.Register("DropDownWidthAsButton", typeof(bool), typeof(PopupButtonEx), new PropertyMetadata(false));
    public static readonly DependencyProperty IsCheckedProperty = DependencyProperty.Register("IsChecked", typeof(bool), typeof(PopupButtonEx), new PropertyMetadata(false));

    static PopupButtonEx()
    {
        // Overriding the style key makes WPF look up a theme style keyed by PopupButtonEx instead
        // of the ItemsControl style. Without it, the template that uses these brushes would not be
        // applied.
        DefaultStyleKeyProperty.OverrideMetadata(typeof(PopupButtonEx), new FrameworkPropertyMetadata(typeof(PopupButtonEx)));
    }

    /// <summary>
    /// IsChecked has no change callback or coercion, so setting it only stores the value for
    /// bindings and triggers to read.
    /// </summary>
    public bool IsChecked
    {
        get => (bool)GetValue(IsCheckedProperty);
        set => SetValue(IsCheckedProperty, value);
    }
    public object Content
    {
        get => GetValue(ContentProperty);
        set => SetValue(ContentProperty, value);
    }

    public DataTemplate ContentTemplate
    {
        get => (DataTemplate)GetValue(ContentTemplateProperty);
        set => SetValue(ContentTemplateProperty, value);
    }

    /// <summary>
    /// When both a template and a selector are set, which one is used depends on the presenter in
    /// the template, since this class only stores them.
    /// </summary>
    public DataTemplateSelector ContentTemplateSelector
    {
        get => (DataTemplateSelector)GetValue(ContentTemplateSelectorProperty);
        set => SetValue(ContentTemplateSelectorProperty, value);
    }

    public bool DropDownWidthAsButton
    {
        get => (bool)GetValue(DropDownWidthAsButtonProperty);
        set => SetValue(DropDownWidthAsButtonProperty, value);
    }

    /// <summary>
    /// The Focused, Pressed, MouseOver and Disabled brushes come as Background/Border pairs, and
    /// DisabledForeground is the only foreground brush. The getter casts hold because SetValue
    /// rejects values that are not of the registered Brush type.
    /// </summary>
    public Brush FocusedBackground
    {
        get => (Brush)GetValue(FocusedBackgroundProperty);
        set => SetValue(FocusedBackgroundProperty, value);
    }

    public Brush FocusedBorder
    {
        get => (Brush)GetValue(FocusedBorderProperty);
        set => SetValue(FocusedBorderProperty, value);
    }

    public Brush PressedBorder
    {
        get => (Brush)GetValue(PressedBorderProperty);
        set => SetValue(PressedBorderProperty, value);
    }

    public Brush PressedBackground
    {
        get => (Brush)GetValue(PressedBackgroundProperty);
        set => SetValue(PressedBackgroundProperty, value);
    }

    public Brush MouseOverBorder
    {
        get => (Brush)GetValue(MouseOverBorderProperty);
        set => SetValue(MouseOverBorderProperty, value);
    }

    public Brush MouseOverBackground
    {
        get => (Brush)GetValue(MouseOverBackgroundProperty);
        set => SetValue(MouseOverBackgroundProperty, value);
    }

    public Brush DisabledBackground
    {
        get => (Brush)GetValue(DisabledBackgroundProperty);
        set => SetValue(DisabledBackgroundProperty, value);
    }

    public Brush DisabledBorder
    {
        get => (Brush)GetValue(DisabledBorderProperty);
        set => SetValue(DisabledBorderProperty, value);
    }

    public Brush DisabledForeground
    {
        get => (Brush)GetValue(DisabledForegroundProperty);
        set => SetValue(DisabledForegroundProperty, value);
    }

    /// <summary>
    /// CornerRadius is a struct, so the getter unboxes a value and never returns null.
    /// </summary>
    public CornerRadius CornerRadius
    {
        get => (CornerRadius)GetValue(CornerRadiusProperty);
        set => SetValue(CornerRadiusProperty, value);
    }
}
