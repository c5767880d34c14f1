/*
 * Keeps a name-keyed registry of ICommand objects, so callers can run or query a command by its
 * string name without holding a reference to it. Commands are registered once, optionally with a
 * dictionary of state stored under the same name. Removing a name drops both the command and its
 * state. Execute and CanExecute quietly do nothing or return false for names that are not
 * registered. All lookups go through Dictionary, so a null name throws ArgumentNullException.
 */
using System.Collections.Generic;
using System.Windows.Input;
using Melnotro.Infrastructure;
using Melnotro.LayerStackManager.Services;

namespace Melnotro.LayerStackManager.Implementation
{
    public class CommandProxyManager : ICommandProxyManager
    {
        /// <summary>
        /// String keys that callers pass to the register, execute and query methods; the registry
        /// matches on the string value, not on the constant's name.
        /// </summary>
        public static class Commands
        {
            public const string ShowVisualizationCommand = "Visualization";
            public const string ExportCsvCommand = "ExportCsv";
            public const string ExportToSimbeorCommand = "ExportToSimbeor";
            public const string EditTableSettingsCommand = "EditTableSettings";
            public const string OpenMaterialLibraryCommand = "OpenMaterialLibrary";
            public const string EnableFeatureCommand = "EnableFeature";
            public const string ChangeMeasurementUnitsCommand = "ChangeMeasurementUnits";
            public const string LayerUpCommand = "LayerUp";
            public const string LayerDownCommand = "LayerDown";
            public const string LayerAddCommand = "LayerAdd";
            public const string LayerDeleteCommand = "LayerDelete";
            public const string SaveCommand = "Save";
            public const string SaveToFileSilentCommand = "SaveToFileSilent";
            public const string SaveToFileCommand = "SaveToFile";
            public const string SaveToVaultCommand = "SaveToVault";
            public const string OpenFromVaultCommand = "OpenFromVault";
            public const string OpenFromFileCommand = "OpenFromFile";
            public const string OpenPresetCommand = "OpenPresetCommand";
            public const string CreateViaTypesFromViasCommand = "CreateViaTypesFromViasCommand";
        }

        /// <summary>
        /// Holds one command per name; a stored null command is tolerated by ExecuteCommand and
        /// CanExecuteCommand.
        /// </summary>
        private readonly Dictionary<string, ICommand> registeredCommand;
        /// <summary>
        /// Filled only by the three-argument RegisterCommand, so a name registered without state
        /// has no entry here.
        /// </summary>
        private readonly Dictionary<string, Dictionary<string, object>> registredCommandState;

        public CommandProxyManager()
        {
            registeredCommand = new Dictionary<string, ICommand>();
            registredCommandState = new Dictionary<string, Dictionary<string, object>>();
        }

        /// <summary>
        /// First registration wins: registering a name that already exists is silently ignored and
        /// keeps the earlier command.
        /// </summary>
        public void RegisterCommand(string commandName, ICommand command)
        {
            if (!registeredCommand.ContainsKey(commandName))
            {
                registeredCommand.Add(commandName, command);
            }
        }

        /// <summary>
        /// Clears both the command and any state for the name; an unknown name is a no-op.
        /// </summary>
        public void UnRegisterCommand(string commandName)
        {
            if (registeredCommand.ContainsKey(commandName))
            {
                registeredCommand.Remove(commandName);
            }
            
            if (registredCommandState.ContainsKey(commandName))
            {
                registredCommandState.Remove(commandName);
            }
        }

        /// <summary>
        /// State is stored only when the command itself is newly added; for a name already
        /// registered, both the passed command and the passed state are discarded.
        /// </summary>
        public void RegisterCommand(string commandName, ICommand command, Dictionary<string, object> state)
        {
            if (!registeredCommand.ContainsKey(commandName))
            {
                registeredCommand.Add(commandName, command);
                registredCommandState.Add(commandName, state);
            }
        }

        public bool IsCommandRegistred(string commandName)
        {
            return registeredCommand.ContainsKey(commandName);
        }

        /// <summary>
        /// An unregistered name or a null command does nothing, and the caller gets no signal that
        /// nothing ran.
        /// </summary>
        public void ExecuteCommand(string commandName, object parameters)
        {
            if (registeredCommand.ContainsKey(commandName))
            {
                registeredCommand[commandName]?.Execute(parameters);
            }
        }

        /// <summary>
        /// Returns false for an unknown name or a null command; otherwise returns whatever the
        /// command's own CanExecute reports.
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
        /// Returns the same dictionary instance that was registered, so changes made through it are
        /// seen by later callers. Returns null when the name has no state, which includes names
        /// registered without one.
        /// </summary>
        public Dictionary<string, object> GetCommandState(string commandName)
        {
            if (registredCommandState.ContainsKey(commandName))
            {
                return registredCommandState[commandName];
            }

            return null;
        }
    }
}
