using System;

namespace Melnotro.Infrastructure.Wpf.Commands
{
    /// <summary>
    /// The infrastructure's name for the control library's command whose action takes the command
    /// parameter as <typeparamref name="T"/>.
    /// </summary>
    public class RelayCommand<T> : Melnotro.Controls.Wpf.RelayCommand<T>
    {
        public RelayCommand(Action<T> execute, Predicate<T> canExecute = null)
            : base(execute, canExecute)
        {
        }
    }
}
