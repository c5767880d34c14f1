/*
 * Registry of WPF ICommand objects keyed by name. A command can be registered with a state
 * dictionary, which GetCommandState reads back. The name is also the key for unregistering,
 * testing and executing a command. Consts.CommandProxyManagerCommands holds names for it.
 */
using System.Collections.Generic;
using System.Windows.Input;

namespace Melnotro.VariantManager.Contracts.Services
{
    public interface ICommandProxyManager
    {
        void RegisterCommand(string commandName, ICommand command);

        void RegisterCommand(string commandName, ICommand command, Dictionary<string, object> state);

        bool IsCommandRegistered(string commandName);

        void UnRegisterCommand(string commandName);

        void ExecuteCommand(string commandName, object parameters);

        bool CanExecuteCommand(string commandName, object parameters);

        Dictionary<string, object> GetCommandState(string commandName);
    }
}
