/*
 * Keeps a name-keyed registry of ICommand instances, with optional state dictionaries, so callers
 * can check, query, execute and unregister commands by string name. Commands and states live in
 * two dictionaries that share keys. The state dictionary gets an entry only when the
 * three-argument RegisterCommand adds a new name.
 */
using System.Collections.Generic;
using System.Windows.Input;
using ConstraintsManager.Contracts.Services;

namespace ConstraintsManager.Module.Services
{
    internal class CommandProxyManagerService : ICommandProxyManagerService
    {
        private readonly Dictionary<string, ICommand> registeredCommand;
        private readonly Dictionary<string, IReadOnlyDictionary<string, object>> registeredCommandState;

        public CommandProxyManagerService()
        {
            this.registeredCommand = [];
            this.registeredCommandState = [];
        }

        /// <summary>
        /// The first registration of a name wins; later ones are silently ignored rather than
        /// replacing the command.
        /// </summary>
        public void RegisterCommand(string commandName, ICommand command)
        {
            if (!this.registeredCommand.ContainsKey(commandName))
            {
                this.registeredCommand.Add(commandName, command);
            }
        }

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
        /// If the name is already registered, neither the command nor the state changes, so state
        /// cannot be attached afterwards this way.
        /// </summary>
        public void RegisterCommand(string commandName, ICommand command, IReadOnlyDictionary<string, object> state)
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

        /// <summary>
        /// Unknown names and registered null commands are ignored without error, and CanExecute is
        /// not consulted first.
        /// </summary>
        public void ExecuteCommand(string commandName, object parameters)
        {
            if (this.registeredCommand.TryGetValue(commandName, out var command) && command != null)
            {
                command.Execute(parameters);
            }
        }

        /// <summary>
        /// Returns false for unknown names or registered null commands; otherwise it defers to the
        /// command itself.
        /// </summary>
        public bool CanExecuteCommand(string commandName, object parameters)
        {
            if (this.registeredCommand.TryGetValue(commandName, out var command))
            {
                if (command == null)
                {
                    return false;
                }

                return command.CanExecute(parameters);
            }

            return false;
        }

        public void UnRegisterAllCommands()
        {
            this.registeredCommand.Clear();
            this.registeredCommandState.Clear();
        }

        public IReadOnlyDictionary<string, object> GetCommandState(string commandName)
        {
            // Null means either that no such command exists or that it was registered without
            // state; callers cannot tell the two apart.
            if (!this.registeredCommandState.TryGetValue(commandName, out var commandState))
            {
                return null;
            }

            return commandState;
        }
    }
}
