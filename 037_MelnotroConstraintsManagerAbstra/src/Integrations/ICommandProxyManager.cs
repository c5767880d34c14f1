using System.Collections.Generic;
using System.Windows.Input;

namespace Melnotro.ConstraintsManager.Abstractions.Integrations
{
    /// <summary>
    /// Must be implemented by user that need handle a command clicks from the code.
    /// Need a way to get a ICommand object and run it's Execute function (with the parameter) or get the command.
    /// </summary>
    public interface ICommandProxyManager
    {
        /// <summary>
        /// Commands are keyed by name; one overload also records a state dictionary that
        /// GetCommandState returns later.
        /// </summary>
        void RegisterCommand(string commandName, ICommand command);

        void UnRegisterCommand(string commandName);

        void RegisterCommand(string commandName, ICommand command, Dictionary<string, object> state);

        Dictionary<string, object> GetCommandState(string commandName);

        bool IsCommandRegistered(string commandName);

        /// <summary>
        /// Check CanExecuteCommand or IsCommandRegistered first, because behaviour for an unknown
        /// name is left to the implementer.
        /// </summary>
        void ExecuteCommand(string commandName, object parameters = null);

        bool CanExecuteCommand(string commandName, object parameters = null);
    }
}
