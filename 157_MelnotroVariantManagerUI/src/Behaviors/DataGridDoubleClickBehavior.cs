/*
 * Executes a bound command with its CommandParameter when the associated element receives a
 * multi-click mouse press. The handler is added in OnAttached and removed in OnDetaching. Both
 * values are dependency properties, so they can be data bound.
 */
using System.Windows;
using System.Windows.Input;
using System.Windows.Interactivity;

namespace Melnotro.VariantManager.UI.Behaviors
{
    internal class DataGridDoubleClickBehavior : Behavior<FrameworkElement>
    {
        public static readonly DependencyProperty CommandProperty = DependencyProperty.Register(
            nameof(Command),
            typeof(ICommand),
            typeof(DataGridDoubleClickBehavior),
            new PropertyMetadata(null));

        public static readonly DependencyProperty CommandParameterProperty = DependencyProperty.Register(
            nameof(CommandParameter),
            typeof(object),
            typeof(DataGridDoubleClickBehavior),
            new PropertyMetadata(null));

        public object CommandParameter
        {
            get => this.GetValue(CommandParameterProperty);
            set => this.SetValue(CommandParameterProperty, value);
        }

        public ICommand Command
        {
            get => (ICommand)this.GetValue(CommandProperty);
            set => this.SetValue(CommandProperty, value);
        }

        protected override void OnAttached()
        {
            base.OnAttached();
            // PreviewMouseDown tunnels, so the press is seen before child controls can handle it,
            // and any mouse button counts.
            this.AssociatedObject.PreviewMouseDown += this.OnPreviewMouseDown;
        }

        protected override void OnDetaching()
        {
            this.AssociatedObject.PreviewMouseDown -= this.OnPreviewMouseDown;
            base.OnDetaching();
        }

        private void OnPreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            // ClickCount is 1 for a single press, 2 for a double click and 3 for the third press
            // of a triple click, so the last two both run the command.
            if (e.ClickCount < 2)
            {
                return;
            }

            if (this.Command != null && this.Command.CanExecute(this.CommandParameter))
            {
                this.Command.Execute(this.CommandParameter);
            }
        }
    }
}
