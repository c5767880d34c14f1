/*
 * Carries an exception and its sender as a message, without any command context.
 */
using System;

namespace Melnotro.Infrastructure.Commands.Messages
{
    public class ExceptionOccurredMessage : MessageBase
    {
        public ExceptionOccurredMessage(object sender, Exception ex) : base(sender)
        {
            Exception = ex;
        }

        public Exception Exception { get; }
    }
}
