using System;

namespace VaultExplorer.Common.EventArguments
{
    /// <summary>
    /// Raised to an export's data handler when the rows it asked for are ready: one dictionary a row
    /// (column caption, cell text).
    /// </summary>
    public class DataSourceEventArgs : EventArgs
    {
        public rt_basic.IInterfaceList Data { get; set; }
    }
}
