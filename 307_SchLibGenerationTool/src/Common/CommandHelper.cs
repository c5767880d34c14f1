using System.Windows.Input;

namespace SchLibGenerationTool.Common
{
    public static class CommandHelper
    {
        /// <summary>Runs the command when there is one and it can run now; tells whether it ran.</summary>
        public static bool TryExecute(ICommand command, object parameter)
        {
            if (command == null || !command.CanExecute(parameter))
            {
                return false;
            }
            command.Execute(parameter);
            return true;
        }
    }
}
