using System;

namespace Melnotro.ExtensibleLibraries.Wpf
{
    /// <summary>The inline edit form closed: with its changes accepted (Success) or dropped.</summary>
    public class InlineFormClosedEventArgs : EventArgs
    {
        public InlineFormClosedEventArgs(bool success)
        {
            Success = success;
        }

        public bool Success { get; }
    }
}
