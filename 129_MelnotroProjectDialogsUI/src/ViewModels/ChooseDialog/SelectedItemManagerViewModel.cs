/*
 * Handles the Open action for whatever item is selected in the choose dialog. OpenCommand switches
 * on the runtime type of Entity: projects go straight to IDialogCommands.OpenProject, which closes
 * the dialog, while folders only raise OpenManagedFolder or OpenLocalFolder for a listener to act
 * on. CanOpenSelected accepts the same four types, the mode is fixed to Open, and the other
 * commands throw when read.
 */
using System;
using System.Windows.Input;
using Melnotro.Controls.Wpf;
using Melnotro.ProjectDialogs.Interfaces.Enums;
using Melnotro.ProjectDialogs.UI.ViewModels.OpenDialog.Interfaces;
using Melnotro.ProjectDialogs.UI.ViewModels.OpenDialog.MainPane.LocalEntities;
using Melnotro.ProjectDialogs.UI.ViewModels.OpenDialog.MainPane.ManagedEntities;


namespace Melnotro.ProjectDialogs.UI.ViewModels.ChooseDialog
{
    public class SelectedItemManagerViewModel : NotifyPropertyChangedBase, ISelectedItemManagerViewModel
    {
        private readonly IDialogCommands dialogCommands;
        private NotifyPropertyChangedBase entity;

        public SelectedItemManagerViewModel(IDialogCommands dialogCommands)
        {
            this.dialogCommands = dialogCommands;
            OpenCommand = new SimpleCommand(OpenSelected, CanOpenSelected);
        }

        public event EventHandler OpenManagedFolder;
        public event EventHandler OpenLocalFolder;

        public NotifyPropertyChangedBase Entity
        {
            get => entity;
            set => Set(ref entity, value);
        }

        public OpenDialogMode DialogMode => OpenDialogMode.Open;
        public ICommand OpenCommand { get; }
        /// <summary>
        /// Reading any of these three commands throws InvalidOperationException, so nothing bound
        /// to this view model may read them.
        /// </summary>
        public ICommand OpenToCustomPathCommand => throw new InvalidOperationException();
        public ICommand CloneCommand => throw new InvalidOperationException();
        public ICommand ExternalCloneCommand => throw new InvalidOperationException();
        /// <summary>
        /// Neither flag is ever assigned, so both read false.
        /// </summary>
        public bool IsEnabledOpenProjectCopy { get; }
        public bool IsEnabledNoLoadHistory { get; }

        private void OpenSelected()
        {
            // The first matching case wins, and null or any other type does nothing.
            switch (Entity)
            {
                case ProjectViewModel project:
                    dialogCommands.OpenProject(project);
                    break;

                case LocalProjectViewModel project:
                    dialogCommands.OpenProject(project);
                    break;

                case FolderViewModel _:
                    // The events carry empty EventArgs, so the folder in question can only be
                    // reached through Entity.
                    OpenManagedFolder?.Invoke(this, new EventArgs());
                    break;

                case LocalFolderViewModel _:
                    OpenLocalFolder?.Invoke(this, new EventArgs());
                    break;
            }
        }

        private bool CanOpenSelected()
        {
            return Entity is ProjectViewModel ||
                   Entity is LocalProjectViewModel ||
                   Entity is FolderViewModel ||
                   Entity is LocalFolderViewModel;
        }
    }
}
