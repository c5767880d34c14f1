using System;

namespace VaultExplorer.Common.EventArguments
{
    /// <summary>
    /// The result of an asynchronous vault request, as its callback received it.
    /// </summary>
    public class AsyncCallbackEventArgs : EventArgs
    {
        public object Result { get; set; }
    }
}
