namespace Melnotro.VariantManager.Contracts.DataModel.Enums
{
    /// <summary>
    /// Fitting state of a component in a variant; Unknown is the default value of 0.
    /// </summary>
    public enum VariationKind
    {
        Unknown = 0,
        Fitted = 1,
        NotFitted = 2,
        AlternatePart = 3
    }
}
