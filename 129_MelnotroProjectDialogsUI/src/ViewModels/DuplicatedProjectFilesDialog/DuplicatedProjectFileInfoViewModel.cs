/*
 * Holds one duplicated file path shown in the duplicated-files dialog, along with the action
 * chosen for it and whether that choice is hidden. Property changes raise notifications through
 * the base class's Set.
 */
using Melnotro.Controls.Wpf;
using System.Collections.Generic;

namespace Melnotro.ProjectDialogs.UI.ViewModels.DuplicatedProjectFilesDialog
{
    public class DuplicatedProjectFileInfoViewModel : NotifyPropertyChangedBase
    {
        private FileActionEnum fileAction;
        private bool isChangeActionHidden;

        public DuplicatedProjectFileInfoViewModel(string filePath)
        {
            FilePath = filePath;
        }

        public string FilePath { get; }

        public FileActionEnum FileAction
        {
            get => fileAction;
            set => Set(ref fileAction, value);
        }

        /// <summary>
        /// When true, the dialog's Ok step never deletes this file, whatever FileAction holds. The
        /// dialog sets this on the first listed file.
        /// </summary>
        public bool IsChangeActionHidden
        {
            get => isChangeActionHidden;
            set => Set(ref isChangeActionHidden, value);
        }

        public List<FileActionEnum> AllFileActions { get; } = new List<FileActionEnum>()
        {
            FileActionEnum.DoNothing,
            FileActionEnum.Remove
        };
    }
}
