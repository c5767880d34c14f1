/*
 * Parameterless exception type that carries no message or data, so catchers can tell it apart only
 * by its type.
 */
using System;

namespace DXP
{
    public class DotNetAbortException : Exception
    {
        public DotNetAbortException() : base() { }
    }
}
