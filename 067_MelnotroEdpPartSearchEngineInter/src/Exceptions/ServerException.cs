/*
 * Serializable exception offering the three usual constructors: none, a message, or a message with
 * an inner exception.
 */
using System;

namespace Melnotro.Edp.PartSearch.Engine.Interfaces.Exceptions
{
    [Serializable]
    public class ServerException : Exception
    {
        public ServerException()
        {
        }

        public ServerException(string message) : base(message)
        {
        }

        public ServerException(string message, Exception inner) : base(message, inner)
        {
        }
    }
}
