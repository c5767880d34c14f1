namespace Melnotro.ConstraintsManager.Implementation.Rules
{
    /// <summary>
    /// Number of conductors.
    /// </summary>
    public enum ConductorsCountType
    {
        Two,
        Four
    }
}
