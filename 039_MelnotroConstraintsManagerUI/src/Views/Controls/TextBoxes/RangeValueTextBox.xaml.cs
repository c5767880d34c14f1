/*
 * A value box that switches between a display TextBox, PART_Display, and a DimValueEditBox,
 * PART_Edit. Focus, keyboard focus or a mouse press switches to the edit part, and losing focus
 * switches back. Value binds two-way by default, and each change refreshes the edit part's binding
 * so it shows updates made elsewhere. IsReadOnly blocks both switches.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Melnotro.ConstraintsManager.UI.Utils;
using Melnotro.Data.Dimensional;
using Melnotro.Data.Dimensional.Wpf;

namespace Melnotro.ConstraintsManager.UI.Views.Controls.TextBoxes;

public partial class RangeValueTextBox : UserControl
{
    #region Dependency Properties
    public static readonly DependencyProperty ValueProperty =
        DependencyProperty.Register(nameof(Value), typeof(DimValue?), typeof(RangeValueTextBox),
            new FrameworkPropertyMetadata(ValueChanged) { BindsTwoWayByDefault = true });

    public bool IsReadOnly
    {
        get => (bool)GetValue(IsReadOnlyProperty);
        set => SetValue(IsReadOnlyProperty, value);
    }
    public static readonly DependencyProperty IsReadOnlyProperty =
        DependencyProperty.Register(nameof(IsReadOnly), typeof(bool), typeof(RangeValueTextBox),
            new PropertyMetadata(false));

    public DimValue? MaxValue
    {
        get => (DimValue?)GetValue(MaxValueProperty);
        set => SetValue(MaxValueProperty, value);
    }
    public static readonly DependencyProperty MaxValueProperty =
        DependencyProperty.Register(nameof(MaxValue), typeof(DimValue?), typeof(RangeValueTextBox),
            new PropertyMetadata(default));

    public DimValue? MinValue
    {
        get => (DimValue?)GetValue(MinValueProperty);
        set => SetValue(MinValueProperty, value);
    }
    public static readonly DependencyProperty MinValueProperty =
        DependencyProperty.Register(nameof(MinValue), typeof(DimValue?), typeof(RangeValueTextBox),
            new PropertyMetadata(default));

    public DimValue? Value
    {
        get => (DimValue?)GetValue(ValueProperty);
        set => SetValue(ValueProperty, value);
    }
    #endregion

    private static void ValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        if (d is RangeValueTextBox textbox)
        {
            // Pulls the new Value through the edit part's own binding; the call does nothing while
            // the part does not exist.
            textbox.PART_Edit?.GetBindingExpression(DimValueEditBox.ValueProperty)?.UpdateTarget();
        }
    }

    public RangeValueTextBox()
    {
        InitializeComponent();
    }

    #region Internal methods
    private void OnDisplayGotFocus(object sender, RoutedEventArgs e)
    {
        OnGotFocusImpl();
    }

    private void OnGotFocusImpl()
    {
        if (IsReadOnly)
        {
            return;
        }
        // Swaps the two parts and refreshes the edit part's Value from its binding. It then
        // rewrites the edit text from that value, formatted with its DimPreferences, so text left
        // from an earlier edit is replaced.
        if (PART_Display is not null)
        {
            PART_Display.Visibility = Visibility.Collapsed;
            PART_Edit.Visibility = Visibility.Visible;
            PART_Edit.InvalidateVisual();
            PART_Edit.GetBindingExpression(DimValueEditBox.ValueProperty)?.UpdateTarget();
            PART_Edit.Text = PART_Edit.Value?.ToString(null, PART_Edit.DimPreferences, false);

            // The inner TextBox named PART_TextBox gets keyboard focus and the display's caret
            // index, so the caret stays at the same position. When no such box is found, focus is
            // left unchanged.
            if (FindChildHelper.FindChild<TextBox>(PART_Edit, "PART_TextBox") is { } box)
            {
                Keyboard.Focus(box);
                box.CaretIndex = PART_Display.CaretIndex;
            }
        }
    }

    private void OnEditLostFocus(object sender, RoutedEventArgs e)
    {
        OnLostFocus();
    }

    private void OnLostFocus()
    {
        if (IsReadOnly)
        {
            return;
        }
        if (PART_Edit is not null)
        {
            // Showing the display again and refreshing its Text binding makes it show the current
            // value.
            PART_Display.Visibility = Visibility.Visible;
            PART_Edit.Visibility = Visibility.Collapsed;
            PART_Display.GetBindingExpression(TextBox.TextProperty)?.UpdateTarget();
        }
    }

    private void OnGotKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
    {
        OnGotFocusImpl();
    }

    private void OnLostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
    {
        OnLostFocus();
    }

    /// <summary>
    /// A press starts the switch to editing in the preview phase, before the display TextBox
    /// handles it.
    /// </summary>
    private void OnPreviewMouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
    {
        OnGotFocusImpl();
    }
    #endregion
}
