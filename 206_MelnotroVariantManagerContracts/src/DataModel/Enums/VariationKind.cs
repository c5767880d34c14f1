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
        AlternatePart = 3,

        // Other versions' names of the same states: no value; fitted as placed (not varied); not
        // fitted; an alternate part (a fitted part whose parameters vary, one the user added).
        Null = Unknown,
        NotVariated = Fitted,
        Unfitted = NotFitted,
        Not_Fitted = NotFitted,
        Alternate = AlternatePart,
        Varied = AlternatePart,
        SimpleParameters = AlternatePart,
        FitParameterVariation = AlternatePart,
        Add = AlternatePart,

        // Another version's state that has none of the same meaning here (its exporter tells it
        // from Fitted).
        Normal = 4
    }
}
