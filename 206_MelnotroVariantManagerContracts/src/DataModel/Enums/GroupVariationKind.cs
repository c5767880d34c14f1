namespace Melnotro.VariantManager.Contracts.DataModel.Enums
{
    /// <summary>
    /// Kind of variation an option applies; Fitted is the default value of 0.
    /// </summary>
    public enum GroupVariationKind
    {
        Fitted = 0,
        Option = 1,
        Custom = 2
    }
}
