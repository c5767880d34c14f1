/*
 * Holds the name and folder typed for a new repository. SelectFolderCommand opens the folder
 * browser through IUIFactory, and only a confirmed choice replaces the current folder.
 */
using System.Windows.Input;
using Melnotro.Controls.Wpf;
using Melnotro.Vcs.Git.Contracts.Interfaces;
using Melnotro.Vcs.Git.Contracts.Interfaces.ViewModels;

namespace Melnotro.Vcs.Git.UI.ViewModels
{
    /// <summary>
    /// The name and folder of a new repository; the folder is chosen in the folder browser.
    /// </summary>
    internal class CreateRepositoryViewModel : NotifyPropertyChangedBase, ICreateRepositoryViewModel
    {
        private readonly IUIFactory uiFactory;
        private string vaultName;
        private string selectedRepositoryFolder;

        public CreateRepositoryViewModel(IUIFactory uiFactory)
        {
            this.uiFactory = uiFactory;
            SelectFolderCommand = new RelayCommand<object>(x => SelectFolder());
        }

        public string VaultName
        {
            get => vaultName;
            set => Set(ref vaultName, value);
        }

        public string SelectedRepositoryFolder
        {
            get => selectedRepositoryFolder;
            set => Set(ref selectedRepositoryFolder, value);
        }

        public ICommand SelectFolderCommand { get; }

        private void SelectFolder()
        {
            var folder = SelectedRepositoryFolder;
            // The current folder goes in by ref and may be changed by the dialog. It is copied
            // back only when the call returns true, so a cancelled dialog leaves
            // SelectedRepositoryFolder, and its change notification, untouched.
            if (uiFactory.ShowFolderBrowserDialog(ref folder))
            {
                SelectedRepositoryFolder = folder;
            }
        }
    }
}
