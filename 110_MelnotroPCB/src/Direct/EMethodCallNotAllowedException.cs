/*
 * Exception that TContainerBase throws from the operations it does not implement, with a message
 * naming the method.
 */
using System;

namespace Melnotro.Pcb.Direct
{
    public class EMethodCallNotAllowedException : Exception
    {
        public EMethodCallNotAllowedException() : base()
        {
        }

        public EMethodCallNotAllowedException(string message) : base(message)
        {
        }

        public EMethodCallNotAllowedException(string format, params object[] parameters)
        {
        }
    }
}
