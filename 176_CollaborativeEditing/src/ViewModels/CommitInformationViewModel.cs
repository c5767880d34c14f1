using System.Windows.Media;
using Melnotro.Controls.Wpf;
using CollaborativeEditing.Interfaces;
using CollaborativeEditing.Interfaces.VCS;

namespace CollaborativeEditing.ViewModels;

/// <summary>
/// A revision as the panel shows it: who made it (name and avatar looked up by the repository in
/// the identity services), when, with which comment and revision number. No revision (a local
/// comparison) shows nothing.
/// </summary>
public class CommitInformationViewModel : NotifyPropertyChangedBase
{
    private readonly IRepository repository;
    private string userDisplayName;
    private ImageSource avatar;

    public CommitInformationViewModel(IRevisionInfo revisionInfo, IRepository repository)
    {
        this.repository = repository;
        RevisionInfo = revisionInfo;
        userDisplayName = revisionInfo?.UserName;
        LoadUserAsync();
    }

    public IRevisionInfo RevisionInfo { get; }

    public bool HasRevision => !string.IsNullOrEmpty(RevisionInfo?.Revision);

    public string Revision => RevisionInfo?.Revision;

    public string Comment => RevisionInfo?.Comment;

    public string Date => HasRevision ? $"{RevisionInfo.Date:MMM d, h:mm tt}" : string.Empty;

    public string UserDisplayName { get => userDisplayName; private set => Set(ref userDisplayName, value); }

    public ImageSource Avatar { get => avatar; private set => Set(ref avatar, value); }

    private async void LoadUserAsync()
    {
        if (repository == null || string.IsNullOrEmpty(RevisionInfo?.UserName))
        {
            return;
        }

        try
        {
            var profile = await repository.GetUserProfileInfoByEmailAsync(RevisionInfo.UserName);
            if (profile == null || profile.IsUnknown)
            {
                return;
            }

            if (!string.IsNullOrEmpty(profile.FullName))
            {
                UserDisplayName = profile.FullName;
            }

            Avatar = await repository.TryGetUserAvatarAsync(profile);
        }
        catch
        {
            // The author stays shown by the name the revision gives.
        }
    }
}
