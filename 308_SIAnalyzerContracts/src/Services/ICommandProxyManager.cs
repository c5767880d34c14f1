using System.Collections.Generic;
using System.Windows.Input;

namespace SIAnalyzer.Contracts.Services;

/// <summary>
/// The manager allows you to work with Command Proxy: save, read, and execute.
/// </summary>
public interface ICommandProxyManager
{
    /// <summary>
    /// Save a Command Proxy.
    /// </summary>
    /// <param name="commandName">Proxy ID.</param>
    /// <param name="command">Command that you want to perform.</param>
    void RegisterCommand(string commandName, ICommand command);

    /// <summary>
    /// Save a Command Proxy for external state changing handling.
    /// </summary>
    /// <param name="commandName">Proxy ID.</param>
    /// <param name="command">Command that you want to perform.</param>
    void RegisterCommand(string commandName, ICommand command, Dictionary<string, object> state);

    /// <summary>
    /// Checks whether the command proxy is saved in the manager.
    /// </summary>
    /// <param name="commandName">Proxy ID.</param>
    bool IsCommandRegistered(string commandName);

    /// <summary>
    /// Delete the command proxy.
    /// </summary>
    /// <param name="commandName">Proxy ID.</param>
    void UnRegisterCommand(string commandName);

    /// <summary>
    /// Execute the command proxy.
    /// </summary>
    /// <param name="commandName">Proxy ID.</param>
    /// <param name="parameters">Command parameters.</param>
    void ExecuteCommand(string commandName, object parameters);

    /// <summary>
    /// Check if it is possible to execute the command proxy.
    /// </summary>
    /// <param name="commandName">Proxy ID.</param>
    /// <param name="parameters">Command parameters.</param>
    bool CanExecuteCommand(string commandName, object parameters);

    /// <summary>
    /// Return the command state.
    /// </summary>
    /// <param name="commandName">Proxy ID.</param>
    /// <returns>Command state.</returns>
    Dictionary<string, object> GetCommandState(string commandName);
}
