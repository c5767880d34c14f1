namespace Melnotro.ConstraintsManager.Implementation.Rules
{
    /// <summary>
    /// Number of conductors.
    /// </summary>
    public enum ConductorsCountType
    {
        Two,
        Four,

        // Another version's names that 038 reads: aliases of the kinds they name.
        TwoConductors = Two,
        FourConductors = Four
    }
}
