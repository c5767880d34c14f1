namespace Melnotro.ConstraintsManager.Abstractions.DataModel
{
    /// <summary>
    /// Severity of a validation conclusion, ordered from Hint (0) up to Error (2).
    /// </summary>
    public enum ConclusionKind
    {
        Hint,
        Warning,
        Error,

        Fail,
        Outside,

        // Kinds that 038 reads and this enum lacked.
        Info
    }
}
