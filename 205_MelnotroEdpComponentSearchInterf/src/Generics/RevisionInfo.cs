namespace Melnotro.Edp.ComponentSearch.Interfaces.Generics;

/// <summary>
/// A revision of a vault item: the vault, the item and the revision.
/// </summary>
public class RevisionInfo
{
    public RevisionInfo(string vaultGuid, string itemGuid, string revisionGuid)
    {
        VaultGuid = vaultGuid;
        ItemGuid = itemGuid;
        RevisionGuid = revisionGuid;
    }

    public string VaultGuid { get; }

    public string ItemGuid { get; }

    public string RevisionGuid { get; }
}
