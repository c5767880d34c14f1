/*
 * An Exception subclass that only passes a message to the base constructor.
 */
using System;

namespace Melnotro.Edp.Classes.Vault
{
    public class VaultException : Exception
    {
        public VaultException(string message) : base(message){}
    }
}
