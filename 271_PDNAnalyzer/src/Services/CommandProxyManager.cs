/*
 * Keeps a registry per container that maps command names to ICommand objects and, when provided,
 * to a state dictionary, so callers can run or query commands by name alone. Unknown names are
 * tolerated everywhere: execution does nothing, CanExecuteCommand returns false and
 * GetCommandState returns null.
 */
using System.Collections.Generic;
using PDNAnalyzer.Contracts.Services;
using System.Windows.Input;

namespace PDNAnalyzer.Services
{
  public class CommandProxyManager : ICommandProxyManager
  {
    private readonly Dictionary<string, ICommand> registeredCommand;
    private readonly Dictionary<string, Dictionary<string, object>> registeredCommandState;

    public CommandProxyManager()
    {
      this.registeredCommand = new Dictionary<string, ICommand>();
      this.registeredCommandState = new Dictionary<string, Dictionary<string, object>>();
    }

    /// <summary>
    /// The first registration of a name wins and later ones are ignored. This overload stores no
    /// state, so GetCommandState returns null for the name.
    /// </summary>
    public void RegisterCommand(string commandName, ICommand command)
    {
      if (!this.registeredCommand.ContainsKey(commandName))
      {
        this.registeredCommand.Add(commandName, command);
      }
    }

    /// <summary>
    /// Removes both the command and its state; unknown names are ignored.
    /// </summary>
    public void UnRegisterCommand(string commandName)
    {
      if (this.registeredCommand.ContainsKey(commandName))
      {
        this.registeredCommand.Remove(commandName);
      }

      if (this.registeredCommandState.ContainsKey(commandName))
      {
        this.registeredCommandState.Remove(commandName);
      }
    }

    /// <summary>
    /// The state is stored only when the command itself is newly added. The server module reads the
    /// names and activated keys from such state.
    /// </summary>
    public void RegisterCommand(
        string commandName,
        ICommand command,
        Dictionary<string, object> state)
    {
      if (!this.registeredCommand.ContainsKey(commandName))
      {
        this.registeredCommand.Add(commandName, command);
        this.registeredCommandState.Add(commandName, state);
      }
    }

    public bool IsCommandRegistered(string commandName)
    {
      return this.registeredCommand.ContainsKey(commandName);
    }

    public void ExecuteCommand(string commandName, object parameters)
    {
      if (this.registeredCommand.ContainsKey(commandName))
      {
        this.registeredCommand[commandName]?.Execute(parameters);
      }
    }

    public bool CanExecuteCommand(string commandName, object parameters)
    {
      if (this.registeredCommand.ContainsKey(commandName))
      {
        // A command registered as null reports false.
        return this.registeredCommand[commandName]?.CanExecute(parameters) ?? false;
      }

      return false;
    }

    public Dictionary<string, object> GetCommandState(string commandName)
    {
      if (!this.registeredCommandState.ContainsKey(commandName))
      {
        return null;
      }

      // Returns the stored dictionary itself, not a copy, so later changes by its owner are
      // visible to callers.
      return this.registeredCommandState[commandName];
    }

    /// <summary>
    /// Command names matching those the server module registers with the host.
    /// </summary>
    public static class Commands
    {
      public const string CreateNewPDNAnalyzerDocumentCommand = "CreateNewPDNAnalyzerDocument";
      public const string OpenPDNAnalyzerDocumentCommand = "OpenPDNAnalyzerDocument";
      public const string SwitchMeasurementCommand = "SwitchMeasurement";
      public const string ToggleMeasurementCommand = "ToggleMeasurement";
      public const string SavePDNAnalyzerDocumentCommand = "SaveTemplateToFile";
      public const string LoadPDNAnalyzerDocumentCommand = "LoadTemplateFromFile";
      public const string SavePDNAnalyzerDocumentCopyCommand = "SaveTemplateCopyToFile";
      public const string ManageNetsCommand = "ManageNets";
      public const string AutorecognitionTopologyCommand = "AutorecognitionTopology";
      public const string ExportToServerCommand = "ExportToServer";
    }
  }
}
