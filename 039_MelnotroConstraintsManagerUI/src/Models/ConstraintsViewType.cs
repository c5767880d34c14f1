namespace Melnotro.ConstraintsManager.UI.Models
{
    /// <summary>
    /// None sorts first and stands for no view. The other three match the design, constraint-set
    /// and advanced views.
    /// </summary>
    public enum ConstraintsViewType
    {
        None,
        Design,
        Constraints,
        Advanced,

        // Kinds that 038 reads and this enum lacked.
        Differential
    }
}
