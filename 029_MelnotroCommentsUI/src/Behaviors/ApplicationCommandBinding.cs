using System;
using System.Reflection;
using System.Windows;
using System.Windows.Input;

namespace Melnotro.Comments.UI.Behaviors
{
    /// <summary>
    /// This class represents a command binding between a <see cref="DependencyObject"/> and a WPF Command. If the name of the command supplied is a member of <see cref="ApplicationCommands"/>, the WPF Command bound to this object will be the same as the one on <see cref="ApplicationCommands"/>.
    /// </summary>
    public class ApplicationCommandBinding : IDisposable
    {
        private bool disposed;

        private CommandBinding commandBinding;

        public DependencyObject Owner { get; private set; }

        public ICommand Command { get; set; }
        
        public string ApplicationCommandName { get; private set; }

        public void BindApplicationCommand(DependencyObject owner, string commandName)
        {
            if (string.IsNullOrEmpty(commandName))
            {
                return;
            }

            // Stored before validation, so the error message can name the failing command.
            ApplicationCommandName = commandName;

            // Only public static RoutedUICommand properties of ApplicationCommands resolve, for
            // example "Copy" or "Paste".
            PropertyInfo memberInfo = typeof(ApplicationCommands).GetProperty(commandName, typeof(RoutedUICommand));
            if (memberInfo == null)
            {
                throw new InvalidOperationException(string.Format(@"Could not resolve application commmand name {0}", ApplicationCommandName));
            }

            var routedUiCommand = (memberInfo.GetValue(null, null) as RoutedUICommand);
            commandBinding = new CommandBinding(routedUiCommand, OnApplicationCommandExecuted);

            // if owner is provided then bind it to the owner 
            if (owner != null)
            {
                Owner = owner;
                ((UIElement)Owner).CommandBindings.Add(commandBinding);
            }
        }

        public void SetOwner(Melnotro.Controls.Wpf.TextBox owner)
        {
            if (owner == null) return;

            Owner = owner;
            if (commandBinding != null)
            {
                var element = owner as UIElement;
                if (element != null)
                {
                    element.CommandBindings.Add(commandBinding);
                }
            }
        }
        
        /// <summary>
        /// This is the bound application command's handler. We will validate whether the path has focus and then execute the bound command (if one exists). 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnApplicationCommandExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            // Only handle the commmand if the Owner has focus, otherwise we don't want to
            if (((UIElement)Owner).IsKeyboardFocusWithin)
            {
                Command?.Execute(sender);
            }
            // either way, stop the event from bubbling up
            e.Handled = true;
        }

        /// <summary>
        /// Assumes an owner was set; the binding is removed from its command bindings once only.
        /// </summary>
        public void Dispose()
        {
            if (!disposed)
            {
                var commandBindings = ((UIElement) Owner).CommandBindings;
                commandBindings.Remove(commandBinding);
                disposed = true;
            }
        }
    }
}
