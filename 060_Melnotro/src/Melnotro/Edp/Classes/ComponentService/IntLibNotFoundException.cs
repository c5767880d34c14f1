/*
 * A message-only exception, told apart from others solely by its type.
 */
using System;

namespace Melnotro.Edp.Classes.ComponentService
{
    public class IntLibNotFoundException : Exception
    {
        public IntLibNotFoundException(string message) : base(message)
        {
        }
    }
}
