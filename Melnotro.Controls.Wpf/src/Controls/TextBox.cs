using System.Windows;
using System.Windows.Input;

namespace Melnotro.Controls.Wpf
{
    /// <summary>
    /// The views' text box: a WPF TextBox that raises <see cref="Submit"/> when Enter is pressed
    /// (unless Enter starts a new line) and <see cref="CancelEdit"/> when Escape is pressed, and
    /// that can select all its text when it gets keyboard focus.
    /// </summary>
    public class TextBox : System.Windows.Controls.TextBox
    {
        public static readonly RoutedEvent SubmitEvent = EventManager.RegisterRoutedEvent(
            nameof(Submit), RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(TextBox));

        public static readonly RoutedEvent CancelEditEvent = EventManager.RegisterRoutedEvent(
            nameof(CancelEdit), RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(TextBox));

        public event RoutedEventHandler Submit
        {
            add => AddHandler(SubmitEvent, value);
            remove => RemoveHandler(SubmitEvent, value);
        }

        public event RoutedEventHandler CancelEdit
        {
            add => AddHandler(CancelEditEvent, value);
            remove => RemoveHandler(CancelEditEvent, value);
        }

        public static readonly DependencyProperty SelectionByGotFocusProperty = DependencyProperty.Register(
            nameof(SelectionByGotFocus), typeof(bool), typeof(TextBox), new PropertyMetadata(false));

        /// <summary>Whether the whole text is selected each time the box gets keyboard focus.</summary>
        public bool SelectionByGotFocus
        {
            get => (bool)GetValue(SelectionByGotFocusProperty);
            set => SetValue(SelectionByGotFocusProperty, value);
        }

        protected override void OnGotKeyboardFocus(KeyboardFocusChangedEventArgs e)
        {
            base.OnGotKeyboardFocus(e);
            if (SelectionByGotFocus)
                SelectAll();
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (e.Key == Key.Enter && !AcceptsReturn)
                RaiseEvent(new RoutedEventArgs(SubmitEvent, this));
            else if (e.Key == Key.Escape)
                RaiseEvent(new RoutedEventArgs(CancelEditEvent, this));
            base.OnKeyDown(e);
        }
    }
}
