using System.Collections.Generic;

namespace Melnotro.Infrastructure.Commands.Interfaces
{
    /// <summary>
    /// Container of commands for batch use
    /// </summary>
    public interface ICommandContainer
    {
        /// <summary>
        /// Commands to be performed or brought back, when possible to front
        /// </summary>
        IEnumerable<ICommand> Commands { get; }

        /// <summary>
        /// Adds command to the list of applying at the time of call to ICommandContext.Execute()
        /// The order undefined, commands performed simultaneously.
        /// </summary>
        void Add( ICommand command );
    }
}
