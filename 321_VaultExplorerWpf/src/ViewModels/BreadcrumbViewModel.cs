/*
 * Models one breadcrumb entry tied to a folder. Its command asks the shared navigator to open that
 * folder. The display name falls back to the folder's Hrid, and an entry with no folder reports
 * IsEnabled as false.
 */
using Melnotro.Controls.Wpf;
using VaultExplorer.Common.Classes;
using VaultExplorer.Common.Interfaces;

namespace VaultExplorer.Wpf.ViewModels
{
    public class BreadcrumbViewModel
    {
        protected BreadrampsNavigator BreadrampsNavigator { get; }
        protected VaultFolderWrapper Folder { get; }
        public string Name { get; }
        public System.Windows.Input.ICommand Command { get; }
        public bool IsEnabled => Folder != null;

        public BreadcrumbViewModel(BreadrampsNavigator navigator, VaultFolderWrapper folder, string name = null)
        {
            BreadrampsNavigator = navigator;
            Folder = folder;
            // If both name and folder are null, Name stays null.
            Name = name ?? folder?.Hrid;
            Command = new SimpleCommand(Open);
        }

        private void Open()
        {
            BreadrampsNavigator.OpenFolder(Folder);
        }
    }
}
