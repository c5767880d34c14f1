/*
 * An exception type that carries only a message and adds no other data.
 */
using System;

namespace Melnotro.Edp.Classes.ComponentService
{
    public class IntLibComponentDataNotFoundException : Exception
    {
        public IntLibComponentDataNotFoundException(string message) : base(message)
        {
        }
    }
}
