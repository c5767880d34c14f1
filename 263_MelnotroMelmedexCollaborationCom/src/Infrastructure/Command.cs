/*
 * Adapts delegates to WPF's ICommand so they can be bound in views.
 */
using System;
using System.Windows.Input;

namespace Melnotro.Melmedex.Collaboration.Common.Infrastructure;

public class Command : ICommand
{
    private readonly Action<object> action;
    private readonly Func<object, bool> canExecute;

    public Command(Action<object> action, Func<object, bool> canExecute = null)
    {
        this.action = action;
        this.canExecute = canExecute;
    }

    /// <summary>
    /// The parameterless overload wraps the action and ignores the command parameter.
    /// </summary>
    public Command(Action action, Func<object, bool> canExecute = null)
        : this(p => action(), canExecute)
    {
    }

    public void Execute(object parameter) => this.action(parameter);

    /// <summary>
    /// With no predicate supplied, the command is always executable.
    /// </summary>
    public bool CanExecute(object parameter)
        => this.canExecute?.Invoke(parameter) ?? true;

    /// <summary>
    /// Handlers attach to CommandManager.RequerySuggested, so WPF re-evaluates CanExecute whenever
    /// CommandManager suggests a requery. This class has no method to raise the event itself.
    /// </summary>
    public event EventHandler CanExecuteChanged
    {
        add => CommandManager.RequerySuggested += value;
        remove => CommandManager.RequerySuggested -= value;
    }
}
