using System;

namespace VaultExplorer.Common.Interfaces
{
    /// <summary>
    /// The plug-in that supplies the folder view of an explorer: one view for each id it is asked for.
    /// </summary>
    public interface IFolderViewPlugin : IDisposable
    {
        IFolderViewMain GetView(string id);
    }
}
