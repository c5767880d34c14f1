/*
 * A plain exception subclass that only passes its message to Exception.
 */
using System;

namespace Melnotro.Edp.Search.Common.X2
{
    public class VaultLoginException : Exception
    {
        public VaultLoginException(string message) : base(message)
        {
        }
    }
}
