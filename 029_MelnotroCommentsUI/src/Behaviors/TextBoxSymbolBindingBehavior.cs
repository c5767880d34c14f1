/*
 * Runs a bound command when the user types a chosen trigger character into a TextBox. OnAttached
 * subscribes to TextChanged. Each edit is then checked for a single added character equal to
 * TriggerSymbol. On a match, Command executes with CommandParameter, or with the TextBox itself
 * when no parameter is set.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interactivity;

namespace Melnotro.Comments.UI.Behaviors
{
    public class TextBoxSymbolBindingBehavior : Behavior<TextBox>
    {
        public static readonly DependencyProperty CommandProperty =
            DependencyProperty.RegisterAttached("Command", typeof(ICommand),
            typeof(TextBoxSymbolBindingBehavior), new UIPropertyMetadata(null));

        public ICommand Command
        {
            get { return (ICommand)GetValue(CommandProperty); }
            set { SetValue(CommandProperty, value); }
        }

        public static readonly DependencyProperty CommandParameterProperty =
            DependencyProperty.RegisterAttached(nameof(CommandParameter), typeof(object),
            typeof(TextBoxSymbolBindingBehavior));

        public object CommandParameter
        {
            get => GetValue(CommandParameterProperty);
            set => SetValue(CommandParameterProperty, value);
        }

        public static readonly DependencyProperty TriggerSymbolProperty =
            DependencyProperty.RegisterAttached(nameof(TriggerSymbol), typeof(char),
            typeof(TextBoxSymbolBindingBehavior));

        public char TriggerSymbol
        {
            get => (char)GetValue(TriggerSymbolProperty);
            set => SetValue(TriggerSymbolProperty, value);
        }

        protected override void OnAttached()
        {
            base.OnAttached();
            AssociatedObject.TextChanged += AssociatedObject_TextChanged;
        }

        private void AssociatedObject_TextChanged(object sender, TextChangedEventArgs e)
        {
            // The default char '\0' means no trigger is set, so nothing is checked until both a
            // command and a symbol are given.
            if (Command == null || TriggerSymbol == '\0')
            {
                return;
            }

            // Only the first change is inspected. Pasting several characters or deleting fails the
            // AddedLength test. For example, typing '@' at position 5 gives Offset 5 and
            // AddedLength 1, and Text[5] is '@'.
            var firstChange = e.Changes.FirstOrDefault();
            if (firstChange?.AddedLength == 1 && sender is TextBox textbox
                && textbox.Text[firstChange.Offset] == TriggerSymbol)
            {
                Command.Execute(CommandParameter ?? textbox);
            }
        }
    }
}
