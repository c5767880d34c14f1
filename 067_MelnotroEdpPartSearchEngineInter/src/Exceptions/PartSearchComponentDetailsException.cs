/*
 * Message-only exception type for errors about part search component details.
 */
using System;

namespace Melnotro.Edp.PartSearch.Engine.Interfaces.Exceptions
{
    public class PartSearchComponentDetailsException : Exception
    {
        public PartSearchComponentDetailsException(string message) : base(message)
        {
        }
    }
}
