using System.Windows.Input;

namespace Melnotro.LayerStackManager.Services;

/// <summary>
/// Commands of the layer stack manager registered by name, so the hosting program can run them and
/// ask whether they can run.
/// </summary>
public interface ICommandProxyManager
{
    void RegisterCommand(string commandName, ICommand command);

    void RegisterCommand(string commandName, ICommand command, Dictionary<string, object> state);

    void UnRegisterCommand(string commandName);

    bool IsCommandRegistred(string commandName);

    void ExecuteCommand(string commandName, object parameters = null);

    bool CanExecuteCommand(string commandName, object parameters = null);

    Dictionary<string, object> GetCommandState(string commandName);
}
