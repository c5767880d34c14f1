/*
 * An exception that carries a message and optionally an inner exception, adding nothing to the
 * base constructors.
 */
using System;

namespace Melnotro.Designer.Mechatronic
{
    public class InformationMessageException : Exception
    {
        public InformationMessageException(string message) : base(message)
        {
        }

        public InformationMessageException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
