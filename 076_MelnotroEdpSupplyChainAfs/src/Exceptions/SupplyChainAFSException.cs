/*
 * Exception type that derives from SupplyChainException, so any handler for the base type also
 * catches it.
 */
using System;
using Melnotro.Edp.SupplyChain.Contracts.Exceptions;

namespace Melnotro.Edp.SupplyChain.Afs.Exceptions
{
    [Serializable]
    public class SupplyChainAfsException : SupplyChainException
    {
        public SupplyChainAfsException(string message) : base(message)
        {
        }

        /// <summary>
        /// Keeps the causing exception as InnerException.
        /// </summary>
        public SupplyChainAfsException(string message, Exception inner) : base(message, inner)
        {
        }
    }
}
