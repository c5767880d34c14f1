using VaultExplorer.Common.EventArguments;

namespace Plugins.FolderProperties.Wpf.ViewModels
{
    /// <summary>
    /// The folder properties dialog's data: the folder the explorer handed over, which the plug-in
    /// reads back as its current folder.
    /// </summary>
    public class FolderPropertiesViewModel
    {
        public IULB_Folder Folder { get; private set; }

        public void Initialize(VaultPropertiesEventArgs args)
        {
            this.Folder = args.Folder;
        }
    }
}
