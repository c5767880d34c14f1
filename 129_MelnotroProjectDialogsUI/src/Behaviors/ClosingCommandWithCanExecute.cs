/*
 * Lets a window's bound command run or veto the close. With no command the close goes ahead. When
 * CanExecute(null) is true, the command runs and the window still closes; otherwise the close is
 * cancelled.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;
using DevExpress.Mvvm.UI.Interactivity;

namespace Melnotro.ProjectDialogs.UI.Behaviors;

public class ClosingCommandWithCanExecute : Behavior<Window>
{
    public static readonly DependencyProperty CommandProperty = DependencyProperty.Register(nameof(Command), typeof(ICommand), typeof(ClosingCommandWithCanExecute));
    public ICommand Command
    {
        get => (ICommand)GetValue(CommandProperty);
        set => SetValue(CommandProperty, value);
    }

    protected override void OnAttached()
    {
        base.OnAttached();
        AssociatedObject.Closing += OnClosing;
    }

    private void OnClosing(object sender, CancelEventArgs e)
    {
        if (Command == null)
        {
            return;
        }

        if (Command.CanExecute(null))
        {
            Command.Execute(null);
        }
        else
        {
            // Setting Cancel keeps the window open, and the command is not run in this case.
            e.Cancel = true;
        }
    }

    protected override void OnDetaching()
    {
        AssociatedObject.Closing -= OnClosing;
        base.OnDetaching();
    }
}
