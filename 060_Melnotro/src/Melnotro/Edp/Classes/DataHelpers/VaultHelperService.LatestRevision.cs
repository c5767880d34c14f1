using System.Linq;
using Melnotro.Dxp.Classes;
using Melnotro.Edp.Classes.Utils;
using Rt_EDMS;

namespace Melnotro.Edp.Classes.DataHelpers;

public partial class VaultHelperService
{
    /// <summary>
    /// The latest revision of the item in the vault; null when the vault is missing or disabled or
    /// the item has no revision.
    /// </summary>
    public IULB_ItemRevision? GetLatestItemRevisionByItemGuid(string vaultGuid, string itemGuid)
    {
        IEDMS_Vault? vault = GetVaultByGUID(vaultGuid);
        if (vault == null || !vault.GetEnabled())
        {
            return null;
        }
        using (ComObjectReleaser vaultReleaser = new ComObjectReleaser(vault))
        {
            var revisions = vault.GetLatestRevisionsByItemGUIDs(itemGuid, false, new TEDMS_VaultFlags(new TEDMS_VaultFlag[1]), null, null)?.GetItemRevisions();
            return revisions?.GetEnumerable<IULB_ItemRevision>().FirstOrDefault();
        }
    }
}
