namespace PDNA.Common
{
    using System;
    using System.Windows.Input;

    /// <summary>
    /// Command that provides the ability to call a method defined in the view model.
    /// </summary>
    /// <typeparam name="T">Type of command parameter.</typeparam>
    public class RelayCommand<T> : ICommand
    {
        private readonly Action<T> execute;
        private readonly Func<T, bool> canExecute;

        /// <summary>
        /// Initializes a new instance of the <see cref="RelayCommand{T}" /> class.
        /// </summary>
        /// <param name="execute">Method to call when command is executed.</param>
        /// <param name="canExecute">Determines whether this instance can execute the specified parameter.</param>
        /// <exception cref="ArgumentNullException">Thrown if execute is null.</exception>
        public RelayCommand(Action<T> execute, Func<T, bool>? canExecute = null)
        {
            if (execute == null)
            {
                throw new ArgumentNullException("execute");
            }

            this.execute = execute;
            // Without a predicate, the static CanExecute is used, which always returns true.
            this.canExecute = canExecute ?? CanExecute;
        }

        /// <summary>
        /// Occurs when changes occur that affect whether the command should execute.
        /// </summary>
        public event EventHandler? CanExecuteChanged
        {
            add
            {
                if (this.canExecute != null)
                {
                    // Handlers are forwarded to CommandManager.RequerySuggested, which WPF raises
                    // on input and focus changes; this class never raises the event itself.
                    // CommandManager holds these handlers weakly, so subscribers must keep their
                    // delegate alive.
                    CommandManager.RequerySuggested += value;
                }
            }

            remove
            {
                if (this.canExecute != null)
                {
                    CommandManager.RequerySuggested -= value;
                }
            }
        }

        /// <summary>
        /// Check if the command can be executed.
        /// </summary>
        /// <param name="parameter">Parameter that was passed into command.</param>
        /// <returns>True if the command is able to execute.</returns>
        public bool CanExecute(object? parameter)
        {
            // CanExecute and Execute translate the parameter the same way, so both see the same
            // typed value.
            return this.canExecute(this.TranslateParameter(parameter));
        }

        /// <summary>
        /// Execute the command.
        /// </summary>
        /// <param name="parameter">Parameter that was passed into command.</param>
        public void Execute(object? parameter)
        {
            this.execute(this.TranslateParameter(parameter));
        }

        /// <summary>
        /// Default check for can execute that will return true.
        /// </summary>
        /// <param name="parameter">Parameter that was passed in.</param>
        /// <returns>true.</returns>
        private static bool CanExecute(T parameter)
        {
            return true;
        }

        /// <summary>
        /// Translates the abject parameter into a T type.
        /// </summary>
        /// <param name="parameter">Parameter to translate.</param>
        /// <returns>Value of parameter in T type.</returns>
        private T TranslateParameter(object? parameter)
        {
            T value;

            // Null is usually not a valid value for enum conversion so return default (null).
            value = default(T)!;
            // Enum parameters are expected as their name string, as a XAML CommandParameter gives
            // them; a non-string value throws InvalidCastException.
            if (parameter != null && typeof(T).IsEnum)
            {
                value = (T)Enum.Parse(typeof(T), (string)parameter);
            }
            else if (parameter != null)
            {
                // Other parameters are cast directly, so a mismatched type throws
                // InvalidCastException.
                value = (T)parameter!;
            }

            return value;
        }
    }

    /// <summary>
    /// Command that provides the ability to call a method defined in the view model.
    /// </summary>
    public class RelayCommand : RelayCommand<object>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="RelayCommand" /> class.
        /// </summary>
        /// <param name="execute">Method to call when command is executed.</param>
        /// <param name="canExecute">Determines whether this instance can execute the specified parameter.</param>
        public RelayCommand(Action execute, Func<bool>? canExecute = null)
            : base(_ => execute(), canExecute == null ? null : (_) => canExecute())
        {
        }
    }
}
