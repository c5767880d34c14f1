/*
 * Attaches a WPF application command to the associated TextBox, such as one named by
 * ApplicationCommands, and forwards it to a bindable ICommand. Both the Command and
 * ApplicationCommand properties can change before or after the behavior is attached. Each change
 * goes through FetchOrCreateBinding, which lazily creates one ApplicationCommandBinding per
 * behavior and keeps it in the private CommandBinding property. OnAttached then supplies the owner
 * if binding happened while AssociatedObject was still null. Changing ApplicationCommand on a
 * bound, owned instance removes the old CommandBinding from the TextBox and builds a fresh one
 * that carries over the current Command.
 */
using Melnotro.Controls.Wpf;
using System.Windows;
using System.Windows.Input;

namespace Melnotro.Comments.UI.Behaviors
{
    /// <summary>
    /// Explicitly binds the specified WPF Command or Application Command to the <see cref="Melnotro.Controls.Wpf.TextBox"/>.
    /// </summary>
    public class ApplicationCommandBindingBehavior : System.Windows.Interactivity.Behavior<TextBox>
    {
        public static readonly DependencyProperty CommandProperty =
            DependencyProperty.Register("Command", typeof(ICommand), typeof(ApplicationCommandBindingBehavior),
                new FrameworkPropertyMetadata(null, OnCommandChanged));

        public static readonly DependencyProperty ApplicationCommandProperty =
            DependencyProperty.Register("ApplicationCommand", typeof(string), typeof(ApplicationCommandBindingBehavior),
                new FrameworkPropertyMetadata(string.Empty, OnApplicationCommandChanged));

        /// <summary>
        /// Private per-instance storage for the helper object. It is stored in a dependency
        /// property, so each behavior instance keeps its own binding.
        /// </summary>
        private static readonly DependencyProperty CommandBindingProperty =
            DependencyProperty.Register("CommandBinding", typeof(ApplicationCommandBinding),
                typeof(ApplicationCommandBindingBehavior), new FrameworkPropertyMetadata(null));
        
        public ICommand Command
        {
            get => (ICommand)GetValue(CommandProperty);
            set => SetValue(CommandProperty, value);
        }

        public string ApplicationCommand
        {
            get => (string)GetValue(ApplicationCommandProperty);
            set => SetValue(ApplicationCommandProperty, value);
        }

        private ApplicationCommandBinding CommandBinding
        {
            get => (ApplicationCommandBinding) GetValue(CommandBindingProperty);
            set => SetValue(CommandBindingProperty, value);
        }

        protected override void OnAttached()
        {
            base.OnAttached();

            var commandBinding = FetchOrCreateBinding(this);
            // If ApplicationCommand was set before attaching, BindApplicationCommand received a
            // null owner. In that case the binding is added to the TextBox here, and SetOwner does
            // nothing when no command name has been bound yet.
            if (commandBinding.Owner == null)
            {
                commandBinding.SetOwner(AssociatedObject);
            }
        }

        private static void OnCommandChanged(DependencyObject d,
            DependencyPropertyChangedEventArgs e)
        {
            var behavior = d as ApplicationCommandBindingBehavior;
            // Updates the target that is executed when the routed command fires. It does not
            // rebind anything, so it works whether or not the application command is already set.
            FetchOrCreateBinding(behavior).Command = (ICommand)e.NewValue;
        }

        private static void OnApplicationCommandChanged(DependencyObject d,
            DependencyPropertyChangedEventArgs e)
        {
            var behavior = d as ApplicationCommandBindingBehavior;
            var commandBinding = FetchOrCreateBinding(behavior);

            // The old binding is torn down only when it is already registered on an owner. Dispose
            // removes it from the owner's CommandBindings, and a new helper then takes over the
            // existing Command value.
            if (!string.IsNullOrEmpty(commandBinding.ApplicationCommandName) && commandBinding.Owner != null)
            {
                commandBinding.Dispose();
                behavior.CommandBinding = null;

                commandBinding = FetchOrCreateBinding(behavior);
                commandBinding.Command = behavior.Command;
            }

            // This throws InvalidOperationException if the name does not resolve to a
            // RoutedUICommand property of ApplicationCommands. An empty name returns early and
            // binds nothing.
            commandBinding.BindApplicationCommand(behavior.AssociatedObject, e.NewValue.ToString());
        }

        private static ApplicationCommandBinding FetchOrCreateBinding(ApplicationCommandBindingBehavior behavior)
        {
            if (behavior.CommandBinding == null)
            {
                behavior.CommandBinding = new ApplicationCommandBinding();
            }

            return behavior.CommandBinding;
        }
    }
}
