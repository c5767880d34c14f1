using Rt_EDMS;

namespace VaultExplorer.Common.Interfaces
{
    /// <summary>
    /// The plug-in that edits a folder's properties: the explorer hands it the folder, shows its dialog
    /// (0 when confirmed) and reads the folder back.
    /// </summary>
    public interface IPluginFolderProperties
    {
        IULB_Folder CurrentFolder { get; }

        void Initialize(EventArguments.VaultPropertiesEventArgs args);

        int Show();
    }
}
