using System;

namespace VaultExplorer.Common.EventArguments
{
    /// <summary>
    /// Raised to an export's data handler when the rows it asked for are ready.
    /// </summary>
    public class DataSourceEventArgs : EventArgs
    {
    }
}
