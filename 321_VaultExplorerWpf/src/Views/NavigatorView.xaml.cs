/*
 * Adds select-all and clipboard behavior to the navigator's editable path box. Keyboard focus
 * selects the whole path. A mouse click that leaves no selection does the same, once per focus,
 * and losing focus resets this. Copy and cut on the inner text box are intercepted, and after
 * either one the view model's copy command runs if it can execute.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Melnotro.Controls.Wpf;

namespace VaultExplorer.Wpf.Views
{
    /// <summary>
    /// Interaction logic for NavigatorView.xaml
    /// </summary>
    public partial class NavigatorView : UserControl
    {
        private Melnotro.Controls.Wpf.TextBox editBox;
        /// <summary>
        /// True once the current focus has selected all text. It stops the mouse-up handler from
        /// doing it a second time.
        /// </summary>
        private bool alreadyFocused;
        /// <summary>
        /// Looks up the template's editable text box on first use and caches it. If the part is not
        /// found, the cache stays null and the lookup repeats on the next access.
        /// </summary>
        private Melnotro.Controls.Wpf.TextBox EditableTextBox => editBox ??= (Melnotro.Controls.Wpf.TextBox)PathHistoryEditor.Template.FindName("PART_EditableTextBox", PathHistoryEditor);

        public NavigatorView()
        {
            InitializeComponent();

            PathHistoryEditor.GotFocus += (s, e) =>
            {
                var textBox = EditableTextBox;

                // In order to handle mouse buttons,
                // we specifically check for mouse presses _before_ the component receives the focus:

                if (textBox == null || Mouse.LeftButton != MouseButtonState.Released ||
                    Mouse.RightButton != MouseButtonState.Released)
                {
                    return;
                }

                textBox.SelectedText = textBox.Text;
                // Marks this focus as handled, so the mouse-up that may follow leaves the
                // selection alone.
                alreadyFocused = true;
            };

            PathHistoryEditor.MouseUp += (s, e) =>
            {
                var textBox = EditableTextBox;
                // A click that gave focus is handled here, once the button is released. The text
                // is selected only if the user has not already selected something by dragging.
                if (!alreadyFocused && textBox != null && string.IsNullOrEmpty(textBox.SelectedText))
                {
                    alreadyFocused = true;
                    textBox.SelectedText = textBox.Text;
                }
            };

            PathHistoryEditor.LostFocus += (s, e) =>
            {
                // Resetting the flag lets the next focus select all again.
                alreadyFocused = false;
            };

            Loaded += (s, e) =>
            {
                var textBox = EditableTextBox;
                if (textBox == null)
                {
                    return;
                }

                // The template part is looked up only after the control has loaded. A preview
                // handler runs before the text box handles copy and cut itself.
                CommandManager.AddPreviewExecutedHandler(textBox, OnEditingTextCopied);
            };
        }

        private void OnEditingTextCopied(object sender, ExecutedRoutedEventArgs e)
        {
            if (e.Command == ApplicationCommands.Copy)
            {
                e.Handled = true;
                // The whole path is copied, not just the selection. Passing true keeps the data on
                // the clipboard after the application exits.
                Clipboard.SetDataObject(EditableTextBox.Text, true);
            }
            else if (e.Command == ApplicationCommands.Cut)
            {
                e.Handled = true;
                EditableTextBox.Cut();
            }

            // Any other command is left to the text box and does not reach the view model.
            if (!e.Handled)
            {
                return;
            }

            // The view model's copy command runs after both copy and cut. It runs only when the
            // data context is a NavigatorViewModel and the command can execute with the event's
            // parameter.
            if (DataContext is ViewModels.NavigatorViewModel vm && vm.CopyCommand.CanExecute(e.Parameter))
            {
                vm.CopyCommand.Execute(e.Parameter);
            }
        }
    }
}
