/*
 * Keeps a per-document registry of WPF ICommand objects by name, and optionally a state dictionary
 * for each command. The server module calls ExecuteCommand, CanExecuteCommand and GetCommandState
 * through it. Commands holds the name constants.
 */
using SIAnalyzer.Contracts.Services;
using System.Collections.Generic;
using System.Windows.Input;

namespace SIAnalyzer.Services
{
    public class CommandProxyManager : ICommandProxyManager
    {
        public static class Commands
        {
            public const string CreateNewSIAnalyzerDocumentCommand = "CreateNewSIAnalyzerDocument";
            public const string OpenSIAnalyzerDocumentCommand = "OpenSIAnalyzerDocument";
            public const string SwitchMeasurementCommand = "SwitchMeasurement";
            public const string ToggleMeasurementCommand = "ToggleMeasurement";
            public const string SaveSIAnalyzerDocumentCommand = "SaveTemplateToFile";
            public const string LoadSIAnalyzerDocumentCommand = "LoadTemplateFromFile";
            public const string SaveSIAnalyzerDocumentCopyCommand = "SaveTemplateCopyToFile";
            public const string ManageNetsCommand = "ManageNets";
            public const string ExportToServerCommand = "ExportToServer";
        }

        /// <summary>
        /// Only commands registered through the three-argument overload have an entry in
        /// registeredCommandState.
        /// </summary>
        private readonly Dictionary<string, ICommand> registeredCommand;

        private readonly Dictionary<string, Dictionary<string, object>> registeredCommandState;

        public CommandProxyManager()
        {
            registeredCommand = new Dictionary<string, ICommand>();
            registeredCommandState = new Dictionary<string, Dictionary<string, object>>();
        }

        /// <summary>
        /// The first registration of a name wins, and later ones are ignored without notice.
        /// </summary>
        public void RegisterCommand(string commandName, ICommand command)
        {
            if (!registeredCommand.ContainsKey(commandName))
            {
                registeredCommand.Add(commandName, command);
            }
        }

        public void UnRegisterCommand(string commandName)
        {
            if (registeredCommand.ContainsKey(commandName))
            {
                registeredCommand.Remove(commandName);
            }

            if (registeredCommandState.ContainsKey(commandName))
            {
                registeredCommandState.Remove(commandName);
            }
        }

        /// <summary>
        /// State is stored only when the command name is new, so a duplicate registration does not
        /// replace the existing command or state.
        /// </summary>
        public void RegisterCommand(string commandName, ICommand command, Dictionary<string, object> state)
        {
            if (!registeredCommand.ContainsKey(commandName))
            {
                registeredCommand.Add(commandName, command);
                registeredCommandState.Add(commandName, state);
            }
        }

        public bool IsCommandRegistered(string commandName)
        {
            return registeredCommand.ContainsKey(commandName);
        }

        /// <summary>
        /// Unknown names and null commands do nothing.
        /// </summary>
        public void ExecuteCommand(string commandName, object parameters)
        {
            if (registeredCommand.ContainsKey(commandName))
            {
                registeredCommand[commandName]?.Execute(parameters);
            }
        }

        /// <summary>
        /// Returns false for unknown names and for null commands.
        /// </summary>
        public bool CanExecuteCommand(string commandName, object parameters)
        {
            if (registeredCommand.ContainsKey(commandName))
            {
                return registeredCommand[commandName]?.CanExecute(parameters) ?? false;
            }

            return false;
        }

        /// <summary>
        /// Returns the stored dictionary object itself, or null. The server module reads the
        /// "names" and "activated" lists from it.
        /// </summary>
        public Dictionary<string, object> GetCommandState(string commandName)
        {
            if (!registeredCommandState.ContainsKey(commandName))
            {
                return null;
            }

            return registeredCommandState[commandName];
        }
    }
}
