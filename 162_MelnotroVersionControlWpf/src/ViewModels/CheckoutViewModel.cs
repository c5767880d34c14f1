using Melnotro.VersionControl.Contracts.Interfaces.Tree;
using Melnotro.VersionControl.Contracts.Models.Tree;
using RT_ClientServerInterface;

namespace Melnotro.VersionControl.Wpf.ViewModels;

/// <summary>
/// The check-out dialog: a design vault and a folder in it (as the import dialog chooses them)
/// and the local folder the files go to, by default the vault's working copy folder.
/// </summary>
public class CheckoutViewModel : ImportToVcsViewModel, ICheckoutViewModel
{
    private string checkoutPath;

    public CheckoutViewModel(IClient client, ITreeBuilderService<TreeItem> treeBuilderService, IVcsPreferences vcsPreferences,
        IVcsProviderManager vcsProviderManager, IFileSystemService fileSystemService)
        : base(client, treeBuilderService, vcsPreferences, vcsProviderManager, fileSystemService)
    {
    }

    public string CheckoutPath
    {
        get => checkoutPath;
        set => Set(ref checkoutPath, value);
    }

    public string GetCheckoutPath() => CheckoutPath ?? string.Empty;

    /// <summary>The chosen folder within the vault; null without a folder tree.</summary>
    public string GetPathWithinVault() => Root == null || SelectedFolder == null ? null : GetSelectedPath();

    protected override void Refresh()
    {
        base.Refresh();
        // A vault with a working copy folder of its own proposes it; a path typed before stays.
        var workingCopy = SelectedDesignVault?.GetRepository()?.GetDefaultWorkingCopy();
        if (string.IsNullOrEmpty(CheckoutPath) && !string.IsNullOrEmpty(workingCopy))
        {
            CheckoutPath = workingCopy;
        }
    }
}
