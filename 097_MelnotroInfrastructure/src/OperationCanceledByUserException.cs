using System;

namespace Melnotro.Infrastructure
{
    /// <summary>
    /// Thrown when the user declines an operation in a dialog; the scope around it is left
    /// without completing, so nothing of the operation stays.
    /// </summary>
    public class OperationCanceledByUserException : OperationCanceledException
    {
        public OperationCanceledByUserException()
            : base("The operation was canceled by the user.")
        {
        }
    }
}
