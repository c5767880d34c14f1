/*
 * Exception type derived from System.Exception; its parameterless and message constructors forward
 * to the base ones.
 */
using System;

namespace Melnotro.Pcb.Direct
{
    public class EWrongContainerException : Exception
    {
        public EWrongContainerException() : base()
        {
        }

        public EWrongContainerException(string message) : base(message)
        {
        }

        public EWrongContainerException(string format, params object[] parameters)
        {
        }
    }
}
