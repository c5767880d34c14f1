/*
 * Turns a committed choice in a ComboBox into a call of AddNewItemCommand. Pressing Enter runs the
 * command with AddNewItemParameter, then either clears the selection and text (when ClearOnSubmit
 * is set) or sets the selected item to that parameter. A mouse click on an item in the open
 * drop-down first selects the clicked item's data, then raises a synthetic PreviewKeyDown for
 * Enter on the combo box. Clicks and Enter therefore take the same path through OnKeyDown.
 */
using DevExpress.Mvvm.UI.Interactivity;
using System.Windows;
using System.Windows.Input;
using Melnotro.Controls.Wpf;

namespace Melnotro.ConstraintsManager.UI.Views.Behaviors
{
    public class ScopeComboBoxOnEnterBehavior : Behavior<ComboBox>
    {
        public static readonly DependencyProperty AddNewItemCommandProperty =
            DependencyProperty.Register("AddNewItemCommand", typeof(ICommand), typeof(ScopeComboBoxOnEnterBehavior), new PropertyMetadata(default(ICommand)));

        public static readonly DependencyProperty AddNewItemParameterProperty =
            DependencyProperty.Register("AddNewItemParameter", typeof(object), typeof(ScopeComboBoxOnEnterBehavior), new PropertyMetadata(default(object?)));

        public static readonly DependencyProperty ClearOnSubmitProperty =
            DependencyProperty.Register("ClearOnSubmit", typeof(bool), typeof(ScopeComboBoxOnEnterBehavior), new PropertyMetadata(false));

        public bool ClearOnSubmit
        {
            get => (bool)GetValue(ClearOnSubmitProperty);
            set => SetValue(ClearOnSubmitProperty, value);
        }

        public object? AddNewItemParameter
        {
            get => GetValue(AddNewItemParameterProperty);
            set => SetValue(AddNewItemParameterProperty, value);
        }

        public ICommand? AddNewItemCommand
        {
            get => (ICommand)GetValue(AddNewItemCommandProperty);
            set => SetValue(AddNewItemCommandProperty, value);
        }

        protected override void OnAttached()
        {
            base.OnAttached();
            AssociatedObject.PreviewKeyDown += OnKeyDown;
            AssociatedObject.PreviewMouseDown += OnMouseDown;
        }

        /// <summary>
        /// When the combobox is expanded and an item is preressed, the bheavior updates the DataContext properly
        /// and fires required AddNewItem cutomCommand by simulating the Enter key press action.
        /// </summary>
        /// <param name="sender">Event sender (may be a combobox itself).</param>
        /// <param name="e">Event arguments.</param>
        private void OnMouseDown(object sender, MouseButtonEventArgs e)
        {
            if (AssociatedObject.IsDropDownOpen)
            {
                // OriginalSource is the element actually hit, such as a text block inside an item
                // template, whose DataContext is the item shown. Clicks whose templated parent is
                // a CheckBox are skipped, so toggling a check box inside an item does not submit.
                var fEl = e.OriginalSource as FrameworkElement;
                // Elements outside the items (scrollbar, toggle) inherit the combo box's own
                // DataContext and are excluded as well.
                if (fEl is not null &&
                fEl.DataContext is not null &&
                !ReferenceEquals(fEl.DataContext, AssociatedObject.DataContext) &&
                fEl.TemplatedParent is not CheckBox)
                {
                    AssociatedObject.SelectedItem = fEl.DataContext;
                    // KeyEventArgs needs a presentation source; when the combo box is not
                    // connected to one, the item is selected but no Enter is raised.
                    var source = PresentationSource.FromVisual(AssociatedObject);
                    if (source is not null)
                        AssociatedObject.RaiseEvent(new KeyEventArgs(InputManager.Current.PrimaryKeyboardDevice, source, 0, Key.Enter) { RoutedEvent = UIElement.PreviewKeyDownEvent });
                }
            }
        }

        protected override void OnDetaching()
        {
            AssociatedObject.PreviewMouseDown -= OnMouseDown;
            AssociatedObject.PreviewKeyDown -= OnKeyDown;
            base.OnDetaching();
        }

        private void OnKeyDown(object sender, KeyEventArgs e)
        {
            // The key event is not marked handled, so the combo box still processes Enter itself.
            if (e.Key == Key.Enter)
            {
                AddSelectedItem(AddNewItemParameter);
            }
        }

        private void AddSelectedItem(object? scope)
        {
            // The command runs only when it is set and executable, but the selection update below
            // happens either way.
            if (AddNewItemCommand is not null &&
                AddNewItemCommand.CanExecute(scope))
            {
                AddNewItemCommand.Execute(scope);
            }

            if (ClearOnSubmit)
            {
                AssociatedObject.SelectedItem = null;
                // Clearing Text as well empties what the user typed in an editable combo box.
                AssociatedObject.Text = null;
            }
            else
            {
                AssociatedObject.SelectedItem = scope;
            }
        }
    }
}
