namespace Melnotro.SupplyChain.Views.Dto.SupplierParts
{
    /// <summary>
    /// The attention level of a supplier link, named as the views' attention levels are.
    /// </summary>
    public enum SupplierLinkAttentionLevel
    {
        Neutral,
        Good,
        Attention,
        Critical,
        Unknown
    }
}
