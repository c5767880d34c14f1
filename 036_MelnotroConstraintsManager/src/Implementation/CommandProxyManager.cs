/*
 * Keeps a name-keyed registry of commands, plus optional state dictionaries, so callers can run or
 * query a command by string name without holding the command itself. Registration is first-wins: a
 * later registration under a taken name is silently ignored. Execute and CanExecute do nothing, or
 * return false, for unknown names or null commands. Unregistering drops both the command and its
 * state. The nested constants give the names used as keys.
 */
using Melnotro.ConstraintsManager.Abstractions.Integrations;
using System.Collections.Generic;
using System.Windows.Input;

namespace Melnotro.ConstraintsManager.Implementation
{
    public class CommandProxyManager : ICommandProxyManager
    {
        private readonly Dictionary<string, ICommand> registeredCommand;
        /// <summary>
        /// Holds entries only for commands added through the three-argument overload, so a
        /// registered name may have no state here.
        /// </summary>
        private readonly Dictionary<string, Dictionary<string, object>> registeredCommandState;

        public CommandProxyManager()
        {
            registeredCommand = new Dictionary<string, ICommand>();
            registeredCommandState = new Dictionary<string, Dictionary<string, object>>();
        }

        public void RegisterCommand(string commandName, ICommand command)
        {
            // A duplicate name keeps the first command and throws nothing.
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

        public void RegisterCommand(string commandName, ICommand command, Dictionary<string, object> state)
        {
            // State is attached only together with a new command; if the name is already taken,
            // both the command and the state are discarded, even when the earlier registration had
            // no state.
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

        public void ExecuteCommand(string commandName, object parameters = null)
        {
            if (registeredCommand.ContainsKey(commandName))
            {
                // A null command stored under the name is tolerated and nothing runs.
                registeredCommand[commandName]?.Execute(parameters);
            }
        }

        public bool CanExecuteCommand(string commandName, object parameters = null)
        {
            if (registeredCommand.ContainsKey(commandName))
            {
                // A null command stored under the name yields false rather than throwing.
                return registeredCommand[commandName]?.CanExecute(parameters) ?? false;
            }
            return false;
        }

        public Dictionary<string, object> GetCommandState(string commandName)
        {
            // Null is returned both for unknown names and for commands registered without state.
            if (!registeredCommandState.ContainsKey(commandName))
            {
                return null;
            }
            return registeredCommandState[commandName];
        }

        /// <summary>
        /// DocumentIdParameterName sits among these but is named as a parameter name rather than a
        /// command name.
        /// </summary>
        public static class Commands
        {
            public const string SwitchToDialogViewCommand = "SwitchToDialogView";
            public const string ChangeMeasurementUnitsCommand = "ChangeMeasurementUnits";
            public const string SaveCommand = "Save";
            public const string SaveToFileCommand = "SaveToFile";
            public const string SaveToVaultCommand = "SaveToVault";
            public const string OpenFromVaultCommand = "OpenFromVault";
            public const string OpenFromFileCommand = "OpenFromFile";
            public const string AddConstraintCommand = "AddConstraint";
            public const string EditConstraintCommand = "EditConstraint";
            public const string RemoveConstraintCommand = "RemoveConstraint";
            public const string UndoCommand = "Undo";
            public const string RedoCommand = "Redo";
            public const string CrossProbeCommand = "CrossProbe";
            public const string ShowCustomScopesCommand = "ShowCustomScopes";
            public const string CrossProbeToConstraintCommand = "CrossProbeToConstraint";
            public const string CrossProbeToRuleCommand = "CrossProbeToRule";
            public const string DocumentIdParameterName = "DocumentId";
            public const string ValidateConstraintsCommand = "Validate";
            public const string SynchronizeConstraintsCommand = "Synchronize";
            public const string ConvertToAdvancedCommand = "ConvertToAdvanced";
            public const string ConvertToBasicCommand = "ConvertToBasic";
            public const string RunDrcRulesCheckCommand = "RunDrcRulesCheck";
        }
    }
}
