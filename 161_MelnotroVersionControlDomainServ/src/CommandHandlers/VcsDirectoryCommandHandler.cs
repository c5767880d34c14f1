/*
 * Directory-level version-control commands built on the shared command-handler base. CleanUp hands
 * the documents to the project's own clean-up and then refreshes their status through the base
 * Refresh. The tree refresh and the cache clearing pass a folder path straight to the background
 * service, which owns the cached directory state.
 */
using Melnotro.VersionControl.Contracts.Interfaces;
using Melnotro.VersionControl.Contracts.Interfaces.Background;
using Melnotro.VersionControl.Contracts.Interfaces.Notification;
using DXP;
using RT_ClientServerInterface;
using RT_VCSFileNames;
using RT_VcsInterfaces;

namespace Melnotro.VersionControl.DomainServices.CommandHandlers;

public class VcsDirectoryCommandHandler : VcsCommandHandlerBase, IVcsDirectoryCommandHandler
{
    private readonly IDXPWorkSpace dxpWorkSpace;
    private readonly IVcsPreferences vcsPreferences;

    public VcsDirectoryCommandHandler(IVcsPreferences vcsPreferences, IDXPWorkSpace dxpWorkSpace, IUIService uiService,
        IFileSystemService fileSystemService, IClient client, INotificationService notificationService,
        IVcsBackgroundService backgroundService)
        : base(backgroundService, notificationService, client, uiService, fileSystemService)
    {
        this.dxpWorkSpace = dxpWorkSpace;
        this.vcsPreferences = vcsPreferences;
    }

    public void CleanUp(IVcsProject project, IVcsFileNames documents)
    {
        // A null project makes clean-up a no-op, so no refresh runs either.
        if (project == null)
        {
            return;
        }

        project.CleanUp(documents);
        // Refresh runs after the clean-up so the displayed status reflects the cleaned state
        // rather than the earlier one.
        Refresh(project, documents);
    }

    public void RefreshDirectoryTree(string folderPath)
    {
        // Only the folder path varies; the second argument is always the empty string.
        BackgroundService.InvalidateDirectoryTree(folderPath, "");
    }

    public void ClearCache(string folderPath)
    {
        BackgroundService.ClearCache(folderPath);
    }
}
