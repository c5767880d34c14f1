/*
 * Collects or forwards the undoable commands that editing operations produce. When no output
 * callback is given, the editor owns a MultiCommand and appends each command to it, and Commands
 * and GetMultiCommand read from that storage. When a callback is given, commands go straight to
 * it, and reading the storage throws. SetProperty asks the property command service for a command
 * and routes it through AddCommand, which silently drops nulls.
 */
using Melnotro.Designer.SystemDesign.Commands.Framework;
using Melnotro.Infrastructure.Commands.Implementation;
using Melnotro.Infrastructure.Commands.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace Melnotro.Designer.SystemDesign.LogicalObjects.Editing
{
    internal abstract class BaseEditor
    {

        private readonly MultiCommand commands;
        private readonly Action<ICommand> commandOutputer;

        internal BaseEditor(IPropertyCommandService propertyCommandService, Action<ICommand> commandOutputer)
        {
            PropertyCommandService = propertyCommandService;

            // A null callback selects owned-storage mode. The commands field is assigned first so
            // that GetCommandStorage returns the new MultiCommand and the outputer delegate binds
            // to its AddCommand.
            if (commandOutputer == null)
            {
                this.commands = new MultiCommand();
                this.commandOutputer = GetCommandStorage().AddCommand;
            }
            else
            {
                this.commandOutputer = commandOutputer;
            }
        }

        protected IPropertyCommandService PropertyCommandService { get; }

        /// <summary>
        /// Throws when the editor was built with an external callback, because then nothing is
        /// stored locally.
        /// </summary>
        private MultiCommand GetCommandStorage()
        {
            if (this.commands == null)
            {
                throw new NotImplementedException("Not Implemented for current mode");
            }

            return this.commands;
        }

        internal IEnumerable<ICommand> Commands
        {
            get { return GetCommandStorage().Commands; }
        }

        /// <summary>
        /// Returns null instead of an empty MultiCommand, so callers can tell that no edit was
        /// recorded.
        /// </summary>
        internal ICommand GetMultiCommand()
        {
            var multiCommand = GetCommandStorage();
            if (!multiCommand.IsEmpty)
            {
                return multiCommand;
            }
            return null;
        }

        protected void AddCommand(ICommand command)
        {
            if (command != null)
            {
                this.commandOutputer(command);
            }
        }

        internal void SetProperty<TObject, TProperty>(TObject obj, Expression<Func<TObject, TProperty>> projection, TProperty value)
        {
            this.AddCommand(this.PropertyCommandService.GetCommand<TObject, TProperty>(obj, value, projection));
        }
    }
}
