/*
 * Immutable result of loading snippet data: a success flag and error text, stored exactly as
 * passed to the constructor.
 */
using System;
using Melnotro.DesignReuse.Contracts.Interfaces.DataProviders;

namespace Melnotro.DesignReuse.Contracts.Events
{
    public class SnippetDataLoadedEventArgs : EventArgs
    {
        public SnippetDataLoadedEventArgs(bool isSuccess, string errorMessage)
        {
            IsSuccess = isSuccess;
            ErrorMessage = errorMessage;
        }
        
        public bool IsSuccess { get; }
        
        public string ErrorMessage { get; }
    }
}
