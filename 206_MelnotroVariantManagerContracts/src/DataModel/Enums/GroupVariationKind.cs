namespace Melnotro.VariantManager.Contracts.DataModel.Enums
{
    /// <summary>
    /// Kind of variation an option applies; Fitted is the default value of 0.
    /// </summary>
    public enum GroupVariationKind
    {
        Fitted = 0,
        Option = 1,
        Custom = 2,

        // Other versions' names of the same kinds: no option chosen (the components fitted as
        // placed); one of the group's options; a variant's custom choice.
        NotSpecified = Fitted,
        Or = Option,
        Predefined = Option,
        Alternate = Option,
        CustomVariation = Custom
    }
}
