/*
 * Submits a TextBox value through SubmitCommand when the user presses Enter or the text box loses
 * keyboard focus, and also invokes the command on Escape. Each path goes through InvokeCommand,
 * which runs the command only when one is set and its CanExecute check passes.
 */
using DevExpress.Mvvm.UI.Interactivity;
using System.Windows;
using System.Windows.Input;
using Melnotro.Controls.Wpf;

namespace Melnotro.ConstraintsManager.UI.Views.Behaviors
{
    public class SubmitDataTextBoxBehavior : Behavior<TextBox>
    {
        public static readonly DependencyProperty SubmitCommandProperty =
            DependencyProperty.Register("SubmitCommand", typeof(ICommand), typeof(SubmitDataTextBoxBehavior), new PropertyMetadata(null));

        public ICommand? SubmitCommand
        {
            get => (ICommand)GetValue(SubmitCommandProperty);
            set => SetValue(SubmitCommandProperty, value);
        }

        protected override void OnAttached()
        {
            base.OnAttached();
            AssociatedObject.PreviewKeyDown += OnKeyDown;
            AssociatedObject.LostKeyboardFocus += OnLostFocus;
        }

        /// <summary>
        /// Losing keyboard focus, for example by clicking another control, commits the current text
        /// just as Enter does.
        /// </summary>
        private void OnLostFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            InvokeCommand(AssociatedObject.Text);
        }

        private void OnKeyDown(object sender, KeyEventArgs e)
        {
            // The key is not marked handled, so the text box still receives Enter and Escape
            // itself.
            if (e.Key == Key.Enter)
            {
                InvokeCommand(AssociatedObject.Text);
            }

            if (e.Key == Key.Escape)
            {
                InvokeCommand(null);
            }
        }

        private void InvokeCommand(string value)
        {
            if (SubmitCommand is not null && SubmitCommand.CanExecute(value))
            {
                SubmitCommand.Execute(AssociatedObject.Text);
            }
        }

        protected override void OnDetaching()
        {
            AssociatedObject.PreviewKeyDown -= OnKeyDown;
            AssociatedObject.LostKeyboardFocus -= OnLostFocus;
            base.OnDetaching();
        }
    }
}
