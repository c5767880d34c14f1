/*
 * A registry that maps names to ICommand objects, with optional per-name state dictionaries, so
 * callers can run or query commands by string name. Registration is first-wins: a name that is
 * already present is ignored, along with any new state passed with it. Unregistering removes both
 * the command and its state. Calls on unknown names do nothing, return false or return null.
 */
using System.Collections.Generic;
using System.Windows.Input;
using Melnotro.VariantManager.Contracts.Services;

namespace Melnotro.VariantManager.Services
{
    internal sealed class CommandProxyManager : ICommandProxyManager
    {
        /// <summary>
        /// Holds every registered name; a name appears in the state map only if it was registered
        /// through the three-argument overload.
        /// </summary>
        private readonly Dictionary<string, ICommand> registeredCommand;
        private readonly Dictionary<string, Dictionary<string, object>> registeredCommandState;

        public CommandProxyManager()
        {
            registeredCommand = new Dictionary<string, ICommand>();
            registeredCommandState = new Dictionary<string, Dictionary<string, object>>();
        }

        /// <inheritdoc/>
        public void RegisterCommand(string commandName, ICommand command)
        {
            // A duplicate name keeps the original command; the new one is silently dropped.
            if (!registeredCommand.ContainsKey(commandName))
            {
                registeredCommand.Add(commandName, command);
            }
        }

        /// <inheritdoc/>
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

        /// <inheritdoc/>
        public void RegisterCommand(string commandName, ICommand command, Dictionary<string, object> state)
        {
            // If the name already exists, even without state, neither the command nor the state is
            // replaced, so the two maps stay consistent.
            if (!registeredCommand.ContainsKey(commandName))
            {
                registeredCommand.Add(commandName, command);
                registeredCommandState.Add(commandName, state);
            }
        }

        /// <inheritdoc/>
        public bool IsCommandRegistered(string commandName)
        {
            return registeredCommand.ContainsKey(commandName);
        }

        /// <inheritdoc/>
        public void ExecuteCommand(string commandName, object parameters)
        {
            if (registeredCommand.ContainsKey(commandName))
            {
                var command = registeredCommand[commandName];

                // A null command stored under a name is treated as a no-op.
                command?.Execute(parameters);
            }
        }

        /// <inheritdoc/>
        public bool CanExecuteCommand(string commandName, object parameters)
        {
            if (registeredCommand.ContainsKey(commandName))
            {
                var command = registeredCommand[commandName];
                // A null command is reported as not executable.
                return command?.CanExecute(parameters) ?? false;
            }

            return false;
        }

        /// <inheritdoc/>
        public Dictionary<string, object> GetCommandState(string commandName)
        {
            if (!registeredCommandState.ContainsKey(commandName))
            {
                // Returns null both for unknown names and for names registered without state.
                return null;
            }

            return registeredCommandState[commandName];
        }
    }
}
