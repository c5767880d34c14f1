/*
 * Wraps one ConflictData for the merge dialog and keeps its ProposedResolution in step with the
 * user's choice. The constructor maps the stored resolution to a UserAction. Every later change of
 * UserAction is mapped back and written straight into the same ConflictData object, so whoever
 * holds that object sees the choice without asking the view model.
 */
using System.IO;
using System.Windows.Media.Imaging;
using Melnotro.Controls.Wpf;
using Melnotro.Vcs.Git.Contracts.Interfaces.Services;
using Melnotro.Vcs.Git.Contracts.Models;

namespace Melnotro.Vcs.Git.UI.ViewModels
{
    /// <summary>
    /// One conflicted file of the merge dialog. The user's choice is the file's proposed
    /// resolution: keep local is ours, prefer repository is theirs, no choice leaves none.
    /// </summary>
    internal class ConflictFileViewModel : NotifyPropertyChangedBase
    {
        /// <summary>
        /// May be null; Icon then yields null instead of throwing.
        /// </summary>
        private readonly IIconService iconService;
        private UserAction userAction;

        public ConflictFileViewModel(ConflictData file, IIconService iconService)
        {
            File = file;
            this.iconService = iconService;
            // Sets the field, not the property, so construction raises no change notification and
            // does not write back the resolution it has just read.
            userAction = ToUserAction(file.ProposedResolution);
        }

        public ConflictData File { get; }

        public string FilePath => File.FilePath;

        public string FileName => Path.GetFileName(File.FilePath);

        public BitmapImage Icon => iconService?.GetImageFromFileName(File.FilePath, false);

        public UserAction UserAction
        {
            get => userAction;
            set
            {
                // The resolution is written back only when Set reports an actual change, so
                // assigning the current value again leaves the ConflictData untouched.
                if (Set(ref userAction, value))
                {
                    File.ProposedResolution = ToResolution(value);
                }
            }
        }

        private static ConflictResolution ToResolution(UserAction action)
        {
            switch (action)
            {
                case UserAction.KeepLocal:
                    return ConflictResolution.Ours;
                case UserAction.PreferRepository:
                    return ConflictResolution.Theirs;
                // Any other action, None included, clears the resolution. ToUserAction mirrors
                // this, so Ours and Theirs survive a round trip and every other resolution comes
                // back as None.
                default:
                    return ConflictResolution.None;
            }
        }

        private static UserAction ToUserAction(ConflictResolution resolution)
        {
            switch (resolution)
            {
                case ConflictResolution.Ours:
                    return UserAction.KeepLocal;
                case ConflictResolution.Theirs:
                    return UserAction.PreferRepository;
                default:
                    return UserAction.None;
            }
        }
    }
}
