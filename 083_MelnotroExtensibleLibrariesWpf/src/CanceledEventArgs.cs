using System.ComponentModel;

namespace Melnotro.ExtensibleLibraries.Wpf
{
    /// <summary>An event a handler can cancel (the focused row leaving its row).</summary>
    public class CanceledEventArgs : CancelEventArgs
    {
    }
}
