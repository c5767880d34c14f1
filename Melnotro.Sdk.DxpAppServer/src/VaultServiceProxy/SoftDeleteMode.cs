namespace Melnotro.Sdk.DxpAppServer.VaultServiceProxy
{
    /// <summary>What a soft delete of items takes with them: their BOMs or all, the items only, BOM-safe, or decoupled from BOMs.</summary>
    public enum SoftDeleteMode
    {
        BomOrAll,
        ItemsOnly,
        BomSafe,
        BomDecouple
    }
}
