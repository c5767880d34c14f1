/*
 * Lets the user step a two-way-bound selected item backward and forward through a list, using next
 * and previous buttons taken from the control's template. Each button gets a command whose enabled
 * state depends on where the selected item sits in the list. Replacing the list or changing the
 * selection re-evaluates both commands, so the buttons enable and disable as the position changes.
 * Changes made inside the same list do not trigger this, because the callback only runs when the
 * property itself is set.
 */
using Melnotro.Controls.Wpf;
using System;
using System.Collections;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using Button = System.Windows.Controls.Button;

namespace Melnotro.Edp.UI.Controls;

public class ItemsNavigator : global::System.Windows.Controls.UserControl
{
  public static readonly DependencyProperty ItemsProperty;

  public static readonly DependencyProperty SelectedItemProperty;

  public static readonly DependencyProperty ShowItemAsTextProperty;

  public static readonly DependencyProperty AlwaysVisibleProperty;

  private Button buttonNext;

  private Button buttonPrevious;

  static ItemsNavigator()
  {
    ItemsProperty = global::System.Windows.DependencyProperty.Register("Items", typeof(IList), typeof(ItemsNavigator), new global::System.Windows.PropertyMetadata(null, new global::System.Windows.PropertyChangedCallback(global::Melnotro.Edp.UI.Controls.ItemsNavigator.OnItemsChanged)));
    SelectedItemProperty = global::System.Windows.DependencyProperty.Register("SelectedItem", typeof(object), typeof(ItemsNavigator), new global::System.Windows.FrameworkPropertyMetadata((object?)null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, new PropertyChangedCallback(OnSelectedItemChanged)));
    ShowItemAsTextProperty = DependencyProperty.Register(nameof(ShowItemAsText), typeof(bool), typeof(ItemsNavigator), new PropertyMetadata(false));
    AlwaysVisibleProperty = DependencyProperty.Register("ShowAlways", typeof(bool), typeof(ItemsNavigator), new PropertyMetadata(false));
    // Makes the control use a style keyed to its own type, and that style's template must provide
    // the two named buttons.
    global::System.Windows.FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(global::Melnotro.Edp.UI.Controls.ItemsNavigator), new global::System.Windows.FrameworkPropertyMetadata(typeof(global::Melnotro.Edp.UI.Controls.ItemsNavigator)));
  }

  private static void OnItemsChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
  {
    ((ItemsNavigator)d).RaiseCanExecuteChanged();
  }

  private static void OnSelectedItemChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
  {
    ((ItemsNavigator)d).RaiseCanExecuteChanged();
  }

  public IList Items
  {
    get => (IList)GetValue(ItemsProperty);
    set => SetValue(ItemsProperty, value);
  }

  public object? SelectedItem
  {
    get => GetValue(SelectedItemProperty);
    set => SetValue(SelectedItemProperty, value);
  }

  public bool ShowItemAsText
  {
    get => (bool)GetValue(ShowItemAsTextProperty);
    set => SetValue(ShowItemAsTextProperty, value);
  }

  public bool AlwaysVisible
  {
    get => (bool)GetValue(AlwaysVisibleProperty);
    set => SetValue(AlwaysVisibleProperty, value);
  }

  public override void OnApplyTemplate()
  {
    base.OnApplyTemplate();
    // Both template parts must exist, because the commands are assigned without a null check.
    buttonNext = GetTemplateChild("PART_ButtonNext") as Button;
    buttonNext!.Command = new SimpleCommand(NavigateToNext, CanNavigateToNext, false);
    buttonPrevious = GetTemplateChild("PART_ButtonPrevious") as Button;
    buttonPrevious!.Command = new SimpleCommand(NavigateToPrevious, CanNavigateToPrevious, false);
  }

  private void NavigateToNext()
  {
    // Only reached when CanNavigateToNext allows it, so index + 1 is always inside the list.
    int currentIndex = Items.IndexOf(SelectedItem!);
    SelectedItem = Items[currentIndex + 1];
  }

  private bool CanNavigateToNext()
  {
    if (Items == null)
    {
      return false;
    }

    int currentIndex = Items.IndexOf(SelectedItem!);
    // Example: with 3 items and the selection at index 1, the result is true, and next moves to
    // index 2; at index 2 the test is 2 < 2, which is false. A selection missing from the list
    // gives -1 and disables the button.
    return currentIndex >= 0 && currentIndex < Items.Count - 1;
  }

  private void NavigateToPrevious()
  {
    int currentIndex = Items.IndexOf(SelectedItem!);
    SelectedItem = Items[currentIndex - 1];
  }

  private bool CanNavigateToPrevious()
  {
    if (Items == null)
    {
      return false;
    }

    int currentIndex = Items.IndexOf(SelectedItem!);
    // Disabled both at the first item (index 0) and when the selection is not in the list (-1).
    return currentIndex > 0;
  }

  /// <summary>
  /// Before the template is applied the buttons are null, and this does nothing.
  /// </summary>
  private void RaiseCanExecuteChanged()
  {
    (buttonNext?.Command as RelayCommand<object?>)?.RaiseCanExecuteChanged();
    (buttonPrevious?.Command as RelayCommand<object?>)?.RaiseCanExecuteChanged();
  }
}
