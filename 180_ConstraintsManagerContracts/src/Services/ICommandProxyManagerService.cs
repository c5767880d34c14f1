/*
 * Registry contract that maps command names to WPF ICommand instances, optionally with a read-only
 * state dictionary, and runs or queries them by name. ExecuteCommand and CanExecuteCommand default
 * their parameters to null.
 */
using System.Collections.Generic;
using System.Windows.Input;

namespace ConstraintsManager.Contracts.Services
{
    public interface ICommandProxyManagerService
    {
        void RegisterCommand(string commandName, ICommand command);
        void UnRegisterCommand(string commandName);
        void RegisterCommand(string commandName, ICommand command, IReadOnlyDictionary<string, object> state);
        IReadOnlyDictionary<string, object> GetCommandState(string commandName);

        bool IsCommandRegistered(string commandName);
        void ExecuteCommand(string commandName, object parameters = null);
        bool CanExecuteCommand(string commandName, object parameters = null);

        void UnRegisterAllCommands();
    }
}
