using System;

namespace Melnotro.Designer.InteractiveProperties.Contracts
{
    /// <summary>
    /// Thrown where a provider is handed a case it does not know.
    /// </summary>
    public class UnexpectedCaseException : Exception
    {
        public UnexpectedCaseException() : base("Unexpected case")
        {
        }
    }
}
