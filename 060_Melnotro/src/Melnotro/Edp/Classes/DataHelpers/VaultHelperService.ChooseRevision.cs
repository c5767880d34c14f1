using Melnotro.Edp.Classes.Utils;
using Rt_EDMS;
using Rt_EDesignData;

namespace Melnotro.Edp.Classes.DataHelpers;

/// <summary>
/// IVaultHelperService.ChooseRevision, which the class declares through its interface.
/// </summary>
public partial class VaultHelperService
{
    /// <summary>
    /// Shows the design data server's browser of released items for the content type, starting
    /// at the given vault, item and revision, and writes the choice back into them. False, with
    /// the GUIDs unchanged, when there is no design data server or release manager or the browser
    /// is cancelled.
    /// </summary>
    public bool ChooseRevision(ref string vaultGuid, ref string itemGuid, ref string revisionGuid, string contentTypeGuid)
    {
        IEDesignDataInterface? designDataServer = GetDesignDataServer();
        if (designDataServer == null)
        {
            return false;
        }
        using ComObjectReleaser designDataReleaser = new ComObjectReleaser(designDataServer);
        IEDesignData_ReleaseManager? releaseManager = designDataServer.GetState_ReleaseManager();
        if (releaseManager == null)
        {
            return false;
        }
        using ComObjectReleaser releaseManagerReleaser = new ComObjectReleaser(releaseManager);

        string chosenVaultGuid = vaultGuid ?? string.Empty;
        string chosenItemGuid = itemGuid ?? string.Empty;
        string chosenRevisionGuid = revisionGuid ?? string.Empty;
        if (!releaseManager.BrowseReleasedItems(ref chosenVaultGuid, ref chosenItemGuid, ref chosenRevisionGuid, "Choose Revision",
                                                new TBrowseItemsOptionSet(), contentTypeGuid ?? string.Empty, string.Empty, string.Empty))
        {
            return false;
        }

        vaultGuid = chosenVaultGuid;
        itemGuid = chosenItemGuid;
        revisionGuid = chosenRevisionGuid;
        return true;
    }
}
