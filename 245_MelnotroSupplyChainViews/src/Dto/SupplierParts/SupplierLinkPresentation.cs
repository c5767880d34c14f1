namespace Melnotro.SupplyChain.Views.Dto.SupplierParts
{
    /// <summary>
    /// One supplier link of a part as the views present it (made by the presentation manager for
    /// the presentation options).
    /// </summary>
    public class SupplierLinkPresentation
    {
    }
}
