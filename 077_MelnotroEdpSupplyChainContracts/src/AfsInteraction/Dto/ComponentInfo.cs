namespace Melnotro.Edp.SupplyChain.Contracts.AfsInteraction.Dto;

/// <summary>
/// A component of a vault as the vault helper looks it up: what the guid names (an item, a
/// revision, a part choice document ...), the guid and the vault (or server) it belongs to.
/// </summary>
public class ComponentInfo
{
    public enum ComponentType
    {
        Item,
        Revision,
        ItemRevision,
        Part,
        Document,
        Vault
    }

    public ComponentInfo(ComponentType type, string guid, string vaultGuid)
    {
        Type = type;
        Guid = guid;
        VaultGuid = vaultGuid;
    }

    public ComponentType Type { get; }

    public string Guid { get; }

    public string VaultGuid { get; }
}
