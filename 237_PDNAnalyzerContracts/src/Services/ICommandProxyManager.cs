/*
 * A contract for a registry of ICommand instances keyed by name. Code can run or query a command
 * through its name without holding a reference to it. A registration may also carry a dictionary
 * of extra state, which can be read back by name.
 */
using System.Collections.Generic;
using System.Windows.Input;

namespace PDNAnalyzer.Contracts.Services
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
