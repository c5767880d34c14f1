using System;

namespace VaultExplorer.Common.EventArguments
{
    /// <summary>
    /// A virtual folder's update: whether the explorer is to select the folder too.
    /// </summary>
    public class VirtualFolderUpdateEventArgs : EventArgs
    {
        public VirtualFolderUpdateEventArgs(bool selectVirtualFolder)
        {
            SelectVirtualFolder = selectVirtualFolder;
        }

        public bool SelectVirtualFolder { get; }
    }
}
