using System;

using Melnotro.Infrastructure.Commands.Messages;

namespace Melnotro.ConstraintsManager.UI.Models.Events
{
    /// <summary>
    /// Wraps the message listing the changed rule properties, passed on as given.
    /// </summary>
    public class RulesDataPropertiesChangedEventArgs : EventArgs
    {
        /// <summary>
        /// The message is stored without a null check.
        /// </summary>
        public RulesDataPropertiesChangedEventArgs(IObjectPropertiesChangeMessage changeMessage)
        {
            ChangeMessage = changeMessage;
        }

        /// <summary>
        /// Gets message about changed properties of the rule.
        /// </summary>
        public IObjectPropertiesChangeMessage ChangeMessage { get; }
    }
}
